/*
 * Latches a shared On/Off state when the mouse is released over this object, then forces all ten
 * linked objects active or inactive in every frame. Set decides which latch a click gives, and
 * Update applies it. Because Update keeps reasserting the latch, objects changed elsewhere are
 * switched back on the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveOnClick : MonoBehaviour
{
	public bool On;

	public bool Off;

	public bool TypeOn;

	public bool TypeOff;

	public GameObject object1;

	public GameObject object2;

	public GameObject object3;

	public GameObject object4;

	public GameObject object5;

	public GameObject object6;

	public GameObject object7;

	public GameObject object8;

	public GameObject object9;

	public GameObject object10;

	/// <summary>
	/// Unity only calls this on an object that has a collider, so without one the latch never
	/// changes.
	/// </summary>
	public virtual void OnMouseUp()
	{
		Set();
	}

	public virtual void Update()
	{
		// This runs every frame, not once per click. Off is applied after On, so if both flags are
		// ticked in the Inspector the objects end up inactive.
		if (On)
		{
			object1.active = true;
			object2.active = true;
			object3.active = true;
			object4.active = true;
			object5.active = true;
			object6.active = true;
			object7.active = true;
			object8.active = true;
			object9.active = true;
			object10.active = true;
		}
		if (Off)
		{
			object1.active = false;
			object2.active = false;
			object3.active = false;
			object4.active = false;
			object5.active = false;
			object6.active = false;
			object7.active = false;
			object8.active = false;
			object9.active = false;
			object10.active = false;
		}
	}

	public virtual void Set()
	{
		// TypeOff is tested after TypeOn, so if both are ticked a click always leaves Off set.
		if (TypeOn)
		{
			On = true;
			Off = false;
		}
		if (TypeOff)
		{
			On = false;
			Off = true;
		}
	}
}
