/*
 * Acts as a pickup for a collider tagged Hex. On entry it calls DoItemUp on the HexGUI of the
 * object named Main Camera2, plays the optional clip and destroys this object, so each pickup
 * counts once.
 */
using System;
using UnityEngine;
 
[Serializable]
public class ItemCOLL : MonoBehaviour
{
	public AudioClip ITEMsound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			GameObject MainCamera2 = GameObject.Find("Main Camera2");
			HexGUI HexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
			HexGUI.DoItemUp();
			if (ITEMsound != null)
			{
				// PlayClipAtPoint plays from its own temporary source, so destroying the pickup
				// next does not cut the sound off.
				AudioSource.PlayClipAtPoint(ITEMsound, transform.position, soundVolume);
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
