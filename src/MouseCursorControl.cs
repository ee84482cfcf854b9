/*
 * Toggles cursor visibility on each scroll-wheel button release, stepping MouseSet from 1 to 0 to
 * -1, then back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseCursorControl : MonoBehaviour
{
	public int MouseSet = 1;

	public virtual void Update()
	{
		if (MouseSet == 1)
		{
			Screen.showCursor = true;
		}
		if (MouseSet == 0)
		{
			Screen.showCursor = false;
		}
		if (MouseSet < 0)
		{
			MouseSet = 1;
		}
		if (Input.GetButtonUp("Mouse ScrollWheel Button"))
		{
			MouseSet--;
		}
	}
}
