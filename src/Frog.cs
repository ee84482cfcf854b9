/*
 * Counts hits from two sources: every frame the forward ray finds lineOfSightMask within
 * HitDistance, and every trigger entry by an "Icosphere"-tagged collider. Once the count passes
 * HitsToReach, Destroyed rotates and removes the object.
 */
using System;
using UnityEngine;

[Serializable]
public class Frog : MonoBehaviour
{
	public AudioClip HITsound;

	public float soundVolume;

	public LayerMask lineOfSightMask;

	public float HitDistance;

	public int HitCount;

	public Vector3 direction;

	public Vector3 rotation;

	public int HitsToReach;

	public Frog()
	{
		soundVolume = 100f;
		HitDistance = 0.5f;
		HitsToReach = 7;
	}

	public virtual void Update()
	{
		// Strict comparison, so the default of 7 needs 8 hits, and it is checked before this
		// frame's ray.
		if (HitCount > HitsToReach)
		{
			Destroyed();
		}
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, HitDistance, lineOfSightMask.value))
		{
			// Counts once per frame of contact; at 60 fps, 0.15 s of contact adds about 9.
			HitCount++;
			if (HITsound)
			{
				AudioSource.PlayClipAtPoint(HITsound, transform.position, soundVolume);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider Icosphere)
	{
		if (Icosphere.gameObject.CompareTag("Icosphere"))
		{
			HitCount++;
			transform.Translate(direction);
			transform.Translate(direction * -1f);
		}
	}

	public virtual void Destroyed()
	{
		transform.Rotate(rotation);
		UnityEngine.Object.Destroy(gameObject);
	}
}
