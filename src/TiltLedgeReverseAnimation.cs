/*
 * Runs the Tilt clip backwards: Start sets looping, then every frame sets the clip's speed to -1
 * and calls Play.
 */
using System;
using UnityEngine;
 
[Serializable]
public class TiltLedgeReverseAnimation : MonoBehaviour
{
	public virtual void Start()
	{
		animation.wrapMode = WrapMode.Loop;
	}
	
	public virtual void Update()
	{
		animation["Tilt"].speed = -1;
		animation.Play("Tilt");
	}
}
