/*
 * Moves a character through a CharacterController with water-style jumping: while Jump is held,
 * GravityReverse makes the character rise at a fixed speed. Each Update that isn't suspended by
 * Held may rescale the speeds from the ZAxis input and reads the jump buttons. It then computes
 * the horizontal motion, works out the vertical speed through ApplyGravity, ApplyWallJump and
 * ApplyJumping, and makes one Move call. The collision flags from that Move decide grounding for
 * the next frame. Other components are told about DidJump, DidLand, DidJumpReachApex and
 * DidWallJump through SendMessage, and they can call SuperJump, Slam, HidePlayer and the speed
 * presets.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Third Person Player/Third Person Controller")]
[RequireComponent(typeof(CharacterController))]
public class ThirdPersonControllerWATER : MonoBehaviour
{
	public Transform target;

	public bool SpeedAbility;

	public bool Held;

	public AudioClip WaterJumpSound;

	public AudioClip WaterLANDsound;

	public AudioClip sound;

	public float soundVolume = 100;

	public bool GravityReverse;

	public float walkSpeed = 3f;

	public float trotSpeed = 4f;

	public float runSpeed = 6f;

	public float inAirControlAcceleration = 3f;

	public float jumpHeight = 0.5f;

	public float extraJumpHeight = 2.5f;

	public float gravity = 20f;

	public float controlledDescentGravity = 2f;

	public float speedSmoothing = 10f;

	public float rotateSpeed = 500f;

	public float trotAfterSeconds = 3f;

	public bool canJump = true;

	public bool canControlDescent = true;

	public bool canWallJump = true;

	private float jumpRepeatTime = 0.05f;

	private float wallJumpTimeout = 0.15f;

	private float jumpTimeout = 0.15f;

	private float groundedTimeout = 0.25f;

	/// <summary>
	/// Seconds since isMoving last changed. It is reset in UpdateSmoothedMovementDirection and read
	/// through GetLockCameraTimer.
	/// </summary>
	private float lockCameraTimer;

	private Vector3 moveDirection = Vector3.zero;

	private float verticalSpeed;

	private float moveSpeed;

	/// <summary>
	/// Result of the last Move call, read by IsGrounded. SuperJump and Slam set it to None so that
	/// the next ApplyGravity treats the character as airborne.
	/// </summary>
	private CollisionFlags collisionFlags;

	private bool jumping;

	private bool jumpingReachedApex;

	private bool movingBack;

	private bool isMoving;

	private float walkTimeStart;

	/// <summary>
	/// Starts far in the past so that no press counts as buffered at startup. For example, -10 lies
	/// outside both the 0.15 s jump window and the wall window around -1.
	/// </summary>
	private float lastJumpButtonTime = -10f;

	private float lastJumpTime = -1f;

	private Vector3 wallJumpContactNormal;

	private float wallJumpContactNormalHeight;

	private float lastJumpStartHeight;

	private float touchWallJumpTime = -1f;

	private Vector3 inAirVelocity = Vector3.zero;

	private float lastGroundedTime;

	private float lean;

	private bool slammed;

	private bool isControllable = true;

	public virtual void Awake()
	{
		moveDirection = transform.TransformDirection(Vector3.forward);
	}

	public virtual void CanSpeed()
	{
		SpeedAbility = true;
	}

	/// <summary>
	/// While SpeedAbility is on, Update clamps these speeds back to at least 3 every frame, so the
	/// 0.5 values only last while it is off.
	/// </summary>
	public virtual void SlopeSpeed()
	{
		walkSpeed = 0.5f;
		trotSpeed = 0.5f;
		runSpeed = 0.5f;
		inAirControlAcceleration = 0.5f;
	}

	/// <summary>
	/// Runs as a coroutine. Held suspends the whole body of Update for 1.6 s, unless Fire1 or Jump
	/// is released first.
	/// </summary>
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

	public virtual void DoClimb()
	{
		// Each climb branch moves target directly at one unit per second and zeroes speeds and
		// gravity. With no climb input, target stays put and fixed values replace the Inspector
		// settings.
		if (Input.GetAxis("Vertical") > 0.2f)
		{
			// Translate moves target in its own local space, outside the CharacterController, so
			// no collision is applied to the climb.
			target.Translate(0, 1 * Time.deltaTime, 0);
			walkSpeed = 0;
			trotSpeed = 0;
			runSpeed = 0;
			gravity = 0;
			controlledDescentGravity = 0;
			inAirControlAcceleration = 0;
		}
		else if (Input.GetAxis("Horizontal") > 0.2f)
		{
			target.Translate(1 * Time.deltaTime, 0, 0);
			walkSpeed = 0;
			trotSpeed = 0;
			runSpeed = 0;
			gravity = 0;
			controlledDescentGravity = 0;
			inAirControlAcceleration = 0;
		}
		else if (Input.GetAxis("Horizontal") < -0.2f)
		{
			target.Translate(-1 * Time.deltaTime, 0, 0);
			walkSpeed = 0;
			trotSpeed = 0;
			runSpeed = 0;
			gravity = 0;
			controlledDescentGravity = 0;
			inAirControlAcceleration = 0;
		}
		else
		{
			target.Translate(0, 0, 0);
			walkSpeed = 8;
			trotSpeed = 8;
			runSpeed = 10;
			gravity = 65;
			controlledDescentGravity = 65;
			inAirControlAcceleration = 3;
			// Restores movement values, then runs the normal direction and speed smoothing with
			// them.
			UpdateSmoothedMovementDirection();
		}
	}

	public virtual void JumpSpeed()
	{
		walkSpeed = 3f;
		trotSpeed = 4f;
		runSpeed = 6f;
		inAirControlAcceleration = 3f;
	}

	public virtual void HidePlayer()
	{
		((Renderer)GameObject.Find("rootJoint").GetComponent(typeof(SkinnedMeshRenderer))).enabled = false;
		// While isControllable is false, Update clears the input axes and ApplyGravity leaves
		// verticalSpeed unchanged.
		isControllable = false;
	}

	public virtual void ShowPlayer()
	{
		((Renderer)GameObject.Find("rootJoint").GetComponent(typeof(SkinnedMeshRenderer))).enabled = true;
		isControllable = true;
	}

	public virtual void UpdateSmoothedMovementDirection()
	{
		Transform cameraTransform = Camera.main.transform;
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		// This is the flattened camera forward turned 90 degrees. For example, a forward of
		// (0,0,1) gives a right of (1,0,0).
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		float v = Input.GetAxisRaw("Vertical");
		float h = Input.GetAxisRaw("Horizontal");
		if (v < -0.2f)
		{
			movingBack = true;
		}
		else
		{
			movingBack = false;
		}
		bool wasMoving = isMoving;
		isMoving = System.Math.Abs(h) > 0.1f || System.Math.Abs(v) > 0.1f;
		Vector3 targetDirection = h * right + v * forward;
		lockCameraTimer += Time.deltaTime;
		if (isMoving != wasMoving)
		{
			lockCameraTimer = 0.0f;
		}
		if (targetDirection != Vector3.zero)
		{
			// Below 90% of walkSpeed the direction snaps to the input. Above it, the direction
			// turns at rotateSpeed degrees per second, which is 500 × 0.01745 / 60 ≈ 0.145 rad, or
			// about 8.3°, per frame at 60 fps.
			if (moveSpeed < walkSpeed * 0.9f)
			{
				moveDirection = targetDirection.normalized;
			}
			else
			{
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection,
					rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
				moveDirection = moveDirection.normalized;
			}
		}
		float curSmooth = speedSmoothing * Time.deltaTime;
		// Diagonal input has a magnitude of about 1.41, so it is capped to 1 and is not faster
		// than a straight move.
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
		// At 60 fps, t = 10/60 ≈ 0.17, so each frame closes about a sixth of the gap. Mathf.Lerp
		// clamps t to 1, so a long frame jumps straight to the target speed.
		moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
		if (moveSpeed < walkSpeed * 0.3f)
		{
			walkTimeStart = Time.time;
		}
	}

	public virtual void ApplyWallJump()
	{
		// While touching only a wall, this tracks the current time, and a jump press within
		// wallJumpTimeout (0.15 s) of the last such contact counts.
		if (collisionFlags == CollisionFlags.Sides)
		{
			touchWallJumpTime = Time.time;
		}
		// A press counts only within ±wallJumpTimeout of the last wall touch. Because DidJump
		// resets both times, one press can't fire twice.
		bool mayJump = lastJumpButtonTime > touchWallJumpTime - wallJumpTimeout
			&& lastJumpButtonTime < touchWallJumpTime + wallJumpTimeout;
		if (!mayJump)
		{
			return;
		}
		if (lastJumpTime + jumpRepeatTime > Time.time)
		{
			return;
		}
		// A near-vertical wall (normal y below 0.2) pushes the character away at 1.5 times its
		// speed, kept between trot and run. For example, a speed of 3 gives 4.5, which stays
		// within 4 to 6. A steeper surface gives a straight-up jump.
		if (System.Math.Abs(wallJumpContactNormal.y) < 0.2f)
		{
			wallJumpContactNormal.y = 0;
			moveDirection = wallJumpContactNormal.normalized;
			moveSpeed = Mathf.Clamp(moveSpeed * 1.5f, trotSpeed, runSpeed);
		}
		else
		{
			moveSpeed = 0;
		}
		verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
		DidJump();
		SendMessage("DidWallJump", null, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void ApplyJumping()
	{
		// Blocks a new jump for jumpRepeatTime (0.05 s) after the last one.
		if (lastJumpTime + jumpRepeatTime > Time.time)
		{
			return;
		}
		// The press is buffered, so landing within jumpTimeout (0.15 s) after pressing still
		// jumps.
		if (IsGrounded() && canJump && Time.time < lastJumpButtonTime + jumpTimeout)
		{
			verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
			// SendMessage also reaches this component's own DidJump, which marks the jump and
			// clears the press time.
			SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void ApplyGravity()
	{
		bool jumpButton;
		bool controlledDescent = false;
		bool extraPowerJump = false;
		if (isControllable)
		{
			jumpButton = Input.GetButton("Jump");
			controlledDescent = canControlDescent
				&& !(verticalSpeed > 0)
				&& jumpButton && jumping;
			if (jumping && !jumpingReachedApex && !(verticalSpeed > 0))
			{
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}
			// While rising with Jump held, gravity is skipped until the character is
			// extraJumpHeight above its start. For example, from y = 0 it keeps its speed until y
			// = 2.5.
			extraPowerJump = IsJumping()
				&& verticalSpeed > 0
				&& jumpButton
				&& transform.position.y < lastJumpStartHeight + extraJumpHeight;
			if (controlledDescent)
			{
				verticalSpeed -= controlledDescentGravity * Time.deltaTime;
			}
			else if (extraPowerJump)
			{
				return;
			}
			else if (IsGrounded())
			{
				verticalSpeed = 0;
			}
			else
			{
				verticalSpeed -= gravity * Time.deltaTime;
			}

		}

		// This runs after the normal branch and overrides it. While airborne, verticalSpeed
		// becomes a flat 2, so the character floats up at 2 units per second for as long as Update
		// keeps GravityReverse set.
		if (GravityReverse && isControllable)
		{
			if (jumping && !jumpingReachedApex && !(verticalSpeed > 0))
			{
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}

			if (controlledDescent)
			{
				verticalSpeed = 0;
			}
			else if (extraPowerJump)
			{
				return;
			}
			else if (IsGrounded())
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
		// Uses v = √(2hg). For example, a height of 0.5 with gravity 20 gives √20 ≈ 4.47.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}

	public virtual void DidJump()
	{
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		touchWallJumpTime = -1;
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

			// Falling speed is capped at 5 units per second before any other vertical step.
			if (verticalSpeed < -5)
			{
				verticalSpeed = -5;
			}

			// A negative ZAxis grows the speeds by |z| × 0.5 per frame; otherwise they are reset
			// to 8/8/10. A positive ZAxis then subtracts |z| × 20. For example, z = 0.1 gives 8 −
			// 2 = 6, and z = 1 gives −12, which is clamped to 3.
			if (SpeedAbility == true)
			{

				if (Input.GetAxis("ZAxis") < -0.001f)
				{
					MoveBack = true;
				}
				// An axis at exactly 0 sets neither MoveBack nor MoveForward.
				if (Input.GetAxis("ZAxis") > -0.001f)
				{
					MoveBack = false;
				}
				if (Input.GetAxis("ZAxis") > 0.001f)
				{
					MoveForward = true;
				}
				if (Input.GetAxis("ZAxis") < 0.001f)
				{
					MoveForward = false;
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
				if (walkSpeed > 19)
				{
					walkSpeed = 19;
				}
				if (trotSpeed > 19)
				{
					trotSpeed = 19;
				}
				if (runSpeed > 19)
				{
					runSpeed = 19;
				}
				if (jumpHeight > 4)
				{
					jumpHeight = 4;
				}
				if (walkSpeed < 3)
				{
					walkSpeed = 3;
				}
				if (trotSpeed < 3)
				{
					trotSpeed = 3;
				}
				if (runSpeed < 3)
				{
					runSpeed = 3;
				}

			}

			target.Translate(0, 0.0001f * Time.deltaTime, 0);
			if (!isControllable)
			{
				// Zeroes input for the rest of this frame, so every later read in this Update sees
				// no input.
				Input.ResetInputAxes();
			}

			if (Input.GetButtonDown("Jump"))
			{
				if (WaterJumpSound)
				{
					AudioSource.PlayClipAtPoint(WaterJumpSound, transform.position, soundVolume);
				}
				lastJumpButtonTime = Time.time;
				// Pressing Jump starts the float and releasing it ends the float.
				GravityReverse = true;
			}
			if (Input.GetButtonUp("Jump"))
			{
				if (WaterJumpSound)
				{
					AudioSource.PlayClipAtPoint(WaterJumpSound, transform.position, soundVolume);
				}
				lastJumpButtonTime = Time.time;
				GravityReverse = false;
			}

			UpdateSmoothedMovementDirection();

			ApplyGravity();
			if (canWallJump)
			{
				ApplyWallJump();
			}
			ApplyJumping();

			Vector3 movement = moveDirection * moveSpeed + new Vector3(0, verticalSpeed, 0) + inAirVelocity;
			movement *= Time.deltaTime;

			CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			// Cleared before Move, so OnControllerColliderHit during this Move leaves only this
			// frame's contact.
			wallJumpContactNormal = Vector3.zero;
			collisionFlags = controller.Move(movement);

			if (IsGrounded())
			{
				// The first landing after a Slam restores the capsule height to 2 and lifts the
				// transform by 0.75 to make up for the shrunk capsule.
				if (slammed)
				{
					slammed = false;
					controller.height = 2;
					Vector3 position = transform.position;
					position.y += 0.75f;
					transform.position = position;
				}
				transform.rotation = Quaternion.LookRotation(moveDirection);
			}
			else if (!slammed)
			{
				Vector3 xzMove = movement;
				xzMove.y = 0;
				// Airborne facing follows only horizontal motion larger than about 0.032 units
				// (√0.001) per frame.
				if (xzMove.sqrMagnitude > 0.001f)
				{
					transform.rotation = Quaternion.LookRotation(xzMove);
				}
			}
			if (IsGrounded())
			{
				lastGroundedTime = Time.time;
				inAirVelocity = Vector3.zero;
				if (jumping)
				{
					jumping = false;
					SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
					if (WaterLANDsound)
					{
						AudioSource.PlayClipAtPoint(WaterLANDsound, transform.position, soundVolume);
					}
				}
			}
		}
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Keeps only contacts made while moving sideways or down, not while rising.
		if (hit.moveDirection.y <= 0.01f)
		{
			wallJumpContactNormal = hit.normal;
		}
	}

	public virtual float GetSpeed()
	{
		return moveSpeed;
	}

	public virtual bool IsJumping()
	{
		return jumping && !slammed;
	}

	public virtual bool IsGrounded()
	{
		return (collisionFlags & CollisionFlags.Below) != 0;
	}

	public virtual void SuperJump(float height)
	{
		// Clearing the flags stops the next ApplyGravity from zeroing the new upward speed.
		verticalSpeed = CalculateJumpVerticalSpeed(height);
		collisionFlags = CollisionFlags.None;
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void SuperJump(float height, Vector3 jumpVelocity)
	{
		verticalSpeed = CalculateJumpVerticalSpeed(height);
		inAirVelocity = jumpVelocity;

		collisionFlags = CollisionFlags.None;
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Slam(Vector3 direction)
	{
		verticalSpeed = CalculateJumpVerticalSpeed(1);
		inAirVelocity = direction * 6;
		direction.y = 0.6f;
		Quaternion.LookRotation(-direction);
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		// The shorter capsule and the slammed flag stay set until the landing branch in Update
		// restores them. Meanwhile slammed stops IsJumping and the airborne facing updates.
		controller.height = 0.5f;
		slammed = true;
		collisionFlags = CollisionFlags.None;
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}

	public virtual Vector3 GetDirection()
	{
		return moveDirection;
	}

	public virtual bool IsMovingBackwards()
	{
		return movingBack;
	}

	public virtual float GetLockCameraTimer()
	{
		return lockCameraTimer;
	}

	public virtual bool IsMoving()
	{
		// Uses raw input with a 0.5 threshold on the summed axes, unlike the 0.1 per-axis test
		// that sets isMoving.
		return 0.5f < System.Math.Abs(Input.GetAxisRaw("Vertical"))
			+ System.Math.Abs(Input.GetAxisRaw("Horizontal"));
	}

	public virtual bool HasJumpReachedApex()
	{
		return jumpingReachedApex;
	}

	public virtual bool IsGroundedWithTimeout()
	{
		// Stays true for groundedTimeout (0.25 s) after the last grounded frame.
		return lastGroundedTime + groundedTimeout > Time.time;
	}

	public virtual bool IsControlledDescent()
	{
		return canControlDescent
			&& !(verticalSpeed > 0)
			&& Input.GetButton("Jump") && jumping;
	}

	public virtual void Reset()
	{
		// Unity calls Reset when the component is added or reset in the Inspector.
		gameObject.tag = "Player";
	}
}
