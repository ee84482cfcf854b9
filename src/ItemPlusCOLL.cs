/*
 * Acts as a pickup for a collider tagged Hex. On entry it calls DoItemPlus on the HexGUI of the
 * object named Main Camera2, plays the optional clip and destroys this object. The clip keeps
 * playing after the destroy because PlayClipAtPoint uses a temporary source.
 */
using System;
using UnityEngine;
 
[Serializable]
public class ItemPlusCOLL : MonoBehaviour
{
	public AudioClip plusITEMsound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			GameObject MainCamera2 = GameObject.Find("Main Camera2");
			HexGUI HexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
			HexGUI.DoItemPlus();
			if (plusITEMsound != null)
			{
				AudioSource.PlayClipAtPoint(plusITEMsound, transform.position, soundVolume);
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
