/*
 * Acts as a level button gated by saved progress. Update reads "Level Progress" from PlayerPrefs
 * each frame, marks the button Reached or NotReached and swaps its material. A click loads the
 * level only when Reached; otherwise it plays DUDsound.
 */
using System;
using UnityEngine;

[Serializable]
public class LEVELSelectOnCLICK : MonoBehaviour
{
	public AudioClip sound;

	public AudioClip DUDsound;

	public float soundVolume;

	public int level;

	/// <summary>
	/// Material shown while the level is locked.
	/// </summary>
	public Material materials;

	public Material originalMaterial;

	public bool Reached;

	public bool NotReached;

	public LEVELSelectOnCLICK()
	{
		soundVolume = 100f;
	}

	public virtual void OnMouseDown()
	{
		if (Reached)
		{
			Application.LoadLevel(level);
			if (sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
			}
		}
		if (NotReached)
		{
			if (DUDsound)
			{
				AudioSource.PlayClipAtPoint(DUDsound, transform.position, soundVolume);
			}
		}
	}

	public virtual void Update()
	{
		// GetInt gives 0 when the key is absent. With progress 3, levels 0 to 3 count as reached
		// and level 4 does not.
		int progress = PlayerPrefs.GetInt("Level Progress");
		if (progress == level)
		{
			Reached = true;
			NotReached = false;
		}
		if (progress > level)
		{
			Reached = true;
			NotReached = false;
		}
		if (progress < level)
		{
			Reached = false;
			NotReached = true;
		}
		if (NotReached)
		{
			renderer.sharedMaterial = materials;
		}
		if (Reached)
		{
			renderer.sharedMaterial = originalMaterial;
		}
	}
}
