/*
 * Spins the object about its left axis at 360 degrees per second, one turn a second, and plays
 * POWERBALLsound on the frame Fire1 is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class Icosphere : MonoBehaviour
{
	public AudioClip POWERBALLsound;

	public float soundVolume;

	public Icosphere()
	{
		soundVolume = 100f;
	}

	public virtual void Update()
	{
		transform.Rotate(Vector3.left * 360f * Time.deltaTime);
		if (Input.GetButtonDown("Fire1"))
		{
			if (POWERBALLsound)
			{
				AudioSource.PlayClipAtPoint(POWERBALLsound, transform.position, soundVolume);
			}
		}
	}
}
