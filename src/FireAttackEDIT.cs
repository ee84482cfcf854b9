/*
 * Runs a simpler enemy with no InView state. Within SpotDistance it moves itself forward through
 * myTransform. Contact within hitdistance calls DoFireHit on MainCamera2's HexGUI and removes the
 * enemy. A 1-unit lineOfSightMask2 ray or an "Icosphere"-tagged trigger plays DESTROYEDsound and
 * removes it.
 */
using System;
using UnityEngine;

[Serializable]
public class FireAttackEDIT : MonoBehaviour
{
	public AudioClip DESTROYEDsound;

	public float soundVolume;

	public GameObject MainCamera2;

	public GameObject HEXfbx;

	public Transform FirePrefab;

	public float translation;

	public LayerMask lineOfSightMask;

	public LayerMask lineOfSightMask2;

	public float hitdistance;

	public float SpotDistance;

	/// <summary>
	/// Cached in Awake, so it is set before Start and the first Update.
	/// </summary>
	private Transform myTransform;

	public FireAttackEDIT()
	{
		soundVolume = 100f;
		translation = 5f;
		hitdistance = 0.4f;
		SpotDistance = 14f;
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		animation.Play("idle");
	}

	public virtual void Update()
	{
		HexGUI hexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, SpotDistance, lineOfSightMask.value))
		{
			myTransform.Translate(0f, 0f, translation * Time.deltaTime);
			animation.Play("pre attack");
		}
		// Destroy takes effect only at the end of the frame, so the lineOfSightMask2 check below
		// still runs. A frame with both hits calls DoFireHit and also plays the sound.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, hitdistance, lineOfSightMask.value))
		{
			hexGUI.DoFireHit();
			HEXfbx.animation.Play("gothit");
			UnityEngine.Object.Destroy(gameObject);
		}
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, 1f, lineOfSightMask2.value))
		{
			if (DESTROYEDsound)
			{
				AudioSource.PlayClipAtPoint(DESTROYEDsound, transform.position, soundVolume);
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Reacts only to colliders tagged "Icosphere"; other triggers are ignored.
	/// </summary>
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
