/*
 * Drives a character's legacy Animation component every frame from input axes, buttons and the
 * CharacterController's contact flags. Update first handles ground contact: a frame with no
 * contact starts SteppedOff, which crossfades to the falling clip, and a frame touching only below
 * cancels that and stops the jumping clip through HitGround; while LadderActive is set, losing
 * contact cancels the fall at once. It then turns Fire1 and Jump into short timed Powerballing and
 * Jumping flags and reads ZAxis into Running or Creeping. Last, it picks clips and playback speeds
 * from either the ground set (walking, idle2) or the climb set (climb, climbIdle), chosen by
 * GroundAnimate and ClimbAnimate, which DoClimbAnimate and DoGroundAnimate switch.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HexAnimation : MonoBehaviour {
	/// <summary>
	/// Starts in ground mode, so the walking and idle2 clips drive the character until
	/// DoClimbAnimate is called.
	/// </summary>
	public HexAnimation () => GroundAnimate = true;
	
	/// <summary>
	/// Recomputed every frame from ZAxis: true below -0.001. It cannot be true together with
	/// Creeping, which needs ZAxis above 0.001.
	/// </summary>
	public bool Running;
	
	public bool Creeping;
	
	/// <summary>
	/// Held true for 0.7 s by JumpingTEMP. DoClimbAnimate and any frame that takes the Powerballing
	/// branch clear it early.
	/// </summary>
	public bool Jumping;
	
	public bool falling;
	
	/// <summary>
	/// Held true for 0.24 s by PowerballingTEMP after each Fire1 press.
	/// </summary>
	public bool Powerballing;
	
	/// <summary>
	/// Set only by CanSprint, and nothing here clears it. In ground mode it gives Running and
	/// Creeping their own paces; climb mode does not check it.
	/// </summary>
	public bool SprintAbility;
	
	public bool Landed;
	
	public bool held;
	
	public bool Hit;
	
	public bool ClimbAnimate;
	
	/// <summary>
	/// DoClimbAnimate and DoGroundAnimate flip this and ClimbAnimate together. If both were true,
	/// the climb block runs second in Update, so its Play calls win that frame.
	/// </summary>
	public bool GroundAnimate;
	
	/// <summary>
	/// Must be assigned before the first Update, which reads its collisionFlags every frame.
	/// </summary>
	public CharacterController controller;
	
	/// <summary>
	/// Set by Ladder, and nothing shown clears it.
	/// </summary>
	public bool LadderActive;
	
	public virtual void  Start () {
		// Every clip loops unless set otherwise here; gothit and powerball play once, so the
		// power-ball clip on its higher layer does not cover the base clips after its throw.
		animation.wrapMode = WrapMode.Loop;
		animation["gothit"].wrapMode = WrapMode.Once;
		animation["powerball"].wrapMode = WrapMode.Once;
		// In legacy Animation, higher layers take weight first. So jumping overrides the base
		// walking and idle clips on layer 0, and powerball overrides jumping.
		animation["jumping"].layer = 1;
		animation["powerball"].layer = 2;
		// No clip plays until Update picks one.
		animation.Stop();
	}

	/// <summary>
	/// Clears Jumping and falling so the climb block's jump branch does not force the jumping clip
	/// right after the switch.
	/// </summary>
	public virtual void  DoClimbAnimate () {
		GroundAnimate = false;
		ClimbAnimate = true;
		Jumping = false;
		falling = false;
	}

	public virtual void  DoGroundAnimate () {
		falling = false;
		ClimbAnimate = false;
		GroundAnimate = true;
		StopCoroutine("DoClimbAnimate");
		}

	public virtual void  DoHeld () => held = true;
   
	/// <summary>
	/// Update starts a new run on every Fire1 press. Overlapping runs share one flag, so the first
	/// to finish clears it. With presses 0.1 s apart, the flag drops at 0.24 s even though the
	/// second run lasts until 0.34 s.
	/// </summary>
	public virtual IEnumerator  PowerballingTEMP () {
		Powerballing = true;
		yield return new WaitForSeconds(0.24f);
		Powerballing = false;
	}

	/// <summary>
	/// StartCoroutine runs this up to its first yield at once, so Jumping is already true when
	/// Update reaches its clip selection in the same frame.
	/// </summary>
	public virtual IEnumerator  JumpingTEMP () {
		Jumping = true;
		yield return new WaitForSeconds(0.7f);
		Jumping = false;
	}

	public virtual void  CanSprint () => SprintAbility = true;

	/// <summary>
	/// Called on every frame that touches only below, and on ladder frames with no contact.
	/// </summary>
	public virtual void  HitGround () {
			animation.Stop("jumping");
			Landed = true;
			Landed = false;
	}

	/// <summary>
	/// Waits at least one frame before crossfading to falling, so a grounded frame in between can
	/// cancel it. It is started by name so that StopCoroutine("SteppedOff") can stop every pending
	/// copy; Update starts one on each airborne frame.
	/// </summary>
	public virtual IEnumerator  SteppedOff () {
		yield return new WaitForSeconds(0);
		animation.CrossFade("falling");
	}

	/// <summary>
	/// Cancels any pending fall crossfade and any queued LadderAnimate, and clears falling.
	/// </summary>
	public virtual void  NotSteppedOff () {
		StopCoroutine("SteppedOff");
		StopCoroutine("LadderAnimate");
		falling = false;
		}

	public virtual void  Ladder () => LadderActive = true;

	/// <summary>
	/// After a frame, stops the falling and jumping clips so neither covers the climb clips.
	/// </summary>
	public virtual IEnumerator  LadderAnimate () {
		yield return new WaitForSeconds(0);
		animation.Stop("falling");
		animation.Stop("jumping");
	}

	/// <summary>
	/// Started by name so NotSteppedOff and Update can cancel it with StopCoroutine.
	/// </summary>
	public virtual void  StopLadderAnimate () => StartCoroutine("LadderAnimate");
   
	/// <summary>
	/// collisionFlags is compared with ==, so only exactly None or exactly Below match. Side
	/// contact, alone or with Below, matches neither branch and leaves the animations unchanged.
	/// </summary>
	public virtual void  Update () {
		if (LadderActive == true) {
			Landed = false;
			if (controller.collisionFlags == CollisionFlags.None) {
				Landed = false;
				StartCoroutine("SteppedOff");
				// LadderActive is already true here, so this block always runs. The SteppedOff
				// just started is stopped at once and LadderAnimate is queued, so on a ladder,
				// losing contact does not crossfade to falling.
				if (LadderActive) {
					StopCoroutine("SteppedOff");
					NotSteppedOff();
					HitGround();
					StartCoroutine("LadderAnimate");
				}
			}
			//STOP FALLING
			if (controller.collisionFlags == CollisionFlags.Below) {
				StopCoroutine("SteppedOff");
				StopCoroutine("LadderAnimate");
				NotSteppedOff();
				HitGround();
				falling = false;
			}
		}
		// Off a ladder, no contact queues the fall and contact below cancels it.
		if (!(LadderActive) ) {
			if (controller.collisionFlags == CollisionFlags.None)
				StartCoroutine("SteppedOff");
			if (controller.collisionFlags == CollisionFlags.Below) {
				StopCoroutine("SteppedOff");
				StopCoroutine("LadderAnimate");
				HitGround();
			}
		}
		// Fire1 wins if both buttons go down in the same frame, so that frame starts no jump.
		if (Input.GetButtonDown("Fire1")) {
			StartCoroutine(PowerballingTEMP());
		} else if (Input.GetButtonDown("Jump")) {
			StartCoroutine(JumpingTEMP());
		}
		// ZAxis of -0.5 gives Running true and Creeping false. Zero, or any value within ±0.001,
		// gives both false.
		if (Input.GetAxis("ZAxis") < - 0.001f)
			Running = true;
		if (Input.GetAxis("ZAxis") > - 0.001f)
			Running = false;
		if (Input.GetAxis("ZAxis") > 0.001f )
			Creeping = true;
		if (Input.GetAxis("ZAxis") < 0.001f )
			Creeping = false;
		if (GroundAnimate) {
			// Base pacing runs when sprint is locked or ZAxis is idle, and no jump or power-ball
			// timer is active. With SprintAbility false and ZAxis at -1, Running is true but this
			// branch still plays.
			if ((!(SprintAbility) || (!(Running) && !(Creeping))) && !(Jumping) && !(Powerballing)) {
				
				// All four tests set the same value, so every clip's speed becomes 1.5 × (|h| +
				// |v|) whenever either raw axis passes ±0.01. Horizontal 1 with vertical 0 gives
				// 1.5; both at 1 give 3. Below the threshold, speeds keep their last values.
				if (Input.GetAxisRaw("Horizontal") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				//WALKING
				if (Input.GetAxis("Horizontal") < - 0.2f) {
					// This chain tests smoothed GetAxis, not raw input. Over 0.2 in magnitude,
					// walking plays at the speed set above; between 0.02 and 0.2, as the axis
					// eases out after release, walking is slowed to 0.5.
					animation.Play("walking");
				} else if (Input.GetAxis("Vertical") < - 0.2f) {
					animation.Play("walking");
				} else if (Input.GetAxis("Horizontal") > 0.2f) {
					animation.Play("walking");
				} else if (Input.GetAxis("Vertical") > 0.2f) {
					animation.Play("walking");
				} else if (Input.GetAxis("Horizontal") < - 0.02f) {
					// This 0.5 stays on the walking state until a raw axis passes ±0.01 again and
					// the loops above overwrite it.
					animation["walking"].speed = 0.5f;
					animation.Play("walking");
				} else if (Input.GetAxis("Vertical") < - 0.02f) {
					animation["walking"].speed = 0.5f;
					animation.Play("walking");
				} else if (Input.GetAxis("Horizontal") > 0.02f) {
					animation["walking"].speed = 0.5f;
					animation.Play("walking");
				} else if (Input.GetAxis("Vertical") > 0.02f) {
					animation["walking"].speed = 0.5f;
					animation.Play("walking");
					//IDLE
				} else {
					// Fires when both smoothed axes are within ±0.02.
					animation.CrossFade("idle2");
				}
				//POWERBALLING
				if (Input.GetButtonDown("Fire1")) {
					animation.CrossFade("powerball");
				}
				//JUMPING
				if (Input.GetButtonDown("Jump")) {
					animation.CrossFade("jumping");
				}
			}
			//JUMPING
			if (Jumping == true) {
				foreach (AnimationState state in animation) {
					state.speed = 1;
				}
				Running = false;
				Creeping = false;
				animation.Play("jumping");
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
				}
			}
			//POWERBALLING
			if (Powerballing == true) {
				foreach (AnimationState state in animation) {
					state.speed = 1;
				}
				Jumping = false;
				Running = false;
				Creeping = false;
				animation.Play("powerball");
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
				}
			}
			
				
			// Without SprintAbility, which is set by CanSprint, a pushed ZAxis has no pace of its
			// own, and the base branch above plays for it.
			if (SprintAbility == true) {
				
				// Same flow as the base branch at 3 × (|h| + |v|), twice the base rate: horizontal
				// 1 gives 3. The walking chain has no 0.5 slow step.
				if (Running == true) {
					if (Input.GetAxisRaw("Horizontal") > 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
						}
					}
					if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
						}
					}
					if (Input.GetAxisRaw("Vertical") > 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
						}
					}
					if (Input.GetAxisRaw("Vertical") < - 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
						}
					}
					//WALKING
					if (Input.GetAxis("Horizontal") < - 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") < - 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") > 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") > 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") < - 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") < - 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") > 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") > 0.02f) {
						animation.Play("walking");
						//IDLE
					} else {
						animation.CrossFade("idle2");
					}
					//POWERBALLING
					if (Input.GetButtonDown("Fire1")) {
						animation.Play("powerball");
					}
					//JUMPING
					if (Input.GetButtonDown("Jump")) {
						animation.CrossFade("jumping");
					}
				}
				//CREEPING
				if (Creeping == true) {
					if (Input.GetAxisRaw("Horizontal") > 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
						}
					}
					if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
						}
					}
					if (Input.GetAxisRaw("Vertical") > 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
						}
					}
					if (Input.GetAxisRaw("Vertical") < - 0.01f) {
						foreach (AnimationState state in animation) {
							state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
						}
					}
					//WALKING
					if (Input.GetAxis("Horizontal") < - 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") < - 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") > 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") > 0.2f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") < - 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") < - 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Horizontal") > 0.02f) {
						animation.Play("walking");
					} else if (Input.GetAxis("Vertical") > 0.02f) {
						animation.Play("walking");
						//IDLE
					} else {
						animation.CrossFade("idle2");
					}
					//POWERBALLING
					if (Input.GetButtonDown("Fire1")) {
						animation.Play("powerball");
					}
					//JUMPING
					if (Input.GetButtonDown("Jump")) {
						animation.CrossFade("jumping");
					}
				}
			}
		}
		// Mirrors the ground block with climb and climbIdle. The gate does not check
		// SprintAbility, so Running and Creeping always use their own paces while climbing.
		if (ClimbAnimate == true) {
			if (!(Running) && !(Creeping) && !(Jumping) && !(Powerballing)) {
				
				// Speed is 1.5 × (|h| + |v|), as on the ground.
				if (Input.GetAxisRaw("Horizontal") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 1.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 1.5f;
					}
				}
				//WALKING
				if (Input.GetAxis("Horizontal") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") < - 0.02f) {
					// Climbing slows to 0.5 while the smoothed axis eases between 0.02 and 0.2.
					animation["climb"].speed = 0.5f;
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.02f) {
					animation["climb"].speed = 0.5f;
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.02f) {
					animation["climb"].speed = 0.5f;
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.02f) {
					animation["climb"].speed = 0.5f;
					animation.Play("climb");
					//IDLE
				} else {
					// Fires when both smoothed axes are within ±0.02.
					animation.CrossFade("climbIdle");
				}
				//POWERBALLING
				if (Input.GetButtonDown("Fire1")) {
					animation.CrossFade("powerball");
				}
				//JUMPING
				if (Input.GetButtonDown("Jump")) {
					animation.CrossFade("jumping");
				}
			}
			//JUMPING
			if (Jumping == true) {
				foreach (AnimationState state in animation) {
					state.speed = 1;
				}
				Running = false;
				Creeping = false;
				animation.Play("jumping");
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
				}
			}
			//POWERBALLING
			if (Powerballing == true) {
				foreach (AnimationState state in animation) {
					state.speed = 1;
				}
				Jumping = false;
				Running = false;
				Creeping = false;
				animation.Play("powerball");
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
				}
			}
			
			// Climb at three times the axis sum, with no 0.5 slow step.
			if (Running == true) {
				if (Input.GetAxisRaw("Horizontal") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
					}
				}
				if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
					}
				}
				if (Input.GetAxisRaw("Vertical") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
					}
				}
				if (Input.GetAxisRaw("Vertical") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 3 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 3;
					}
				}
				//WALKING
				if (Input.GetAxis("Horizontal") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") < - 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.02f) {
					animation.Play("climb");
					//IDLE
				} else {
					animation.CrossFade("climbIdle");
				}
				//POWERBALLING
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
					}
				//JUMPING
				if (Input.GetButtonDown("Jump")) {
					animation.CrossFade("jumping");
				}
			}
			//CREEPING
			if (Creeping == true) {
				// Climb at half the axis sum. Horizontal and vertical both at 1 give a speed of 1.
				if (Input.GetAxisRaw("Horizontal") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
					}
				}
				if (Input.GetAxisRaw("Horizontal") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") > 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
					}
				}
				if (Input.GetAxisRaw("Vertical") < - 0.01f) {
					foreach (AnimationState state in animation) {
						state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.5f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.5f;
					}
				}
				//WALKING
				if (Input.GetAxis("Horizontal") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.2f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") < - 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") < - 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Horizontal") > 0.02f) {
					animation.Play("climb");
				} else if (Input.GetAxis("Vertical") > 0.02f) {
					animation.Play("climb");
					//IDLE
				} else {
					animation.CrossFade("climbIdle");
				}
				//POWERBALLING
				if (Input.GetButtonDown("Fire1")) {
					animation.Play("powerball");
				}
				//JUMPING
				if (Input.GetButtonDown("Jump")) {
					animation.CrossFade("jumping");
				}
			}
		}
		
	}
	
}
