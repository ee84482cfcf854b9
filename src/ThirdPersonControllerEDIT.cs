/*
 * Runs the player's land movement from Update. While Held, Update does nothing else; otherwise it
 * retunes speeds when SpeedAbility is set, buffers a Jump press, then calls
 * UpdateSmoothedMovementDirection, ApplyGravity and ApplyJumping before a single Move and the
 * facing update. Jump state passes through SendMessage: ApplyJumping and SuperJump send DidJump,
 * which this same script receives to mark the jump's start and consume the buffered press, and
 * Update sends DidLand on touching down. IsGrounded reads the flags stored by the last Move, so
 * every check made before Move in a frame sees the previous frame's contact.
 */
using System;
using UnityEngine;

/// <summary>
/// The land twin of ThirdPersonControllerWATER. Each frame this turns camera-relative input into a
/// horizontal direction and speed, and jump and gravity state into verticalSpeed. It then applies
/// both through one CharacterController.Move call.
/// </summary>
[Serializable]
[AddComponentMenu("Third Person Player/Third Person Controller")]
[RequireComponent(typeof(CharacterController))]
public class ThirdPersonControllerEDIT : MonoBehaviour
{
	/// <summary>
	/// When set, Update lets the ZAxis retune walkSpeed, trotSpeed, runSpeed and jumpHeight every
	/// frame.
	/// </summary>
	public bool SpeedAbility;

	/// <summary>
	/// While true, Update skips all movement; releasing Fire1 or Jump, notHELD, or the end of
	/// HELD's 1.6 seconds clears it.
	/// </summary>
	public bool Held;

	/// <summary>
	/// Set while the player rides a spinning ledge, which then turns the player instead of its
	/// movement.
	/// </summary>
	public bool SpinAbility;

	/// <summary>
	/// Set while an enemy is engaging the player.
	/// </summary>
	public bool EnemyActive;

	/// <summary>
	/// Set by HaltGravity and cleared by ResumeGravity; ApplyGravity then overrides verticalSpeed.
	/// </summary>
	public bool GravityReverse;

	public float walkSpeed = 3f;

	public float trotSpeed = 4f;

	public float runSpeed = 6f;

	public float jumpHeight = 0.5f;

	public float extraJumpHeight = 2.5f;

	public float gravity = 20f;

	public float controlledDescentGravity = 2f;

	public float speedSmoothing = 10f;

	public float rotateSpeed = 500f;

	public float trotAfterSeconds = 3f;

	public bool canJump = true;

	public bool canControlDescent = true;

	/// <summary>
	/// Seconds after a jump during which ApplyJumping will not start another.
	/// </summary>
	private float jumpRepeatTime = 0.05f;

	/// <summary>
	/// How long a Jump press stays buffered: a press at t = 1.00 still jumps if the player is
	/// grounded by t = 1.15.
	/// </summary>
	private float jumpTimeout = 0.15f;

	private Vector3 moveDirection = Vector3.zero;

	private float verticalSpeed;

	private float moveSpeed;

	private CollisionFlags collisionFlags;

	private bool jumping;

	private bool jumpingReachedApex;

	/// <summary>
	/// When the current walk began; after trotAfterSeconds of walking, trotSpeed replaces
	/// walkSpeed.
	/// </summary>
	private float walkTimeStart;

	/// <summary>
	/// Starts far in the past, so no press counts as buffered before the first real one.
	/// </summary>
	private float lastJumpButtonTime = -10f;

	private float lastJumpTime = -1f;

	private float lastJumpStartHeight;

	public virtual void Awake()
	{
		moveDirection = transform.TransformDirection(Vector3.forward);
	}

	public virtual void CanSpeed()
	{
		SpeedAbility = true;
	}

	public virtual void CanSpin()
	{
		SpinAbility = true;
	}

	public virtual void CantSpin()
	{
		SpinAbility = false;
	}

	public virtual void EnemyIsActive()
	{
		EnemyActive = true;
	}

	public virtual void EnemyNotActive()
	{
		EnemyActive = false;
	}

	public virtual System.Collections.IEnumerator HELD()
	{
		Held = true;
		yield return new WaitForSeconds(1.6f);
		Held = false;
	}

