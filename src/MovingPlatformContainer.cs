/*
 * Any collider entering, with no tag check, calls ResumeGravity on the ThirdPersonControllerEDIT
 * of the assigned HexinHex2 object.
 */
using System;
using UnityEngine;
 
[Serializable]
public class MovingPlatformContainer : MonoBehaviour
{
	
	public GameObject HexinHex2;
	
	public virtual void OnTriggerEnter()
	{
		ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		ThirdPersonControllerEDIT.ResumeGravity();
	}
}
