/*
 * Quits the application as soon as the mouse leaves its starting position, or as soon as any key
 * or mouse button is held.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenSaver : MonoBehaviour
{
	public object sp;
	
	public virtual void Start()
	{
		sp = Input.mousePosition;
	}
	
	public virtual void Update()
	{
		if (!RuntimeServices.EqualityOperator(Input.mousePosition, sp))
		{
			print("アプリが終了するよ");
			Application.Quit();
		}
		else
		{
			if (Input.anyKey)
			{
				print("アプリが終了するよ");
				Application.Quit();
			}
		}
	}
	
}
