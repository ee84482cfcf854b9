/*
 * Any collider entering, with no tag check, calls DoItemUp on the WaterHexGUI of the object named
 * waterHexCAM. It then plays the optional clip where this object stands and destroys it, so it
 * counts once.
 */
using System;
using UnityEngine;
 
[Serializable]
public class ItemCOLLwater : MonoBehaviour
{
	public AudioClip ITEMsound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter()
	{
		GameObject waterHexCAM = GameObject.Find("waterHexCAM");
		WaterHexGUI WaterHexGUI = (WaterHexGUI)waterHexCAM.GetComponent(typeof(WaterHexGUI));
		WaterHexGUI.DoItemUp();
		if (ITEMsound != null)
		{
			AudioSource.PlayClipAtPoint(ITEMsound, transform.position, soundVolume);
		}
		UnityEngine.Object.Destroy(gameObject);
	}
}
