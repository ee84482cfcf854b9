/*
 * When any collider enters, plays the break animation and the optional sound, then destroys this
 * object one second later. The wait works because Unity allows OnTriggerEnter to run as a
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
 
[Serializable]
public class BreakwallLARGE : MonoBehaviour
{
	public AudioClip sound;
	
	public float soundVolume;
	
	public BreakwallLARGE()
	{
		soundVolume = 100f;
	}
	
	public virtual IEnumerator OnTriggerEnter()
	{
		animation.Play("break");
		if (sound)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
		yield return new WaitForSeconds(1);
		UnityEngine.Object.Destroy(gameObject);
	}
}
