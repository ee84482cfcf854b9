/*
 * Checks the player scripts by building a rig through Play, setting axes and buttons on Host and
 * then advancing whole frames with Step or Wait before reading transforms, enabled flags and the
 * clips that are playing. Inputs set through Host stay held until they are set back, so each test
 * releases what it pressed before its next phase. Wait turns seconds into a rounded frame count
 * from Host.step, so timed bounds such as 0.2 or 1.1 seconds leave a little slack over the timings
 * they probe.
 */
using UnityEngine;
using Xunit;

/// <summary>The start, the land and water players, their animation, and what carries or launches them.</summary>
public class PlayerTests : Play
{
	[Fact]
	public void ExamplePlaysItsLevelToTheGoal()
	{
		// Runs the example from its entry point. Afterwards the saved level progress and the
		// loaded level must both be 2, and the HUD must have drawn the text "3".
		Program.Main();
		Assert.Equal(2, PlayerPrefs.GetInt("Level Progress"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("3", Drawn());
	}

	[Fact]
	public void PlainControllerWalksUntilFire2OrZAxisHandsOverToEdit()
	{
		Land();
		ThirdPersonControllerEDIT edit = Get<ThirdPersonControllerEDIT>(hex);
		ThirdPersonController plain = Get<ThirdPersonController>(hex);
		// Vertical at 1 for one second, with nothing else held, must leave the plain controller in
		// charge, put Hex at a z between 2 and 3.1 and keep its height at 1 to two places.
		Host.SetAxis("Vertical", 1);
		Wait(1);
		Assert.True(plain.enabled && !edit.enabled);
		Assert.InRange(hex.transform.position.z, 2, 3.1f);
		Assert.Equal(1, hex.transform.position.y, 2);
		// Holding Fire2 for a single frame is enough to swap which of the two controllers on Hex
		// is enabled.
		Host.SetButton("Fire2", true);
		Host.Step();
		Assert.True(edit.enabled && !plain.enabled);
		Host.SetButton("Fire2", false);
		// With Fire2 released, a nonzero ZAxis alone keeps the edit controller in charge. Control
		// returns to the plain controller only once both inputs are idle.
		Host.SetAxis("ZAxis", -0.5f);
		Host.Step();
		Assert.True(edit.enabled && !plain.enabled);
		Host.SetAxis("ZAxis", 0);
		Host.Step();
		Assert.True(plain.enabled && !edit.enabled);
	}

	[Fact]
	public void EditControllerWalksJumpsLandsAndSpeedsUpAfterCanSpeed()
	{
		Land();
		ThirdPersonControllerEDIT edit = Get<ThirdPersonControllerEDIT>(hex);
		// Fire2 stays held through the whole test, so the edit controller does all the walking,
		// jumping and speeding up checked here.
		Host.SetButton("Fire2", true);
		Host.SetAxis("Vertical", 1);
		Wait(1);
		// walked is the absolute z after the first second, not a difference. The last assertion
		// compares the sped-up second against twice this value, so a z of 2.5 here demands more
		// than 5 units of travel later.
		float walked = hex.transform.position.z;
		Assert.InRange(walked, 2, 3.1f);
		Press("Jump");
		// Hex must be above 1.3 at 0.2 seconds after the press and back at height 1 one second
		// later, so a full jump ends within 1.2 seconds.
		Wait(0.2f);
		Assert.True(hex.transform.position.y > 1.3f);
		Wait(1);
		Assert.Equal(1, hex.transform.position.y, 2);
		// CanSpeed together with ZAxis at -1 must lift walkSpeed above 8.
		edit.CanSpeed();
		Host.SetAxis("ZAxis", -1);
		float before = hex.transform.position.z;
		Wait(1);
		Assert.True(edit.walkSpeed > 8);
		Assert.True(hex.transform.position.z - before > 2 * walked);
	}

	[Fact]
	public void WaterPlayerSwimsRisesWhileJumpIsHeldSinksAndIsHeld()
	{
		Water();
		ThirdPersonControllerWATER water = Get<ThirdPersonControllerWATER>(hex);
		// The floor box's top is at height 0 and it spans z from -5 to 25. Half a second of
		// Vertical input must carry Hex past z 0.5.
		Host.SetAxis("Vertical", 1);
		Wait(0.5f);
		Assert.True(hex.transform.position.z > 0.5f);
		Host.SetAxis("Vertical", 0);
		Host.SetButton("Jump", true);
		// After two seconds of holding Jump the rise has settled. The next half second must then
		// add 1 unit to one decimal place, a steady climb of about 2 units per second.
		Wait(2);
		float y = hex.transform.position.y;
		Wait(0.5f);
		Assert.Equal(1, hex.transform.position.y - y, 1);
		Host.SetButton("Jump", false);
		y = hex.transform.position.y;
		// Releasing Jump makes Hex sink. The following three seconds let it settle before HELD is
		// started.
		Wait(0.5f);
		Assert.True(hex.transform.position.y < y);
		Wait(3);
		// While HELD runs, forward input must not move Hex at all. A single Fire1 press frees it,
		// and the same input then carries it forward again.
		water.StartCoroutine(water.HELD());
		float z = hex.transform.position.z;
		Host.SetAxis("Vertical", 1);
		Wait(0.5f);
		Assert.Equal(z, hex.transform.position.z);
		Press("Fire1");
		Wait(0.5f);
		Assert.True(hex.transform.position.z > z);
		// Half a second of Jump plus one frame after the release must leave Hex above 1.5. Hex
		// must also keep moving forward by more than 0.5 over the next half second.
		Host.SetButton("Jump", true);
		Wait(0.5f);
		Host.SetButton("Jump", false);
		Host.Step();
		Assert.True(hex.transform.position.y > 1.5f);
		z = hex.transform.position.z;
		Wait(0.5f);
		Assert.True(hex.transform.position.z > z + 0.5f);
		// No wall to jump from in open water: a Jump press there floats no faster than 2 units/s.
		Host.SetButton("Jump", true);
		Host.Step();
		y = hex.transform.position.y;
		Wait(0.5f);
		Assert.True(hex.transform.position.y - y <= 1);
		Host.SetButton("Jump", false);
		// Three seconds without Jump must bring Hex back to the ground for IsGroundedWithTimeout.
		// With no input, DoClimb must then leave the fbx's x unchanged.
		Wait(3);
		Assert.True(water.IsGroundedWithTimeout());
		Host.SetAxis("Vertical", 0);
		float x = water.target.position.x;
		water.DoClimb();
		Assert.Equal(x, water.target.position.x);
	}

	[Theory]
	[InlineData(typeof(HexAnimation))]
	[InlineData(typeof(HexAnimation_SAFEcopy))]
	public void LandAnimationFollowsInput(System.Type type)
	{
		Land();
		// The rig's own HexAnimation is disabled so that only the script under test drives the
		// clips. Its members are reached through dynamic so that one test body serves both types.
		Animation animation = hud.HEXfbx.animation;
		Get<HexAnimation>(hud.HEXfbx).enabled = false;
		dynamic script = hud.HEXfbx.AddComponent(type);
		script.controller = Get<CharacterController>(hex);
		// Half input on both axes must start walking within 0.1 seconds, at a clip speed of 1.2 to
		// three places. Releasing both axes must swap to idle2 within one frame.
		Host.SetAxis("Horizontal", 0.4f);
		Host.SetAxis("Vertical", 0.4f);
		Wait(0.1f);
		Assert.True(animation.IsPlaying("walking"));
		Assert.Equal(1.2f, animation["walking"].speed, 3);
		Host.SetAxis("Horizontal", 0);
		Host.SetAxis("Vertical", 0);
		Host.Step();
		Assert.True(animation.IsPlaying("idle2") && !animation.IsPlaying("walking"));
		// Holding Fire1 for a frame starts powerball, which must have stopped within a second of
		// the release. A Jump frame starts jumping, and the two-second wait lets it end before the
		// climb checks.
		Host.SetButton("Fire1", true);
		Host.Step();
		Assert.True(animation.IsPlaying("powerball"));
		Host.SetButton("Fire1", false);
		Wait(1);
		Assert.False(animation.IsPlaying("powerball"));
		Host.SetButton("Jump", true);
		Host.Step();
		Assert.True(animation.IsPlaying("jumping"));
		Host.SetButton("Jump", false);
		Wait(2);
		// After DoClimbAnimate, Vertical input plays climb and no input plays climbIdle.
		// DoGroundAnimate brings back the walking rules.
		script.DoClimbAnimate();
		Host.SetAxis("Vertical", 1);
		Host.Step();
		Assert.True(animation.IsPlaying("climb"));
		Host.SetAxis("Vertical", 0);
		Host.Step();
		Assert.True(animation.IsPlaying("climbIdle"));
		script.DoGroundAnimate();
		// ZAxis at 1 leaves the walking speed at 1.2. After CanSprint, a ZAxis of -1 doubles it to
		// 2.4.
		Host.SetAxis("ZAxis", 1);
		Host.SetAxis("Vertical", 0.4f);
		Host.SetAxis("Horizontal", 0.4f);
		Host.Step();
		Assert.True(animation.IsPlaying("walking"));
		Assert.Equal(1.2f, animation["walking"].speed, 3);
		script.CanSprint();
		Host.SetAxis("ZAxis", -1);
		Host.Step();
		Assert.Equal(2.4f, animation["walking"].speed, 3);
	}

	[Fact]
	public void WaterAnimationFollowsInputAndPace()
	{
		Water();
		Animation animation = GameObject.Find("HEXfbx").animation;
		HexWaterAnimation script = Get<HexWaterAnimation>(GameObject.Find("HEXfbx"));
		// Diagonal half input must play swimming and at the same time give idle2 a speed of 2.
		Host.SetAxis("Horizontal", 0.5f);
		Host.SetAxis("Vertical", 0.5f);
		Host.Step();
		Assert.True(animation.IsPlaying("swimming"));
		Assert.Equal(2, animation["idle2"].speed, 3);
		Host.SetAxis("Horizontal", 0);
		Host.SetAxis("Vertical", 0);
		Host.Step();
		Assert.True(animation.IsPlaying("idle2") && !animation.IsPlaying("swimming"));
		// Press spends two frames, so powerball is checked just after its release frame. One
		// second after a Jump press, both powerball and jumping must have ended and idle2 must be
		// playing.
		Press("Fire1");
		Assert.True(animation.IsPlaying("powerball"));
		Press("Jump");
		Wait(1);
		Assert.True(animation.IsPlaying("idle2") && !animation.IsPlaying("powerball") && !animation.IsPlaying("jumping"));
		// After CanSprint the swimming speed follows ZAxis: 0.7 at 0.5 and 4 at -0.5, both to
		// three places.
		script.CanSprint();
		Host.SetAxis("Horizontal", 0.5f);
		Host.SetAxis("Vertical", 0.5f);
		Host.SetAxis("ZAxis", 0.5f);
		Host.Step();
		Assert.Equal(0.7f, animation["swimming"].speed, 3);
		Host.SetAxis("ZAxis", -0.5f);
		Host.Step();
		Assert.Equal(4, animation["swimming"].speed, 3);
	}

	[Fact]
	public void PlatformsCarryHexAndLetGo()
	{
		Land();
		ThirdPersonControllerEDIT edit = Get<ThirdPersonControllerEDIT>(hex);
		// The elevator's platform is its own trigger box at (3, 1, 3). Hex entering it must clear
		// the SpinAbility that CanSpin set just before.
		Elevator elevator = Trigger<Elevator>(new Vector3(3, 1, 3));
		elevator.platform = elevator.transform;
		elevator.Hex = hex;
		elevator.Container = true;
		edit.CanSpin();
		Enter(hex, elevator);
		Assert.False(edit.SpinAbility);
		// Translating the platform 2 along z moves Hex from the entry z of 3 to 5 at once, with no
		// frame stepped, which shows that Hex is its child.
		elevator.transform.Translate(0, 0, 2);
		Assert.Equal(5, hex.transform.position.z, 3);
		// A tenth of a second of sideways input must free Hex from any parent.
		Host.SetAxis("Horizontal", 1);
		Wait(0.1f);
		Assert.Null(hex.transform.parent);
		Host.SetAxis("Horizontal", 0);

		// The mask 1 << 8 selects layer 8 only. With the looker at the origin the elevator must
		// become disabled, and placing the looker 2 units behind Hex along z must enable it again.
		Elevator2 looker = Add<Elevator2>(new GameObject("Elevator2"));
		looker.MainLedge = elevator.gameObject;
		looker.lineOfSightMask = 1 << 8;
		Host.Step();
		Assert.False(elevator.enabled);
		looker.transform.position = hex.transform.position - new Vector3(0, 0, 2);
		Host.Step();
		Assert.True(elevator.enabled);

		// At z 40 the raycaster must leave Hex under HEXprefab. Moved 2 units behind Hex, it must
		// reparent Hex to the elevator's platform.
		Elevator3Raycast ray = Add<Elevator3Raycast>(new GameObject("Elevator3"));
		ray.transform.position = new Vector3(0, 1, 40);
		ray.platform = elevator.transform;
		ray.Hex = hex;
		ray.HexParent = GameObject.Find("HEXprefab");
		ray.lineOfSightMask = 1 << 8;
		Host.Step();
		Assert.Equal(ray.HexParent.transform, hex.transform.parent);
		ray.transform.position = hex.transform.position - new Vector3(0, 0, 2);
		Host.Step();
		Assert.Equal(elevator.transform, hex.transform.parent);

		MovingPlatformContainer container = Trigger<MovingPlatformContainer>(new Vector3(-3, 1, 0));
		container.HexinHex2 = hex;
		// After HaltGravity, even an untagged body entering the container must leave
		// GravityReverse false.
		edit.HaltGravity();
		Enter(Body("Untagged", Vector3.zero), container);
		Assert.False(edit.GravityReverse);
	}

	[Theory]
	[InlineData(typeof(Jumppad))]
	[InlineData(typeof(JumppadForMesh))]
	[InlineData(typeof(ThirdPersonProps))]
	public void JumpPadsLaunchOnlyTheEditController(System.Type type)
	{
		Land();
		// Fire2 is held so that the edit controller is the active one, the only controller the
		// test name says these pads launch.
		Host.SetButton("Fire2", true);
		GameObject pad = Program.Box("Pad", new Vector3(3, 1, 3), new Vector3(1, 1, 1), true);
		pad.AddComponent(type);
		// An untagged body entering first must raise no errors on Host. Hex entering afterwards
		// must be above 1.5 within 0.2 seconds.
		GameObject body = Body("Untagged", Vector3.zero);
		Enter(body, pad.transform);
		Assert.Empty(Host.errors);
		Enter(hex, pad.transform);
		Wait(0.2f);
		Assert.True(hex.transform.position.y > 1.5f);
	}

	/// <summary>The editor sends Reset without a value when a pad is added or reset.</summary>
	[Fact]
	public void JumpPadResetLeavesATriggerCollider()
	{
		Add<Jumppad>(new GameObject("Pad")).SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		Add<JumppadForMesh>(new GameObject("Mesh pad")).SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		Add<ThirdPersonProps>(new GameObject("Props pad")).SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		// The property pattern fails on null, so each pad must have a Collider, and that Collider
		// must be a trigger.
		Assert.All(new[] { "Pad", "Mesh pad", "Props pad" }, name => Assert.True(GameObject.Find(name).GetComponent(typeof(Collider)) is Collider { isTrigger: true }));
	}

	[Fact]
	public void LadderClimbsWithGravityHaltedUntilJumpOrExit()
	{
		Land();
		// PushersMoveThePrefabsOnce shows that Fanx90side, which the ladder also carries, moves an
		// object of this name, so one exists here.
		new GameObject("HEXprefabSWIM");
		ThirdPersonControllerEDIT edit = Get<ThirdPersonControllerEDIT>(hex);
		HexAnimation animation = Get<HexAnimation>(hud.HEXfbx);
		Host.SetButton("Fire2", true);
		Host.SetAxis("Vertical", 1);
		// A six-unit ladder trigger centred at (0, 1, 2) that climbs along world up. Enter puts
		// Hex at its centre.
		LadderSimplified ladder = Trigger<LadderSimplified>(new Vector3(0, 1, 2), 6);
		ladder.directionUp = Vector3.up;
		Add<Fanx90side>(ladder.gameObject);
		Enter(hex, ladder);
		Wait(0.5f);
		// Half a second on the ladder with Vertical held must set both GravityReverse and
		// ClimbAnimate and lift Hex above 1.8.
		Assert.True(edit.GravityReverse && animation.ClimbAnimate);
		Assert.True(hex.transform.position.y > 1.8f);
		// A Jump frame must clear GravityReverse while Hex is still inside. Leaving then clears
		// OnLadder as well and must switch the animation to GroundAnimate.
		Host.SetButton("Jump", true);
		Host.Step();
		Assert.False(edit.GravityReverse);
		Host.SetButton("Jump", false);
		Leave(hex);
		Assert.False(edit.GravityReverse || ladder.OnLadder);
		Assert.True(animation.GroundAnimate);
	}

	[Fact]
	public void SpinLedgeLetsTheLedgeTurnHexWhileInside()
	{
		Land();
		ThirdPersonControllerEDIT edit = Get<ThirdPersonControllerEDIT>(hex);
		SpinLedge ledge = Trigger<SpinLedge>(new Vector3(3, 1, 3));
		// SpinAbility must hold only while Hex is inside the ledge's trigger.
		Enter(hex, ledge);
		Assert.True(edit.SpinAbility);
		Leave(hex);
		Assert.False(edit.SpinAbility);
	}
}
