/*
 * Runs an enemy that casts three forward rays from its own transform every frame. A ray out to
 * SpotDistance against lineOfSightMask moves FirePrefab and sets InView. A ray out to hitdistance
 * on the same mask either grabs the player (when Hatkick is set) or damages them and removes the
 * enemy. A 1-unit ray against lineOfSightMask2 starts Destroyed. InView is written first in Update
 * and read by the later checks and by HatHold, and both coroutines reach the player through the
 * object named "Hex in Hex2".
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FireAttack : MonoBehaviour
{
	/// <summary>
	/// Played at this position on the first frame the 1-unit lineOfSightMask2 ray hits; skipped
	/// when unassigned.
	/// </summary>
	public AudioClip DESTROYEDsound;

	public float soundVolume;

	/// <summary>
	/// Must carry a HexGUI component, which Update casts on every frame.
	/// </summary>
	public GameObject MainCamera2;

	public GameObject HEXfbx;

	/// <summary>
	/// Moved forward while the player is spotted, then parented to the power ball in Destroyed.
	/// </summary>
	public Transform FirePrefab;

	/// <summary>
	/// Forward speed in units per second; at 5 and 60 fps each frame moves about 0.083.
	/// </summary>
	public float translation;

	public LayerMask lineOfSightMask;

	public LayerMask lineOfSightMask2;

	/// <summary>
	/// Contact range; with the defaults (0.4 under SpotDistance 14) any contact hit is also a
	/// spotting hit on the same mask.
	/// </summary>
	public float hitdistance;

	public float SpotDistance;

	public float OutOfView;

	/// <summary>
	/// Chooses a grab and hold on contact instead of damage and removal.
	/// </summary>
	public bool Hatkick;

	public bool InView;

	/// <summary>
	/// Set from the first frame of a contact until the player leaves hitdistance, so one contact
	/// starts one HatHold.
	/// </summary>
	private bool Grabbing;

	/// <summary>
	/// Set when the power ball layer is first hit, so the sound and Destroyed start once.
	/// </summary>
	private bool Destroying;

	/// <summary>
	/// Defaults only; values saved in the inspector replace them after construction.
	/// </summary>
	public FireAttack()
	{
		soundVolume = 100f;
		translation = 5f;
		hitdistance = 0.4f;
		SpotDistance = 14f;
		OutOfView = 15f;
	}

	/// <summary>
	/// Starts Destroyed but does not set Destroying or play DESTROYEDsound.
	/// </summary>
	public virtual void OnTriggerEnter(Collider Icosphere)
	{
		if (Icosphere.gameObject.CompareTag("Icosphere"))
		{
			StartCoroutine(Destroyed());
		}
	}

	/// <summary>
	/// Tells the player controller the enemy is inactive, parents FirePrefab under the object named
	/// "Icosphere" so it follows that object, clears InView, and destroys this object after one
	/// second.
	/// </summary>
	public virtual IEnumerator Destroyed()
	{
		GameObject PowerBall = GameObject.Find("Icosphere");
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerEDIT HexinHex2Script = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		HexinHex2Script.EnemyNotActive();
		FirePrefab.parent = PowerBall.transform;
		InView = false;
		// Update keeps running during this wait.
		yield return new WaitForSeconds(1f);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Start()
	{
		animation.Play("idle");
	}

	public virtual void Update()
	{
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerEDIT thirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		HexGUI hexGUI = (HexGUI)MainCamera2.GetComponent(typeof(HexGUI));
		RaycastHit hitInfo = default(RaycastHit);
		AudioSource audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		if (RuntimeServices.EqualityOperator(OutOfView, true))
		{
			audioSource.enabled = false;
		}
		// The spotting ray plays "pre attack", and the later "walk" call replaces it in the same
		// frame when Hatkick is set.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, SpotDistance, lineOfSightMask.value))
		{
			FirePrefab.transform.Translate(0f, 0f, translation * Time.deltaTime);
			animation.Play("pre attack");
			InView = true;
			if (Hatkick)
			{
				animation.Play("walk");
			}
		}
		else
		{
			InView = false;
		}
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, hitdistance, lineOfSightMask.value))
		{
			if (Hatkick)
			{
				// Grabbing stays true for every frame of a contact, so only that contact's first
				// frame starts HatHold.
				if (!Grabbing)
				{
					StartCoroutine(HatHold());
				}
				Grabbing = true;
				HEXfbx.animation.Play("held");
				animation.Play("grab");
			}
			// Damage is applied only while InView; the enemy is destroyed on contact either way.
			if (!Hatkick)
			{
				if (InView == true)
				{
					thirdPersonControllerEDIT.EnemyIsActive();
					hexGUI.DoFireHit();
					HEXfbx.animation.Play("gothit");
				}
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			// Clearing Grabbing on the first frame without contact lets the next contact start a
			// new HatHold.
			Grabbing = false;
		}
		// The power ball layer check keeps InView off each frame it hits; the sound and Destroyed
		// start on the first of them only.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, 1f, lineOfSightMask2.value))
		{
			InView = false;
			if (!Destroying)
			{
				Destroying = true;
				if (DESTROYEDsound)
				{
					AudioSource.PlayClipAtPoint(DESTROYEDsound, transform.position, soundVolume);
				}
				StartCoroutine(Destroyed());
			}
		}
		// Audio is on while spotted; out of view it is switched off only for non-Hatkick enemies,
		// so a Hatkick enemy keeps its last state.
		if (InView == true)
		{
			audioSource.enabled = true;
		}
		if (!InView)
		{
			if (!Hatkick)
			{
				audioSource.enabled = false;
			}
			animation.CrossFade("idle");
		}
	}

	/// <summary>
	/// Waits half a second, then checks once: if the player is still in view it starts HELD on the
	/// controller, and if Fire1 is down at that moment it calls notHELD straight away.
	/// </summary>
	public virtual IEnumerator HatHold()
	{
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerEDIT HexinHex2Script = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		yield return new WaitForSeconds(0.5f);
		if (InView == true)
		{
			HexinHex2Script.StartCoroutine(HexinHex2Script.HELD());
			if (Input.GetButton("Fire1"))
			{
				HexinHex2Script.notHELD();
			}
		}
	}
}
