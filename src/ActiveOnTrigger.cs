/*
 * Switches linked objects when a collider enters or leaves this trigger, and toggles StayObject on
 * alternate entries. Entering calls Set, which latches On or Off from TypeOn and TypeOff, and also
 * decrements ObjectSet. Leaving calls Set2, which latches the opposite state. Update turns the
 * latch into the active state of all ten objects each frame and turns ObjectSet into StayObject's
 * visibility.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveOnTrigger : MonoBehaviour
{
	/// <summary>
	/// Counter read by Update. 1 shows StayObject and 0 hides it. Any value above 1 leaves
	/// StayObject as it is.
	/// </summary>
	public int ObjectSet = 1;

	public GameObject StayObject;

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

	public virtual void OnTriggerEnter()
	{
		Set();
		// With the default of 1, the first entry gives 0 and hides StayObject. The second gives
		// -1, which Update wraps back to 1, so StayObject shows again on the frame after that.
		ObjectSet -= 1;
	}

	public virtual void OnTriggerExit()
	{
		Set2();
	}

	public virtual void Update()
	{
		if (ObjectSet == 1)
		{
			StayObject.active = true;
		}
		if (ObjectSet == 0)
		{
			StayObject.active = false;
		}
		// This wrap is checked after the show and hide tests, so at -1 nothing is shown or hidden
		// until the next frame.
		if (ObjectSet < 0)
		{
			ObjectSet = 1;
		}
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

	/// <summary>
	/// Set2 mirrors Set. With TypeOn, leaving the trigger turns the objects off; with TypeOff, it
	/// turns them on.
	/// </summary>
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
