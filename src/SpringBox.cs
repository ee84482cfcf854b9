/*
 * Any collider entering, with no tag check, plays this object's spring animation and the optional
 * sound.
 */
using System;
using UnityEngine;
 
[Serializable]
public class SpringBox : MonoBehaviour
{
	public AudioClip sound;
	
	public float soundVolume = 100f;
	
	public virtual void OnTriggerEnter()
	{
		animation.Play("spring");
		if (sound)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
	}
}
