/*
 * Drives a legacy Animation component each frame from player input and the CharacterController's
 * contact state. Start sets the wrap modes and layers and stops every clip. Update then reads the
 * collision flags to start or stop the falling and ladder coroutines, and turns Fire1 and Jump
 * presses into short-lived Powerballing and Jumping flags. It derives Running and Creeping from
 * ZAxis, then plays either the ground clips or the climb clips at speeds scaled by stick
 * deflection. The public methods only change the shared bool fields, and GroundAnimate and
 * ClimbAnimate decide which clip block Update runs.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class HexAnimation_SAFEcopy : MonoBehaviour
{
	/// <summary>
	/// ClimbAnimate and GroundAnimate gate the two clip-selection blocks in Update, and
	/// DoClimbAnimate and DoGroundAnimate set them as a pair.
	/// </summary>
	public	bool	ClimbAnimate;
	public	bool	GroundAnimate = true;
	public bool Running;
	public bool Creeping;
	public bool Jumping;
	public bool falling;
	public bool Powerballing;
	public bool SprintAbility;
	public bool Landed;
	public bool held;
	public bool Hit;
	/// <summary>
	/// Update reads its collisionFlags every frame, so it has to be assigned before the first
	/// Update.
	/// </summary>
	public CharacterController controller;
	/// <summary>
	/// When true, Update takes the ladder path, which suppresses the falling clip instead of
	/// crossfading to it when the controller touches nothing.
	/// </summary>
	public bool LadderActive;
	
   public void Start()
   {
      animation.wrapMode = WrapMode.Loop;
		// Everything else loops, and the hit and power-ball clips play once and stop.
		animation["gothit"].wrapMode = WrapMode.Once;
		animation["powerball"].wrapMode = WrapMode.Once;
     	// Jumping and powerball sit on higher layers than the looping clips, so they take
     	// precedence while playing, and Play on layer 0 does not stop them.
     	animation["jumping"].layer = 1;
  		animation["powerball"].layer = 2;
    	// Stopped so that nothing plays until Update chooses a clip.
    	animation.Stop();
   }
   
/// <summary>
/// Clearing Jumping and falling keeps the jump block in the climb section of Update from replaying
/// the jumping clip on entering the ladder.
/// </summary>
public void DoClimbAnimate(){
	GroundAnimate = false;
	ClimbAnimate = true;
	Jumping = false;
	falling = false;
}

/// <summary>
/// Returns Update to the ground clip block. Jumping is left as it is, so a jump in progress keeps
/// its clip.
/// </summary>
public void DoGroundAnimate(){
	falling = false;
	ClimbAnimate = false;
	GroundAnimate = true;
	StopCoroutine("DoClimbAnimate");
}

public void DoHeld(){
	held = true;
}

/// <summary>
/// Holds the flag for 0.24 seconds, and while it is true Update forces every clip speed to 1 and
/// keeps playing powerball. If it is started again while one instance is still waiting, the earlier
/// instance clears the flag early.
/// </summary>
public IEnumerator PowerballingTEMP () {
	Powerballing = true;
    yield return new WaitForSeconds (0.24f);
    Powerballing = false;
}

/// <summary>
/// Same pattern as PowerballingTEMP, with a 0.7 second window for the jumping clip.
/// </summary>
public IEnumerator JumpingTEMP () {
	Jumping = true;
    yield return new WaitForSeconds (0.7f);
    Jumping = false;
}

/// <summary>
/// Enables the ground-section Running (×3) and Creeping (×0.5) speed blocks in Update.
/// </summary>
public void CanSprint (){
	SprintAbility = true;
}

/// <summary>
/// Stops the jumping clip on layer 1 so that the layer 0 clip shows again. Update calls this
/// whenever the controller reports contact below alone.
/// </summary>
public void HitGround (){
			animation.Stop("jumping");
			Landed = true;
			Landed = false;
			}

/// <summary>
/// Yielding WaitForSeconds(0) defers the crossfade to a later frame, so Update can cancel it by
/// name if contact comes back first. A named StopCoroutine ends every waiting instance at once.
/// </summary>
public IEnumerator SteppedOff () {
	yield return new WaitForSeconds(0);
   			animation.CrossFade("falling");
   			}


/// <summary>
/// StopCoroutine with a string stops only coroutines started with the same string, which is why
/// Update starts SteppedOff and LadderAnimate by name.
/// </summary>
public void NotSteppedOff () {
			StopCoroutine("SteppedOff");
			StopCoroutine("LadderAnimate");
			falling = false;
}

public void Ladder () {
	LadderActive = true;
}

/// <summary>
/// Clears any falling or jumping clip a frame later, so the ladder path shows neither.
/// </summary>
public IEnumerator LadderAnimate () {
		yield return new WaitForSeconds(0);
		animation.Stop("falling");
		animation.Stop("jumping");
}

public void StopLadderAnimate () {
	StartCoroutine("LadderAnimate");
}

/// <summary>
/// The order matters: contact state, then button presses that set flags, then ZAxis, then clip
/// choice. Each block therefore sees the flags as they were updated this frame.
/// </summary>
public void Update () {
 if (LadderActive == true){
		Landed = false;
		// collisionFlags None means the controller touched nothing in its last Move, so the
		// character is treated as airborne.
		if (controller.collisionFlags == CollisionFlags.None) {
		Landed = false;
			// LadderActive is still true here, so the SteppedOff just started is stopped straight
			// away and never reaches its falling crossfade. LadderAnimate runs in its place.
			StartCoroutine("SteppedOff");
			if (LadderActive) {
				StopCoroutine("SteppedOff");
				NotSteppedOff();
				HitGround();
				StartCoroutine("LadderAnimate");
				}
		}
		
		// Equality with CollidedBelow needs contact below alone. Touching a wall and the ground
		// together also sets Sides, so the value differs and this block is skipped.
		if (controller.collisionFlags == CollisionFlags.CollidedBelow) {
			StopCoroutine("SteppedOff");
			StopCoroutine("LadderAnimate");
			NotSteppedOff();
			HitGround();
			falling = false;
		}
		
 }
 		if (LadderActive != true){
		if (controller.collisionFlags == CollisionFlags.None) {
			// Off the ladder, each airborne frame starts another SteppedOff, so the falling
			// crossfade follows unless contact below returns first.
			StartCoroutine("SteppedOff");
		}
		
		
		if (controller.collisionFlags == CollisionFlags.CollidedBelow) {
			StopCoroutine("SteppedOff");
			StopCoroutine("LadderAnimate");
			HitGround();
		}
 		}
 		
	// StartCoroutine runs the coroutine up to its first yield at once, so Powerballing or Jumping
	// is already true when the blocks below test it. Fire1 wins when both buttons are pressed in
	// one frame, since Jump sits in the else.
	if(Input.GetButtonDown("Fire1"))
		StartCoroutine(PowerballingTEMP());
	
	else if (Input.GetButtonDown("Jump"))
		StartCoroutine(JumpingTEMP());
	// The sign of ZAxis, with a ±0.001 dead zone, sets Running and Creeping. A value of -0.5 gives
	// Running true and Creeping false, 0.5 gives the reverse, and 0 clears both. At exactly -0.001
	// neither Running test holds, so Running keeps last frame's value.
	if (Input.GetAxis ("ZAxis") < -0.001f)
		Running = true;
	if (Input.GetAxis ("ZAxis") > -0.001f)
		Running = false;
	if (Input.GetAxis ("ZAxis") > 0.001f)
		Creeping = true;
	if (Input.GetAxis ("ZAxis") < 0.001f)
		Creeping = false;
  
	if (GroundAnimate) {
	// Before CanSprint, ZAxis has no pace of its own, so this base branch plays for it too.
	if ((SprintAbility == false || (Running == false && Creeping == false)) && Jumping == false && Powerballing == false) {
	
	
	// Each of the four loops applies the same speed to every clip when its raw axis is past ±0.01,
	// so together they fire if any direction is pressed. With H=1 and V=1, every speed becomes
	// (1+1)*1.5 = 3. With no raw input past 0.01, last frame's speeds stay.
	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

	// Smoothed input past ±0.2 on either axis plays walking at the speed just set. Between 0.02
	// and 0.2 the walking speed is overridden to 0.5, so the walk starts slow while GetAxis ramps
	// up even though the raw axis already reads 1. Below 0.02 on both axes it crossfades to idle2.
	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") < -0.02f){
		animation["walking"].speed = 0.5f;
		animation.Play("walking");
		}
	else if (Input.GetAxis ("Vertical") < -0.02f){
		animation["walking"].speed = 0.5f;
		animation.Play("walking");
		}
	else if (Input.GetAxis ("Horizontal") > 0.02f){
		animation["walking"].speed = 0.5f;
		animation.Play("walking");
		}
	else if (Input.GetAxis ("Vertical") > 0.02f){
		animation["walking"].speed = 0.5f;
		animation.Play("walking");
		}
	else
		animation.CrossFade("idle2");
		
		 if(Input.GetButtonDown("Fire1"))
		animation.CrossFade("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	
	}
	 // This block runs outside the base branch. It resets every speed to 1 and clears Running and
	 // Creeping, though the ZAxis tests set them again next frame.
	 if (Jumping == true){
	 	foreach(AnimationState state in animation) {
	state.speed = 1;
}
    	Running = false;
	 	Creeping = false;
 		animation.Play("jumping");
 		
  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
    }     

 if(Powerballing == true){
	 	foreach(AnimationState state in animation) {
	state.speed = 1;
}
	// Clearing Jumping means the jump block, which runs before this one, is skipped from the next
	// frame while powerball holds, unless Jump is pressed again.
	Jumping = false;
 	Running = false;
 	Creeping = false;
 	animation.Play("powerball");

  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
  }
 
 // Only reached after CanSprint. Running uses three times the axis sum: H=0.5 and V=0 gives 1.5,
 // against 0.75 in the base branch. Creeping uses half the sum, giving 0.25. Running and Creeping
 // are never both true, since ZAxis can't be below -0.001 and above 0.001 at once.
 if (SprintAbility == true){
  if (Running == true){
  	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}
    	// Unlike the base branch, the 0.02 to 0.2 lane here keeps the scaled speed rather than
    	// forcing 0.5. The Creeping block below does the same.
    	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") < -0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") < -0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") > 0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") > 0.02f)
		animation.Play("walking");
	else
		animation.CrossFade("idle2");
		
		  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	 }
  
  if (Creeping == true){
  
  	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") < -0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") < -0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Horizontal") > 0.02f)
		animation.Play("walking");
	else if (Input.GetAxis ("Vertical") > 0.02f)
		animation.Play("walking");
	else
		animation.CrossFade("idle2");
		
		 if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	 }
	 }
	}
	
	
	
	
	
	
	// Mirrors the ground section with the climb and climbIdle clips. It has no SprintAbility test,
	// so ZAxis alone selects the ×3 and ×0.5 paces here, while the base branch still forces climb
	// speed to 0.5 in its slow lane.
	if (ClimbAnimate) {
	
	
		if (Running == false && Creeping == false && Jumping == false && Powerballing == false) {
	
	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*1.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*1.5f;
}

	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") < -0.02f){
		animation["climb"].speed = 0.5f;
		animation.Play("climb");
		}
	else if (Input.GetAxis ("Vertical") < -0.02f){
		animation["climb"].speed = 0.5f;
		animation.Play("climb");
		}
	else if (Input.GetAxis ("Horizontal") > 0.02f){
		animation["climb"].speed = 0.5f;
		animation.Play("climb");
		}
	else if (Input.GetAxis ("Vertical") > 0.02f){
		animation["climb"].speed = 0.5f;
		animation.Play("climb");
		}
	else
		animation.CrossFade("climbIdle");
		
		 if(Input.GetButtonDown("Fire1"))
		animation.CrossFade("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	
	}
	 if (Jumping == true){
	 	foreach(AnimationState state in animation) {
	state.speed = 1;
}
    	Running = false;
	 	Creeping = false;
 		animation.Play("jumping");
 		
  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
    }     

 if(Powerballing == true){
	 	foreach(AnimationState state in animation) {
	state.speed = 1;
}
	Jumping = false;
 	Running = false;
 	Creeping = false;
 	animation.Play("powerball");

  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
  }
  
  if (Running == true){
  	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*3+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*3;
}
    	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") < -0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") < -0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") > 0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") > 0.02f)
		animation.Play("climb");
	else
		animation.CrossFade("climbIdle");
		
		  if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	 }
  
  if (Creeping == true){
  
  	foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Horizontal") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") > 0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

foreach(AnimationState state in animation) {
 if (Input.GetAxisRaw ("Vertical") < -0.01f)
	state.speed = Mathf.Abs(Input.GetAxisRaw ("Horizontal"))*0.5f+Mathf.Abs(Input.GetAxisRaw ("Vertical"))*0.5f;
}

	if (Input.GetAxis ("Horizontal") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") < -0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") > 0.2f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") < -0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") < -0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Horizontal") > 0.02f)
		animation.Play("climb");
	else if (Input.GetAxis ("Vertical") > 0.02f)
		animation.Play("climb");
	else
		animation.CrossFade("climbIdle");
		
		 if(Input.GetButtonDown("Fire1"))
		animation.Play("powerball");
		
		if(Input.GetButtonDown("Jump"))
		animation.CrossFade("jumping");
	 }
  }
}
}
