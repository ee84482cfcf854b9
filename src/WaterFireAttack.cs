/*
 * Runs the water level's enemy with three forward rays per frame. Within SpotDistance, FirePrefab
 * moves forward and "pre attack" plays. Contact within hitdistance calls DoFireHit on
 * waterHexCAM's WaterHexGUI, plays "gothit" on WaterHEXfbs and removes this object. A 1-unit
 * lineOfSightMask2 ray or an "Icosphere"-tagged trigger plays DESTROYEDsound and removes it.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterFireAttack : MonoBehaviour
{
	public AudioClip DESTROYEDsound;

	public float soundVolume;

	public GameObject waterHexCAM;

	public GameObject WaterHEXfbs;

	public Transform FirePrefab;

	public float translation;

	public LayerMask lineOfSightMask;

	public LayerMask lineOfSightMask2;

	public float hitdistance;

	public float SpotDistance;

	public WaterFireAttack()
	{
		soundVolume = 100f;
		translation = 5f;
		hitdistance = 0.4f;
		SpotDistance = 14f;
	}

	public virtual void Start()
	{
		animation.Play("idle");
	}

	public virtual void Update()
	{
		// Reads WaterHexGUI from waterHexCAM each frame, as the water pickups do.
		WaterHexGUI waterHexGUI = (WaterHexGUI)waterHexCAM.GetComponent(typeof(WaterHexGUI));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, SpotDistance, lineOfSightMask.value))
		{
			FirePrefab.transform.Translate(0f, 0f, translation * Time.deltaTime);
			animation.Play("pre attack");
		}
		// Both this ray and the spotting ray use lineOfSightMask; with defaults 0.4 and 14, any
		// contact frame also moves FirePrefab.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, hitdistance, lineOfSightMask.value))
		{
			waterHexGUI.DoFireHit();
			WaterHEXfbs.animation.Play("gothit");
			UnityEngine.Object.Destroy(gameObject);
		}
		// Destroy is deferred to the end of the frame, so a frame with both hits applies damage
		// and also plays the sound.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, 1f, lineOfSightMask2.value))
		{
			if (DESTROYEDsound)
			{
				AudioSource.PlayClipAtPoint(DESTROYEDsound, transform.position, soundVolume);
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider Icosphere)
	{
		if (Icosphere.gameObject.CompareTag("Icosphere"))
		{
			if (DESTROYEDsound)
			{
				AudioSource.PlayClipAtPoint(DESTROYEDsound, transform.position, soundVolume);
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
