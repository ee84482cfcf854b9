/*
 * Reacts when a collider tagged Hex enters this trigger. It plays the optional hit clip, calls
 * DoCrushHit on the HexGUI of the assigned MainCamera2, and pushes the objects named HEXprefab and
 * HEXprefabSWIM along direction.
 */
using System;
using UnityEngine;
 
[Serializable]
public class BadCrushBox : MonoBehaviour
{
	public AudioClip HITsound;
	
	public float soundVolume;
	
	public Collider Hex;
	
	public GameObject MainCamera2;
	
	public Vector3 direction;
	
	public BadCrushBox()
	{
		soundVolume = 300;
	}
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			if (HITsound != null)
			{
				AudioSource.PlayClipAtPoint(HITsound, transform.position, soundVolume);
			}
			HexGUI HexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
			HexGUI.DoCrushHit();
			GameObject HEX = GameObject.Find("HEXprefab");
			GameObject HEXSWIM = GameObject.Find("HEXprefabSWIM");
			// Each entry moves both objects once in their local space, by direction times 2 times
			// that frame's deltaTime. Both objects must exist in the scene for these calls to
			// succeed.
			HEX.transform.Translate(direction * 2 * Time.deltaTime);
			HEXSWIM.transform.Translate(direction * 2 * Time.deltaTime);
		}
	}
}
