/*
 * Any collider entering plays the spring animation and the optional sound, then moves both objects
 * named HEXprefab and HEXprefabSWIM by a tenth of direction in their local space, once per entry.
 */
using System;
using UnityEngine;
 
[Serializable]
public class SpringBoxSide : MonoBehaviour
{
	public Vector3 direction;
	
	public AudioClip sound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter()
	{
		animation.Play("spring");
		if (sound)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
		GameObject HEX = GameObject.Find("HEXprefab");
		GameObject HEXSWIM = GameObject.Find("HEXprefabSWIM");
		HEX.transform.Translate(direction * 0.1f);
		HEXSWIM.transform.Translate(direction * 0.1f);
	}
}
