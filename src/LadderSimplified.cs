/*
 * Lets the Hex character climb this ladder trigger. OnTriggerEnter fires once per entry: it sets
 * OnLadder, halts gravity on the controller of the object named Hex in Hex2, starts the climb
 * animation on the HexAnimation of HEXfbx, and moves HEXprefab once according to that frame's
 * input. Update then runs every frame while OnLadder is true, tracking the Jump button in Jumping
 * and switching gravity, animation and the Fanx90side component on this object. OnTriggerExit
 * clears OnLadder and puts gravity and animation back.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
 
[Serializable]
public class LadderSimplified : MonoBehaviour
{
	
	public AudioClip JUMPsound;
	
	public float soundVolume;
	
	/// <summary>
	/// These are local-space directions for the Translate calls on HEXprefab. directionUp and
	/// directionBack are scaled by the signed speed, while directionLeft and directionRight are
	/// scaled by a fixed 0.02.
	/// </summary>
	public Vector3 directionUp;
	
	public Vector3 directionBack;
	
	public Vector3 directionLeft;
	
	public Vector3 directionRight;
	
	/// <summary>
	/// Only Update writes this flag, and only while OnLadder is true: a Jump press sets it and the
	/// release clears it.
	/// </summary>
	public bool Jumping;
	
	/// <summary>
	/// Set when a Hex-tagged collider enters and cleared when it exits; Update skips all ladder
	/// work while it is false.
	/// </summary>
	public bool OnLadder;
	
	public LadderSimplified()
	{
		soundVolume = 1;
	}
	
	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			// Speed carries the sign of the Vertical axis, and the Translate calls multiply by
			// deltaTime a second time. For example, Vertical 1 at deltaTime 0.02 gives speed 2 and
			// a move of 0.04 times directionUp.
			float speed = (Input.GetAxis("Vertical") * Time.deltaTime) * 100;
			GameObject HEX = GameObject.Find("HEXprefab");
			GameObject GraphicsHEX = GameObject.Find("HEXfbx");
			GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
			HexAnimation HexAnimation = (HexAnimation)GraphicsHEX.GetComponent(typeof(HexAnimation));
			ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
			OnLadder = true;
			// Jumping comes from an earlier frame, so entering while Jump is still held skips all
			// climbing setup and movement.
			if (!Jumping)
			{
				RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", true);
				HexAnimation.DoClimbAnimate();
				ThirdPersonControllerEDIT.HaltGravity();
				HEX.transform.Translate(directionUp * speed * Time.deltaTime);
				// Pressing Jump on the entry frame resumes gravity and calls SuperJump(1) twice,
				// with the optional sound between the calls, then moves HEX along directionBack.
				if (Input.GetButtonDown("Jump"))
				{
					ThirdPersonControllerEDIT.ResumeGravity();
					ThirdPersonControllerEDIT.SuperJump(1);
					if (JUMPsound != null)
					{
						AudioSource.PlayClipAtPoint(JUMPsound, transform.position, soundVolume);
					}
					ThirdPersonControllerEDIT.SuperJump(1);
					HEX.transform.Translate(directionBack * speed * Time.deltaTime);
				}
				else
				{
					// Releasing Jump on the entry frame only halts gravity again and skips the
					// axis checks.
					if (Input.GetButtonUp("Jump"))
					{
						ThirdPersonControllerEDIT.HaltGravity();
					}
					else
					{
						// The axis checks run only when Jump neither went down nor up this frame,
						// and the first condition that matches wins.
						if (!(Input.GetAxis("Vertical") <= 0.2f))
						{
							HEX.transform.Translate(directionUp * speed * Time.deltaTime);
						}
						else
						{
							// Every Vertical value below 0.2 lands here, including negative
							// values. For example, Vertical -1 gives a negative speed, which
							// disables Fanx90side and moves HEX against directionUp.
							if (!(Input.GetAxis("Vertical") >= 0.2f))
							{
								RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
								HEX.transform.Translate(directionUp * speed * Time.deltaTime);
							}
							else
							{
								if (!(Input.GetAxis("Vertical") >= -0.2f))
								{
									RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
									HEX.transform.Translate(directionBack * speed * Time.deltaTime);
								}
								else
								{
									if (!(Input.GetAxis("Horizontal") <= 0.2f))
									{
										RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
										HEX.transform.Translate(directionRight * 0.02f);
									}
									else
									{
										if (!(Input.GetAxis("Horizontal") >= -0.2f))
										{
											RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
											HEX.transform.Translate(directionLeft * 0.02f);
										}
										else
										{
											RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hex leaving the trigger resumes gravity and returns to the ground animation; other colliders
	/// leaving change nothing.
	/// </summary>
	public virtual void OnTriggerExit(Collider Hex)
	{
		if (!Hex.gameObject.CompareTag("Hex"))
		{
			return;
		}
		GameObject GraphicsHEX = GameObject.Find("HEXfbx");
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		HexAnimation HexAnimation = (HexAnimation)GraphicsHEX.GetComponent(typeof(HexAnimation));
		ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		ThirdPersonControllerEDIT.ResumeGravity();
		HexAnimation.DoGroundAnimate();
		// Jumping is left as it was, and Update reads the Jump button only while OnLadder is true.
		// A true value at exit therefore carries into the next entry until Jump is released on the
		// ladder.
		OnLadder = false;
	}
	
	public virtual void Update()
	{
		// These lookups run on every frame, even off the ladder, so HEXfbx and Hex in Hex2 must
		// exist in the scene.
		GameObject GraphicsHEX = GameObject.Find("HEXfbx");
		HexAnimation HexAnimation = (HexAnimation)GraphicsHEX.GetComponent(typeof(HexAnimation));
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerEDIT ThirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexinHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		if (OnLadder)
		{
			if (Input.GetButtonDown("Jump"))
			{
				Jumping = true;
			}
			if (Input.GetButtonUp("Jump"))
			{
				Jumping = false;
			}
			if (!Jumping)
			{
				RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", true);
				ThirdPersonControllerEDIT.HaltGravity();
				HexAnimation.DoClimbAnimate();
				// While climbing continues, this starts a new LadderAnimate coroutine on
				// HexAnimation every frame, alongside the DoClimbAnimate call.
				HexAnimation.StartCoroutine_Auto(HexAnimation.LadderAnimate());
			}
			if (Jumping == true)
			{
				RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
				ThirdPersonControllerEDIT.ResumeGravity();
			}
			// Rotates this object about its local x axis by 0.00001 times deltaTime degrees each
			// frame, which is 0.0000002 degrees at deltaTime 0.02.
			this.transform.Rotate(Vector3.right * 0.00001f * Time.deltaTime);
			if (!Jumping)
			{
				// Only Vertical above 0.2 leaves Fanx90side enabled here. Every other branch of
				// this chain disables it whatever Horizontal is, and none of these branches moves
				// HEX.
				if (!(Input.GetAxis("Vertical") <= 0.2f))
				{
					RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", true);
				}
				else
				{
					if (!(Input.GetAxis("Vertical") >= 0.2f))
					{
						RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
					}
					else
					{
						if (!(Input.GetAxis("Vertical") >= -0.2f))
						{
							RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
						}
						else
						{
							if (!(Input.GetAxis("Horizontal") <= 0.2f))
							{
								RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
							}
							else
							{
								if (!(Input.GetAxis("Horizontal") >= -0.2f))
								{
									RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
								}
								else
								{
									RuntimeServices.SetProperty(this.GetComponent(typeof(Fanx90side)), "enabled", false);
								}
							}
						}
					}
				}
			}
		}
	}
}
