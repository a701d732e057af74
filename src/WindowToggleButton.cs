/*
 * On click, shows openWindow and icon and hides iconHide and closeWindow, skipping any that are
 * unassigned, so one button swaps between panels.
 */
using System;
using UnityEngine;

[Serializable]
public class WindowToggleButton : MonoBehaviour
{
	public GameObject openWindow;
	public GameObject closeWindow;
	public GameObject icon;
	public GameObject iconHide;
	
	public virtual void OnButtonClick()
	{
		if (openWindow)
		{
			openWindow.SetActive(true);
		}
		if (icon)
		{
			icon.SetActive(true);
		}
		if (iconHide)
		{
			iconHide.SetActive(false);
		}
		if (closeWindow)
		{
			closeWindow.SetActive(false);
		}
	}
	
}
