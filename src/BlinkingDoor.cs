/*
 * Each time a collider tagged Hex enters, moves the object named HEXprefab by a tenth of direction
 * in its local space; exiting does nothing.
 */
using System;
using UnityEngine;
 
[Serializable]
public class BlinkingDoor : MonoBehaviour
{
	public Vector3 direction;
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			GameObject HEX = GameObject.Find("HEXprefab");
			HEX.transform.Translate(direction * 0.1f);
		}
	}
	
	public virtual void OnTriggerExit()
	{
	}
}
