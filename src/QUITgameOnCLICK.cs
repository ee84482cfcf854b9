/*
 * When this object is clicked, it quits the application; this has no effect in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class QUITgameOnCLICK : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.Quit();
	}
}
