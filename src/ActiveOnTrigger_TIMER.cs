/*
 * Changes the On/Off latch when a collider enters or leaves, then reverts it after Seconds. Unity
 * runs the IEnumerator trigger handlers as coroutines. Update applies the latch to both objects
 * every frame. When entries and exits overlap, the last delayed call to finish decides the final
 * state.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveOnTrigger_TIMER : MonoBehaviour
{
	public bool On;

	public bool Off;

	public bool TypeOn;

	public bool TypeOff;

	public GameObject object1;

	public GameObject object2;

	public float Seconds;

	public virtual System.Collections.IEnumerator OnTriggerEnter()
	{
		Set();
		// Set2 is undone only after this wait. If Seconds is 0, Set2 runs on a later frame
		// instead.
		yield return new WaitForSeconds(Seconds);
		Set2();
	}

	public virtual System.Collections.IEnumerator OnTriggerExit()
	{
		Set2();
		yield return new WaitForSeconds(Seconds);
		Set();
	}

	public virtual void Update()
	{
		if (On)
		{
			object1.active = true;
			object2.active = true;
		}
		if (Off)
		{
			object1.active = false;
			object2.active = false;
		}
	}

	public virtual void Set()
	{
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

	public virtual void Set2()
	{
		if (TypeOn)
		{
			On = false;
			Off = true;
		}
		if (TypeOff)
		{
			On = true;
			Off = false;
		}
	}
}
