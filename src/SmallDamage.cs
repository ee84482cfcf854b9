/*
 * Each entry of a collider tagged Hex calls DoSmallHit once on the HexGUI of the assigned
 * MainCamera2 object.
 */
using System;
using UnityEngine;
 
[Serializable]
public class SmallDamage : MonoBehaviour
{
	
	public GameObject MainCamera2;
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			HexGUI HexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
			HexGUI.DoSmallHit();
		}
	}
}
