/*
 * Spins the object about its X axis at x degrees per second, where x grows by 0.01 each frame up
 * to 20 and drops to 0 while stop is set.
 */
using System;
using UnityEngine;

[Serializable]
public class Rolling : MonoBehaviour
{
	[NonSerialized]
	public static Transform roll;
	[NonSerialized]
	public static float x;
	[NonSerialized]
	public static float zou;
	public bool stop;
	
	public virtual void Start()
	{
		roll = transform;
	}
	
	public virtual void Update()
	{
		if (stop)
		{
			x = 0;
		}
		else
		{
			x += 0.01f;
			if (x > 20)
			{
				x = 20;
			}
		}
		roll.Rotate((Time.deltaTime * x), 0, 0);
	}
	
}