	public virtual void notHELD()
	{
		Held = false;
	}

	public virtual void UpdateSmoothedMovementDirection()
	{
		Transform cameraTransform = Camera.main.transform;
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		// Perpendicular to forward in the ground plane: forward (0,0,1) gives right (1,0,0).
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		float v = Input.GetAxisRaw("Vertical");
		float h = Input.GetAxisRaw("Horizontal");
		Vector3 targetDirection = h * right + v * forward;
		if (targetDirection != Vector3.zero)
		{
			// Below 90% of walkSpeed, the direction snaps to the input. Above it, the direction
			// turns at most rotateSpeed degrees per second, which is 500 × 0.02 s = 10 degrees per
			// frame.
			if (moveSpeed < walkSpeed * 0.9f)
			{
				moveDirection = targetDirection.normalized;
			}
			else
			{
				// The magnitude limit of 1000 leaves the length free; the line below restores unit
				// length.
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection,
					rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
				moveDirection = moveDirection.normalized;
			}
		}
		float curSmooth = speedSmoothing * Time.deltaTime;
		// Input length is capped at 1, so a diagonal (1,1) of length 1.41 is no faster than
		// straight input.
		float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
		if (Input.GetButton("Fire3"))
		{
			targetSpeed *= runSpeed;
		}
		else if (Time.time - trotAfterSeconds > walkTimeStart)
		{
			targetSpeed *= trotSpeed;
		}
		else
		{
			targetSpeed *= walkSpeed;
		}
		// With speedSmoothing 10 and a 0.02 s frame, t is 0.2, so speed closes 20% of the gap each
		// frame: from 0 toward 3 it goes 0.6, then 1.08.
		moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
		if (moveSpeed < walkSpeed * 0.3f)
		{
			// Kept at the current time while speed is under 30% of walkSpeed (0.9 at 3), so the
			// trot timer counts only from when the player really moves.
			walkTimeStart = Time.time;
		}
	}

