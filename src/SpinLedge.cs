/*
 * Lets the controller on the object named Hex in Hex2 spin while a collider tagged Hex is inside
 * this trigger: entry calls CanSpin and exit calls CantSpin.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinLedge : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
			ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
			ThirdPersonControllerEDIT.CanSpin();
		}
	}
	
	/// <summary>
	/// Leaving this ledge calls CantSpin even if the Hex collider is still inside another ledge,
	/// and other colliders leaving change nothing.
	/// </summary>
	public virtual void OnTriggerExit(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
			ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
			ThirdPersonControllerEDIT.CantSpin();
		}
	}
}
