/*
 * When this object is clicked, it loads the scene at build index level and plays the click sound
 * at this position.
 */
using System;
using UnityEngine;

[Serializable]
public class LEVELSelectORgameStartOnCLICK : MonoBehaviour
{
	public AudioClip sound;

	public float soundVolume;

	public int level;

	public LEVELSelectORgameStartOnCLICK()
	{
		soundVolume = 100f;
	}

	public virtual void OnMouseDown()
	{
		print("Button clicked!");
		Application.LoadLevel(level);
		if (sound)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
	}
}
