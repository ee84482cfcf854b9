/*
 * Any collider entering, with no tag check, calls DoItemPlus on the WaterHexGUI of the object
 * named waterHexCAM. It then plays the optional clip at this spot and destroys this object, so it
 * counts once.
 */
using System;
using UnityEngine;
 
[Serializable]
public class ItemPlusCOLLwater : MonoBehaviour
{
	public AudioClip plusITEMsound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter()
	{
		GameObject waterHexCAM = GameObject.Find("waterHexCAM");
		WaterHexGUI WaterHexGUI = (WaterHexGUI)waterHexCAM.GetComponent(typeof(WaterHexGUI));
		WaterHexGUI.DoItemPlus();
		if (plusITEMsound != null)
		{
			AudioSource.PlayClipAtPoint(plusITEMsound, transform.position, soundVolume);
		}
		UnityEngine.Object.Destroy(gameObject);
	}
}