	public virtual void ApplyJumping()
	{
		if (lastJumpTime + jumpRepeatTime > Time.time)
		{
			return;
		}
		// A jump needs contact from the last Move, canJump, and a press within jumpTimeout.
		if (IsGrounded() && canJump && Time.time < lastJumpButtonTime + jumpTimeout)
		{
			// With jumpHeight 0.5 and gravity 20 this is √20 ≈ 4.47 units per second.
			verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
			// DidJump reaches this script too, and clears the buffered press, so the same press
			// cannot fire twice.
			SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void ApplyGravity()
	{
		bool jumpButton = Input.GetButton("Jump");
		// Holding Jump while falling from a jump swaps gravity 20 for controlledDescentGravity 2.
		bool controlledDescent = canControlDescent
			&& !(verticalSpeed > 0)
			&& jumpButton && jumping;
		if (jumping && !jumpingReachedApex && !(verticalSpeed > 0))
		{
			jumpingReachedApex = true;
			SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
		}
		// Holding Jump while rising skips gravity until extraJumpHeight above the start height.
		bool extraPowerJump = jumping
			&& verticalSpeed > 0
			&& jumpButton
			&& transform.position.y < lastJumpStartHeight + extraJumpHeight;
		if (controlledDescent)
		{
			verticalSpeed -= controlledDescentGravity * Time.deltaTime;
		}
		else if (extraPowerJump)
		{
			// Leaves verticalSpeed unchanged and also skips the GravityReverse override below.
			return;
		}
		else if (IsGrounded())
		{
			verticalSpeed = 0;
		}
		else
		{
			// At 0.02 s frames this removes 0.4 per frame; Update later caps the fall at −5.
			verticalSpeed -= gravity * Time.deltaTime;
		}
		// While gravity is halted the player floats up at a constant 2 units per second when off
		// the ground, and stands when on it.
		if (GravityReverse)
		{
			if (controlledDescent || IsGrounded())
			{
				verticalSpeed = 0;
			}
			else
			{
				verticalSpeed = 2;
			}
		}
	}

	public virtual void HaltGravity()
	{
		GravityReverse = true;
	}

	public virtual void ResumeGravity()
	{
		GravityReverse = false;
	}

	public virtual float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		// From v² = 2gh: the upward speed at which gravity stops the rise after exactly
		// targetJumpHeight.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}

	public virtual void DidJump()
	{
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		// Reference height for the extra power jump in ApplyGravity.
		lastJumpStartHeight = transform.position.y;
		lastJumpButtonTime = -10;
	}

	public virtual void Update()
	{
		if (Held == true)
		{
			if (Input.GetButtonUp("Fire1"))
			{
				Held = false;
			}
			if (Input.GetButtonUp("Jump"))
			{
				Held = false;
			}
		}
		if (!Held)
		{
			bool MoveBack = false;
			bool MoveForward = false;

			// Caps the fall speed carried over from the last frame, e.g. −5.3 becomes −5.
			if (verticalSpeed < -5)
			{
				verticalSpeed = -5;
			}

			// With ZAxis held at −1, each frame adds 0.5 to the speeds and to jumpHeight, so
			// walkSpeed goes from 8 to the 19 cap in 22 frames and jumpHeight reaches 4 in 6
			// frames. Without back input, the values reset to 8, 8, 10 and 1. Forward input of 1
			// resets them and then subtracts 20, giving −12, which the clamp raises to 3.
			if (SpeedAbility == true)
			{
				if (Input.GetAxis("ZAxis") < -0.001f)
				{
					MoveBack = true;
				}
				if (Input.GetAxis("ZAxis") > 0.001f)
				{
					MoveForward = true;
				}
				if (MoveBack == true)
				{
					walkSpeed += Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 0.5f;
					trotSpeed += Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 0.5f;
					runSpeed += Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 0.5f;
					jumpHeight += Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 0.5f;
				}
				if (!MoveBack)
				{
					walkSpeed = 8;
					trotSpeed = 8;
					runSpeed = 10;
					jumpHeight = 1;
				}
				if (MoveForward == true)
				{
					walkSpeed -= Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 20;
					trotSpeed -= Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 20;
					runSpeed -= Mathf.Abs(Input.GetAxisRaw("ZAxis")) * 20;
					jumpHeight = 1;
				}
				walkSpeed = Mathf.Clamp(walkSpeed, 3, 19);
				trotSpeed = Mathf.Clamp(trotSpeed, 3, 19);
				runSpeed = Mathf.Clamp(runSpeed, 3, 19);
				jumpHeight = Mathf.Min(jumpHeight, 4);
			}

			// On land Jump is a jump: the press is buffered for ApplyJumping.
			if (Input.GetButtonDown("Jump"))
			{
				lastJumpButtonTime = Time.time;
			}

			UpdateSmoothedMovementDirection();

			// Gravity runs before the jump step, so a new jump's verticalSpeed is not reduced in
			// the frame it starts.
			ApplyGravity();
			ApplyJumping();

			Vector3 movement = moveDirection * moveSpeed + new Vector3(0, verticalSpeed, 0);
			movement *= Time.deltaTime;

			CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			// The returned flags replace the stored ones, so the facing and landing checks below
			// see this move's contact.
			collisionFlags = controller.Move(movement);

			// On a spinning ledge the ledge turns the player, so its facing is left alone.
			if (!SpinAbility)
			{
				if (IsGrounded())
				{
					transform.rotation = Quaternion.LookRotation(moveDirection);
				}
				else
				{
					Vector3 xzMove = movement;
					xzMove.y = 0;
					// In the air the facing follows only a horizontal step longer than about 0.032
					// units this frame.
					if (xzMove.sqrMagnitude > 0.001f)
					{
						transform.rotation = Quaternion.LookRotation(xzMove);
					}
				}
			}
			if (IsGrounded() && jumping)
			{
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual bool IsGrounded()
	{
		// True only if the last Move, or a reset by SuperJump, reported contact below.
		return (collisionFlags & CollisionFlags.Below) != 0;
	}

	public virtual void SuperJump(float height)
	{
		verticalSpeed = CalculateJumpVerticalSpeed(height);
		// Clearing contact keeps the next ApplyGravity from treating the player as grounded and
		// zeroing the new speed.
		collisionFlags = CollisionFlags.None;
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}
}
