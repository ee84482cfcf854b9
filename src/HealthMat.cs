/*
 * Tracks whether a collider is inside this trigger. While one is, it calls DoItemUp on the HexGUI
 * of the object named Main Camera2 every frame.
 */
using System;
using UnityEngine;
 
[Serializable]
public class HealthMat : MonoBehaviour
{
	/// <summary>
	/// This is a single flag, not a count, so the first of two overlapping colliders to leave
	/// clears it.
	/// </summary>
	public bool OnMat;
	
	public virtual void OnTriggerEnter()
	{
		OnMat = true;
	}
	
	public virtual void OnTriggerExit()
	{
		OnMat = false;
	}
	
	public virtual void Update()
	{
		if (OnMat)
		{
			GameObject MainCamera2 = GameObject.Find("Main Camera2");
			HexGUI HexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
			HexGUI.DoItemUp();
		}
	}
}
