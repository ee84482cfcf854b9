/*
 * Runs the water level's hat-kick enemy with the same three-ray scheme, using
 * ThirdPersonControllerWATER and WaterHexGUI. It differs in three places: the spotting ray plays
 * no "pre attack", contact without Hatkick does not call EnemyIsActive, and Destroyed sends the
 * controller nothing. InView, Grabbing and Destroying carry state across frames and into the
 * coroutines, with Update setting InView before the contact and removal checks read it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WaterHatkickAttack : MonoBehaviour
{
	public AudioClip DESTROYEDsound;

	public float soundVolume;

	/// <summary>
	/// Must carry WaterHexGUI, which Update casts every frame.
	/// </summary>
	public GameObject MainCamera2;

	public GameObject HEXfbx;

	/// <summary>
	/// Moved forward while spotted, then parented to the "Icosphere" object in Destroyed.
	/// </summary>
	public Transform HatkickPrefab;

	public float translation;

	public LayerMask lineOfSightMask;

	public LayerMask lineOfSightMask2;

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
	/// Defaults only; values saved in the inspector replace them.
	/// </summary>
	public WaterHatkickAttack()
	{
		soundVolume = 100f;
		translation = 5f;
		hitdistance = 0.4f;
		SpotDistance = 14f;
		OutOfView = 15f;
	}

	/// <summary>
	/// Starts Destroyed without setting Destroying or playing the sound.
	/// </summary>
	public virtual void OnTriggerEnter(Collider Icosphere)
	{
		if (Icosphere.gameObject.CompareTag("Icosphere"))
		{
			StartCoroutine(Destroyed());
		}
	}

	/// <summary>
	/// Clears InView and waits one second before destroying this object; Update keeps running
	/// meanwhile.
	/// </summary>
	public virtual IEnumerator Destroyed()
	{
		GameObject PowerBall = GameObject.Find("Icosphere");
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerWATER HexinHex2Script = (ThirdPersonControllerWATER)HexinHex2.GetComponent(typeof(ThirdPersonControllerWATER));
		HatkickPrefab.parent = PowerBall.transform;
		InView = false;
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
		ThirdPersonControllerWATER thirdPersonControllerWATER = (ThirdPersonControllerWATER)HexinHex2.GetComponent(typeof(ThirdPersonControllerWATER));
		WaterHexGUI waterHexGUI = (WaterHexGUI)MainCamera2.GetComponent(typeof(WaterHexGUI));
		RaycastHit hitInfo = default(RaycastHit);
		AudioSource audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		if (RuntimeServices.EqualityOperator(OutOfView, true))
		{
			audioSource.enabled = false;
		}
		// With defaults 14 and 0.4 on one mask, any contact hit also passes this check, so InView
		// is true when the contact block runs.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitInfo, SpotDistance, lineOfSightMask.value))
		{
			HatkickPrefab.transform.Translate(0f, 0f, translation * Time.deltaTime);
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
				// Grabbing holds for the whole contact, so one contact starts one HatHold.
				if (!Grabbing)
				{
					StartCoroutine(HatHold());
				}
				Grabbing = true;
				HEXfbx.animation.Play("held");
				animation.Play("grab");
			}
			// Damage needs InView; removal happens on contact regardless.
			if (!Hatkick)
			{
				if (InView == true)
				{
					waterHexGUI.DoFireHit();
					HEXfbx.animation.Play("gothit");
				}
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			// Reset when contact ends, allowing a later grab.
			Grabbing = false;
		}
		// Anything on lineOfSightMask2 within 1 unit keeps InView off; the sound and Destroyed start
		// on the first such frame only.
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
		// Out of view, only non-Hatkick enemies have their audio switched off.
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
	/// Checks once after half a second: if the player is still in view it starts HELD, and if Fire1
	/// is down then it calls notHELD at once.
	/// </summary>
	public virtual IEnumerator HatHold()
	{
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerWATER HexinHex2Script = (ThirdPersonControllerWATER)HexinHex2.GetComponent(typeof(ThirdPersonControllerWATER));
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
