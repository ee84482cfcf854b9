/*
 * Drives the enemy and creature scripts frame by frame: each test builds a land or water scene,
 * places an enemy or creature a few units along z, then steps the host or waits and checks
 * movement, animations, hold state, removal and the HUD's health. A hit shows in health only on
 * the frame after it lands, so several tests step once more before reading it.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemies, the frog, the fish and the power ball.</summary>
public class EnemyTests : Play
{
	/// <summary>An enemy of type T at z facing -z (toward Hex at the origin), with its sound and clips.</summary>
	static T Enemy<T>(float z) where T : Component
	{
		T enemy = Trigger<T>(new Vector3(0, 1, z), 0.5f);
		enemy.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		Add<AudioSource>(enemy.gameObject);
		Program.Clips(enemy.gameObject, "idle", "pre attack", "walk", "grab");
		// T is known only as a Component, so the two sight masks, layers 8 and 9, are set through
		// dynamic; a type without these fields fails at run time with a binder exception.
		dynamic script = enemy;
		script.lineOfSightMask = 1 << 8;
		script.lineOfSightMask2 = 1 << 9;
		return enemy;
	}

	/// <summary>A land fire enemy at z that hurts through the HUD and plays on HEXfbx.</summary>
	FireAttack Fire(float z)
	{
		FireAttack fire = Enemy<FireAttack>(z);
		fire.MainCamera2 = hud.gameObject;
		fire.HEXfbx = hud.HEXfbx;
		fire.FirePrefab = fire.transform;
		return fire;
	}

	/// <summary>Steps until the enemy is gone; the frame of the hit is the last one stepped.</summary>
	static void UntilGone(Component enemy)
	{
		// The loop condition uses the object's bool conversion, so it stops on the frame the enemy
		// is destroyed, or after 200 frames if it never is.
		for (int i = 0; i < 200 && enemy; i++)
		{
			Host.Step();
		}
	}

	[Fact]
	public void FireEnemySpotsHexMovesInHurtsAndIsRemoved()
	{
		Land();
		FireAttack fire = Fire(5);
		Host.Step(2);
		Assert.True(fire.transform.position.z < 5);
		Assert.True(fire.animation.IsPlaying("pre attack") && Get<AudioSource>(fire.gameObject).enabled);
		UntilGone(fire);
		Assert.True(hud.HEXfbx.animation.IsPlaying("gothit"));
		Assert.True(Get<ThirdPersonControllerEDIT>(hex).EnemyActive);
		// One more frame applies the hit: 100 - 8 = 92, the same fire cost as 62 to 54 in the HUD
		// health rules.
		Host.Step();
		Assert.Equal(92, hud.curHealth);
	}

	[Fact]
	public void HatkickEnemyHoldsHexOncePerContactUnlessFire1IsHeld()
	{
		Land();
		Host.SetButton("Fire2", true);
		FireAttack hatkick = Fire(0.8f);
		hatkick.Hatkick = true;
		hatkick.translation = 0;
		Wait(0.6f);
		Assert.True(Get<ThirdPersonControllerEDIT>(hex).Held);
		Assert.True(hud.HEXfbx.animation.IsPlaying("held") && hatkick.animation.IsPlaying("grab"));
		Press("Fire1");
		Wait(1);
		Assert.False(Get<ThirdPersonControllerEDIT>(hex).Held);
		// Leaving ends the first contact; entering again with Fire1 held still plays grab but
		// neither holds Hex nor costs any health.
		Leave(hex);
		Host.SetButton("Fire1", true);
		hex.transform.position = new Vector3(0, 1, 0);
		Wait(0.6f);
		Assert.True(hatkick.animation.IsPlaying("grab"));
		Assert.False(Get<ThirdPersonControllerEDIT>(hex).Held);
		Assert.Equal(100, hud.curHealth);
	}

	[Fact]
	public void PowerBallCarriesTheFireEnemyOffAndRemovesItAfterASecond()
	{
		Land();
		FireAttack fire = Fire(5);
		fire.transform.rotation = Quaternion.identity;
		fire.FirePrefab = new GameObject("FirePrefab").transform;
		Get<ThirdPersonControllerEDIT>(hex).EnemyIsActive();
		GameObject ball = Body("Icosphere", new Vector3(3, 1, 3));
		Enter(ball, fire);
		Assert.False(Get<ThirdPersonControllerEDIT>(hex).EnemyActive);
		Assert.Equal(ball.transform, fire.FirePrefab.parent);
		// The enemy is destroyed somewhere between 0.9 and 1.1 seconds after the ball's entry.
		Wait(0.9f);
		Assert.True(fire);
		Wait(0.2f);
		Assert.False(fire);
	}

	[Fact]
	public void FireEnemyEditAdvancesItselfHurtsAndFallsToTheBall()
	{
		Land();
		FireAttackEDIT fire = Enemy<FireAttackEDIT>(5);
		fire.MainCamera2 = hud.gameObject;
		fire.HEXfbx = hud.HEXfbx;
		Host.Step(2);
		Assert.True(fire.transform.position.z < 5);
		UntilGone(fire);
		Host.Step();
		Assert.Equal(92, hud.curHealth);
		fire = Enemy<FireAttackEDIT>(20);
		// The ball's entry removes this enemy at once, with no frame stepped.
		Enter(Body("Icosphere", Vector3.zero), fire);
		Assert.False(fire);
	}

	[Fact]
	public void WaterFireEnemyHurtsThroughTheWaterHud()
	{
		WaterHexGUI gui = Water();
		WaterFireAttack fire = Enemy<WaterFireAttack>(5);
		fire.waterHexCAM = gui.gameObject;
		fire.WaterHEXfbs = GameObject.Find("HEXfbx");
		fire.FirePrefab = fire.transform;
		UntilGone(fire);
		Host.Step();
		Assert.Equal(92, gui.curHealth);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WaterHatkickEnemyHoldsTheSwimmerAndTheFireKindHurts()
	{
		WaterHexGUI gui = Water();
		WaterHatkickAttack hatkick = Enemy<WaterHatkickAttack>(0.8f);
		hatkick.MainCamera2 = gui.gameObject;
		hatkick.HEXfbx = GameObject.Find("HEXfbx");
		hatkick.HatkickPrefab = hatkick.transform;
		hatkick.Hatkick = true;
		hatkick.translation = 0;
		Wait(0.6f);
		Assert.True(Get<ThirdPersonControllerWATER>(hex).Held);
		hatkick.Hatkick = false;
		UntilGone(hatkick);
		Host.Step();
		Assert.Equal(92, gui.curHealth);

		hatkick = Enemy<WaterHatkickAttack>(5);
		(hatkick.MainCamera2, hatkick.HEXfbx, hatkick.HatkickPrefab) = (gui.gameObject, GameObject.Find("HEXfbx"), hatkick.transform);
		(hatkick.translation, hatkick.DESTROYEDsound) = (0, new AudioClip());
		// Layer 9 matches lineOfSightMask2 set in Enemy, and the ball sits 0.6 units ahead of the
		// enemy at z 5 facing -z; exactly one sound plays within half a second and the enemy is
		// gone by 1.1 seconds.
		Body("Icosphere", new Vector3(0, 1, 4.4f)).layer = 9;
		Wait(0.5f);
		Assert.Single(Host.sounds);
		Wait(0.6f);
		Assert.False(hatkick);
	}

	[Fact]
	public void FrogCountsBallEntriesAndRayHitsAndGoesPastHitsToReach()
	{
		Land();
		Frog frog = Trigger<Frog>(new Vector3(3, 1, 3), 0.5f);
		frog.lineOfSightMask = 1 << 9;
		// Only the Icosphere-tagged body counts, so two entries give 1; each of the three frames
		// with the layer-9 target 0.6 units along z then adds one ray hit, 1 + 3 = 4.
		Enter(Body("Icosphere", Vector3.zero), frog);
		Enter(Body("Untagged", Vector3.zero), frog);
		Assert.Equal(1, frog.HitCount);
		Body("Target", new Vector3(3, 1, 3.6f)).layer = 9;
		Host.Step(3);
		Assert.Equal(4, frog.HitCount);
		Host.Step(5);
		Assert.False(frog);
	}

	[Fact]
	public void FishSwimsAndTurnsOnlyWhileSomethingIsAhead()
	{
		Land();
		Fish fish = Trigger<Fish>(new Vector3(3, 1, 3), 0.5f);
		fish.FishPrefab = new GameObject("FishPrefab").transform;
		fish.lineOfSightMask = 1 << 9;
		// With nothing on layer 9 the prefab stays at the origin; once a target sits 7 units along
		// z, within a second it moves to between -5 and -4.5 on z and turns.
		Wait(0.5f);
		Assert.Equal(Vector3.zero, fish.FishPrefab.position);
		Body("Target", new Vector3(3, 1, 10)).layer = 9;
		Wait(1);
		Assert.InRange(fish.FishPrefab.position.z, -5, -4.5f);
		Assert.True(fish.FishPrefab.rotation.y < -0.2f);
	}

	[Fact]
	public void PowerBallTurnsAFullCircleEachSecond()
	{
		Icosphere ball = Add<Icosphere>(new GameObject("Icosphere"));
		Wait(0.5f);
		// Half a second is half a turn, so forward points along -z; at 0.75 seconds, 270 degrees,
		// forward lies along y, which these numbers allow only for a turn about the x axis.
		Assert.Equal(-1, ball.transform.TransformDirection(Vector3.forward).z, 2);
		Wait(0.25f);
		Assert.Equal(1, System.Math.Abs(ball.transform.TransformDirection(Vector3.forward).y), 2);
	}
}
