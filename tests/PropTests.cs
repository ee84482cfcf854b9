/*
 * Exercises the prop scripts inside a land rig that the constructor builds for every test, since
 * xUnit creates a new instance of the class for each test. Each test fills a prop's public fields
 * and then fires the prop in one of three ways: a Click through the camera onto a Clickable box,
 * Enter and Leave with Hex or a Rigidbody box, or a layer 9 Target placed beside a prop that casts
 * rays. Objects, Prefab and Routines give the assertions something to read: fresh objects bound by
 * field name, clones found under a (Clone) suffix and the coroutines Host runs for a script.
 * Destroyed objects are checked through Unity's conversion of Object to bool, which becomes false
 * once the object is gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Switches, animated and moving props, pushers, spawners, lights, sounds and the cursor.</summary>
public class PropTests : Play
{
	public PropTests() => Land();

	/// <summary>Gives each objectN field of the script a new object of its own.</summary>
	static GameObject[] Objects(MonoBehaviour script) => script.GetType().GetFields()
		.Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("object"))
		.Select(f =>
		{
			// GetFields with no flags returns public fields only, so only public objectN fields
			// are filled. Each match gets an object named after its field, and the array keeps the
			// order GetFields returned.
			GameObject target = new GameObject(f.Name);
			f.SetValue(script, target);
			return target;
		}).ToArray();

	/// <summary>A solid box at the middle of the screen, where Click() lands.</summary>
	static T Clickable<T>() where T : Component => Add<T>(Program.Box(typeof(T).Name, new Vector3(0, 3, 0), new Vector3(1, 1, 1), false));

	static GameObject Prefab(string name)
	{
		// The tests look up instances of this prefab by its name with (Clone) appended.
		GameObject prefab = new GameObject(name);
		Host.MakePrefab(prefab);
		return prefab;
	}

	/// <summary>How many coroutines of the script are running.</summary>
	static int Routines(MonoBehaviour script) => Host.routines.Count(r => r.owner == script);

	/// <summary>Something on layer 9 at the point, for the props' rays to hit.</summary>
	static GameObject Target(Vector3 at)
	{
		// Body tags the box Target and gives it a Rigidbody. Layer 9 is the one that the props'
		// masks of 1 << 9 select.
		GameObject target = Body("Target", at);
		target.layer = 9;
		return target;
	}

	[Fact]
	public void ClicksAndEntriesShowOrHideObjectsByType()
	{
		// With TypeOff, a click must hide every objectN object; with TypeOn, the next click must
		// show them all again.
		ActiveOnClick click = Clickable<ActiveOnClick>();
		GameObject[] shown = Objects(click);
		click.TypeOff = true;
		Click();
		Assert.All(shown, o => Assert.False(o.active));
		click.TypeOff = false;
		click.TypeOn = true;
		Click();
		Assert.All(shown, o => Assert.True(o.active));

		// The trigger hides its objects on entry. StayObject is checked only after the extra frame
		// the body spends inside, and leaving must show the objectN objects again.
		ActiveOnTrigger trigger = Trigger<ActiveOnTrigger>(new Vector3(3, 1, 3));
		GameObject[] hidden = Objects(trigger);
		trigger.StayObject = new GameObject("Stay");
		trigger.TypeOff = true;
		GameObject body = Body("Untagged", Vector3.zero);
		Enter(body, trigger);
		Host.Step();
		Assert.All(hidden.Append(trigger.StayObject), o => Assert.False(o.active));
		Leave(body);
		Assert.All(hidden, o => Assert.True(o.active));

		// The timer variant hides its objects on entry and must show them again after Seconds,
		// here 1, with 0.1 seconds of slack. The body stays inside the whole time.
		ActiveOnTrigger_TIMER timer = Trigger<ActiveOnTrigger_TIMER>(new Vector3(-3, 1, 3));
		GameObject[] timed = Objects(timer);
		timer.TypeOff = true;
		timer.Seconds = 1;
		Enter(body, timer);
		Assert.All(timed, o => Assert.False(o.active));
		Wait(1.1f);
		Assert.All(timed, o => Assert.True(o.active));
	}

	[Fact]
	public void SwitchTimerHidesSpawnsAndRevertsAfterSeconds()
	{
		// The switch at (3, 1, 3) fires from its ray once a layer 9 target sits half a unit away
		// along z.
		SwitchTimer button = Add<SwitchTimer>(new GameObject("Switch"));
		button.transform.position = new Vector3(3, 1, 3);
		Program.Clips(button.gameObject, "ButtonPush2");
		GameObject[] switched = Objects(button);
		button.THISswitch = button.gameObject;
		button.HexPrefab = GameObject.Find("HEXprefab");
		button.prefab = Prefab("Gate").transform;
		button.Clone = "Gate(Clone)";
		button.TypeOff = true;
		button.Seconds = 1;
		button.lineOfSightMask = 1 << 9;
		GameObject target = Target(new Vector3(3, 1, 3.5f));
		// One frame must play ButtonPush2, hide the objectN objects and spawn a Gate clone. That
		// clone must still exist five frames later.
		Host.Step();
		Assert.True(button.animation.IsPlaying("ButtonPush2"));
		Assert.All(switched, o => Assert.False(o.active));
		GameObject gate = GameObject.Find("Gate(Clone)");
		Host.Step(5);
		Assert.True(gate);
		// With the target gone, one second (Seconds) must show the objects again and remove the
		// Gate clone.
		Object.Destroy(target);
		Wait(1);
		Assert.All(switched, o => Assert.True(o.active));
		Assert.Null(GameObject.Find("Gate(Clone)"));
	}

	[Fact]
	public void ComponentEnableSwitchesTheNamedBehavioursByItsTypeFlags()
	{
		// The clickable box is made a trigger so that bodies can be run into it later. The three
		// strings are the type names of the behaviours it switches.
		ComponentEnable enable = Clickable<ComponentEnable>();
		enable.collider.isTrigger = true;
		Behaviour[] named = { Add<Light>(enable.gameObject), Add<Camera>(enable.gameObject), Add<AudioSource>(enable.gameObject) };
		(enable.Component1, enable.Component2, enable.Component3) = ("Light", "Camera", "AudioSource");
		foreach (Behaviour b in named)
		{
			b.enabled = false;
		}
		// With ClickType and Reversible set, each click flips all three behaviours: off to on,
		// then back to off.
		enable.ClickType = enable.Reversible = true;
		Click();
		Assert.All(named, b => Assert.True(b.enabled));
		Click();
		Assert.All(named, b => Assert.False(b.enabled));
		enable.ClickType = false;
		// HexCollisionType must ignore the untagged body and switch all three on when Hex enters.
		enable.HexCollisionType = true;
		GameObject body = Body("Untagged", Vector3.zero);
		Enter(body, enable);
		Assert.All(named, b => Assert.False(b.enabled));
		Leave(body);
		Enter(hex, enable);
		Assert.All(named, b => Assert.True(b.enabled));
		Leave(hex);
		enable.HexCollisionType = false;
		// With CollisionType the body matters: its first entry must leave all three off and its
		// next entry turn them on. Once CollisionExit is set, leaving must turn them off again.
		enable.CollisionType = true;
		Enter(body, enable);
		Assert.All(named, b => Assert.False(b.enabled));
		Leave(body);
		Enter(body, enable);
		Assert.All(named, b => Assert.True(b.enabled));
		enable.CollisionExit = true;
		Leave(body);
		Assert.All(named, b => Assert.False(b.enabled));
	}

	[Fact]
	public void AnimatedPropsPlayOnEntryAndTiltPlaysBackwardsInALoop()
	{
		// AnimateOnTrigger must play the clip named by AnimationTitle when Hex enters. Leaving
		// must disable the Animation component itself.
		AnimateOnTrigger animate = Trigger<AnimateOnTrigger>(new Vector3(3, 1, 3));
		animate.AnimationTitle = "open";
		Program.Clips(animate.gameObject, "open");
		Enter(hex, animate);
		Assert.True(animate.animation.enabled && animate.animation.IsPlaying("open"));
		Leave(hex);
		Assert.False(animate.animation.enabled);

		// SpringBox must play its spring clip for any body that enters.
		SpringBox spring = Trigger<SpringBox>(new Vector3(-3, 1, 3));
		Program.Clips(spring.gameObject, "spring");
		Enter(Body("Untagged", Vector3.zero), spring);
		Assert.True(spring.animation.IsPlaying("spring"));

		// TiltLedgeReverseAnimation needs only its clip. Within one frame, Tilt must play at speed
		// -1 and the whole Animation must loop.
		GameObject tilt = new GameObject("Tilt ledge");
		Program.Clips(tilt, "Tilt");
		Add<TiltLedgeReverseAnimation>(tilt);
		Host.Step();
		Assert.True(tilt.animation.IsPlaying("Tilt"));
		Assert.Equal((-1f, WrapMode.Loop), (tilt.animation["Tilt"].speed, tilt.animation.wrapMode));
	}

	[Fact]
	public void WallsBreakThenAreGone()
	{
		GameObject wall = new GameObject("Wall");
		Program.Clips(wall, "break");
		// The breaker at (3, 1, 3) must do nothing without a layer 9 target. Once a target sits
		// half a unit away along z, the next frame plays break on the separate wall object.
		BreakWall breaker = Add<BreakWall>(new GameObject("Breaker"));
		breaker.transform.position = new Vector3(3, 1, 3);
		breaker.THISwall = wall;
		breaker.lineOfSightMask = 1 << 9;
		breaker.sound = new AudioClip();
		Host.Step();
		Assert.False(wall.animation.IsPlaying("break"));
		Target(new Vector3(3, 1, 3.5f));
		Host.Step();
		Assert.True(wall.animation.IsPlaying("break"));
		// Within 0.65 seconds the wall must be destroyed and exactly one sound recorded.
		Wait(0.65f);
		Assert.False(wall);
		Assert.Single(Host.sounds);

		// The large wall breaks itself: an entry plays break, and the object must be gone within
		// 1.05 seconds.
		BreakwallLARGE large = Trigger<BreakwallLARGE>(new Vector3(-3, 1, 3));
		Program.Clips(large.gameObject, "break");
		Enter(Body("Untagged", Vector3.zero), large);
		Assert.True(large.animation.IsPlaying("break"));
		Wait(1.05f);
		Assert.False(large);
	}

	[Fact]
	public void PlatformsRunTheirPhaseCyclesAndALedgeStopsCubeMove()
	{
		// move4 with speed 1, MoveSeconds 1 and StoppedSeconds 0.5 runs a timed phase cycle. The
		// AnimationType twin drives a slide clip instead.
		CubeMove move = Trigger<CubeMove>(new Vector3(3, 1, 3));
		Add<Animation>(move.gameObject);
		(move.move4, move.speed, move.MoveSeconds, move.StoppedSeconds) = (true, 1, 1, 0.5f);
		(move.Right, move.Left) = (Vector3.right, Vector3.left);
		CubeMove animated = Trigger<CubeMove>(new Vector3(-3, 1, 3));
		Program.Clips(animated.gameObject, "slide");
		(animated.move4, animated.AnimationType, animated.StoppedSeconds) = (true, true, 0.5f);
		// At 0.6 seconds, just past the 0.5-second stop, both must be in phase move1 with exactly
		// one coroutine each.
		Wait(0.6f);
		Assert.True(move.move1 && animated.move1);
		Assert.Equal((1, 1), (Routines(move), Routines(animated)));
		// Half a second later the box must sit right of 3.3. By 2.6 seconds it must be in move3,
		// and the next five frames must move it left.
		Wait(0.5f);
		Assert.True(move.transform.position.x > 3.3f);
		Wait(1.5f);
		Assert.True(move.move3);
		float x = move.transform.position.x;
		Host.Step(5);
		Assert.True(move.transform.position.x < x);
		// A body tagged Ledge entering the box stops it: its x must not change over the next three
		// seconds.
		Enter(Body("Ledge", Vector3.zero), move);
		x = move.transform.position.x;
		Wait(3);
		Assert.Equal(x, move.transform.position.x);

		// After 2.1 seconds the first spinner must be in spin1 and the SecondType one in spin3,
		// each with one coroutine.
		CubeSpin spin = Add<CubeSpin>(new GameObject("Spinner"));
		(spin.spin4, spin.speed) = (true, 45);
		CubeSpin second = Add<CubeSpin>(new GameObject("Second spinner"));
		(second.spin4, second.SecondType) = (true, true);
		Wait(2.1f);
		Assert.True(spin.spin1 && second.spin3);
		Assert.Equal((1, 1), (Routines(spin), Routines(second)));
		// A dot product of sqrt(0.5), the cosine of 45 degrees, over one second matches the speed
		// of 45 set above.
		Vector3 facing = spin.transform.TransformDirection(Vector3.forward);
		Wait(1);
		Assert.Equal(System.Math.Sqrt(0.5), Vector3.Dot(facing, spin.transform.TransformDirection(Vector3.forward)), 2);
	}

	[Fact]
	public void PushersMoveThePrefabsOnce()
	{
		// The swim prefab must be pushed along with the land prefab HEXprefab.
		GameObject swim = new GameObject("HEXprefabSWIM");
		Transform land = GameObject.Find("HEXprefab").transform;
		Fanx90side fan = Trigger<Fanx90side>(new Vector3(3, 1, 3));
		fan.direction = Vector3.right;
		Enter(hex, fan);
		// Half a second inside the fan must move each prefab to only x 0.02, so the push is
		// applied once even though Hex stays inside.
		Wait(0.5f);
		Assert.Equal((0.02f, 0.02f), (land.position.x, swim.transform.position.x));

		BlinkingDoor door = Trigger<BlinkingDoor>(new Vector3(-3, 1, 3));
		door.direction = Vector3.right;
		// The door adds 0.1 to the 0.02 the fan left, which gives x 0.12 to four places.
		Enter(hex, door);
		Assert.Equal(0.12f, land.position.x, 4);

		SpringBoxSide side = Trigger<SpringBoxSide>(new Vector3(3, 1, -3));
		Program.Clips(side.gameObject, "spring");
		side.direction = Vector3.forward;
		// The side spring fires for any entering body and must push both prefabs 0.1 along z.
		Enter(Body("Untagged", Vector3.zero), side);
		Assert.Equal((0.1f, 0.1f), (land.position.z, swim.transform.position.z));
	}

	[Fact]
	public void EntriesAndClicksRemoveOrSpawn()
	{
		GameObject body = Body("Untagged", Vector3.zero);
		DestroyOnTriggerEnter remover = Trigger<DestroyOnTriggerEnter>(new Vector3(3, 1, 3));
		GameObject[] doomed = { new GameObject("A"), new GameObject("B"), new GameObject("C"), new GameObject("D") };
		(remover.ToDestroy, remover.ToDestroy2, remover.ToDestroy3, remover.ToDestroy4, remover.ThisToo) = (doomed[0], "B", doomed[2], "D", true);
		DestroyOtherOnTriggerEnter other = Trigger<DestroyOtherOnTriggerEnter>(new Vector3(-3, 1, 3));
		other.Something = new GameObject("E");
		Enter(body, remover);
		Enter(body, other);
		Assert.All(doomed.Append(remover.gameObject).Append(other.Something), o => Assert.False(o));

		InstantiateOnClick first = Clickable<InstantiateOnClick>();
		first.prefab = Prefab("Spawned").transform;
		// The first box is moved away after its click so that the second Clickable, placed at the
		// same point, takes the next click.
		Click();
		Leave(first.gameObject);
		Clickable<InstantiatOnClick>().prefab = Prefab("Spawned too").transform;
		Click();
		Assert.True(GameObject.Find("Spawned(Clone)") && GameObject.Find("Spawned too(Clone)"));

		InstantiateOnTrigger spawner = Trigger<InstantiateOnTrigger>(new Vector3(3, 1, -3));
		(spawner.prefab, spawner.Something, spawner.SomethingElse) = (Prefab("P").transform, Prefab("S"), "Spawned(Clone)");
		Enter(body, spawner);
		Assert.True(GameObject.Find("P(Clone)") && GameObject.Find("S(Clone)") && GameObject.Find("Spawned(Clone)(Clone)"));

		Key key = Trigger<Key>(new Vector3(-3, 1, -3));
		(key.prefab, key.sound) = (Prefab("Door").transform, new AudioClip());
		// The key must spawn the Door clone, destroy itself and play its sound, which Host
		// records.
		Enter(body, key);
		Assert.True(GameObject.Find("Door(Clone)") && !key);
		Assert.Contains(key.sound, Host.sounds);
	}

	[Fact]
	public void TimedSpawnersReplaceTheirCloneUntilHexLeaves()
	{
		// Both spawners share one point, so a single Enter puts Hex inside both. Each waits
		// SecondsUntillStart, 0.1 seconds, before its first clone.
		InstantiateOnTriggerTimer timer = Trigger<InstantiateOnTriggerTimer>(new Vector3(3, 1, 3));
		GameObject rock = Prefab("Rock");
		(timer.RepeatObject, timer.Clone, timer.Seconds, timer.SecondsUntillStart) = ((Rigidbody)rock.AddComponent(typeof(Rigidbody)), "Rock(Clone)", 0.5f, 0.1f);
		InstantiateOnTriggerTimerEDIT edit = Trigger<InstantiateOnTriggerTimerEDIT>(new Vector3(3, 1, 3));
		(edit.RepeatObject, edit.Clone, edit.Seconds, edit.SecondsUntillStart) = (Prefab("Log"), "Log(Clone)", 0.5f, 0.1f);
		Enter(hex, timer);
		Wait(0.2f);
		GameObject first = GameObject.Find("Rock(Clone)");
		Assert.True(first && GameObject.Find("Log(Clone)"));
		// After a further 0.5 seconds (Seconds), the first rock clone must be destroyed and
		// exactly one Rock(Clone) must remain.
		Wait(0.5f);
		Assert.False(first);
		Assert.Single(Host.scene, o => o.name == "Rock(Clone)");
		// Once Hex has left and the last rock is destroyed, no new rock may appear within a
		// second.
		Leave(hex);
		Object.Destroy(GameObject.Find("Rock(Clone)"));
		Wait(1);
		Assert.Null(GameObject.Find("Rock(Clone)"));
	}

	[Fact]
	public void SwitchPushesRemovesSpawnsThenGoes()
	{
		SwitchSimplified button = Add<SwitchSimplified>(new GameObject("Switch"));
		button.transform.position = new Vector3(3, 1, 3);
		// The push clip is given a length of 0.5, the same length as the wait below, by whose end
		// the switch must be gone.
		Program.Clips(button.gameObject, "ButtonPush").clip.length = 0.5f;
		button.THISswitch = button.gameObject;
		(button.ToDestroy, button.ToDestroy2, button.CamHolder) = (new GameObject("Bars"), "Lock", new GameObject("CamHolder"));
		GameObject named = new GameObject("Lock");
		button.prefab = Prefab("Bridge").transform;
		button.lineOfSightMask = 1 << 9;
		Target(new Vector3(3, 1, 3.5f));
		// One frame with the target in view must play the push and destroy Bars, the object named
		// Lock and CamHolder.
		Host.Step();
		Assert.True(button.animation.IsPlaying("ButtonPush"));
		Assert.False(button.ToDestroy || named || button.CamHolder);
		// After the clip's 0.5 seconds, the switch itself must be gone and exactly one Bridge
		// clone must exist.
		Wait(0.5f);
		Assert.False(button);
		Assert.Single(Host.scene, o => o.name == "Bridge(Clone)");
	}

	[Fact]
	public void LightSwitchesToggleFlashAndSwapNightAndDay()
	{
		// The body is tagged light, the tag the switches below react to or are given.
		GameObject body = Body("light", Vector3.zero);
		LightSwitch toggle = Trigger<LightSwitch>(new Vector3(3, 1, 3));
		toggle.Light = new GameObject("Lamp");
		// Each entry by the tagged body must flip the lamp, checked one frame after the entry.
		Enter(body, toggle);
		Host.Step();
		Assert.False(toggle.Light.active);
		Leave(body);
		Enter(body, toggle);
		Host.Step();
		Assert.True(toggle.Light.active);

		LightSwitchEDITnormal tagged = Trigger<LightSwitchEDITnormal>(new Vector3(-3, 1, 3));
		(tagged.Light, tagged.Tag) = (new GameObject("Tagged lamp"), "light");
		// LightSwitchEDITnormal must ignore an untagged body and turn its lamp off for a body
		// carrying its Tag.
		Enter(Body("Untagged", Vector3.zero), tagged);
		Assert.True(tagged.Light.active);
		Enter(body, tagged);
		Host.Step();
		Assert.False(tagged.Light.active);

		LightSwitchEDIT flasher = Trigger<LightSwitchEDIT>(new Vector3(3, 1, -3));
		(flasher.Light, flasher.Tag) = (new GameObject("Flash lamp"), "light");
		// The flasher's lamp must be on after the first frame and off within 0.2 seconds. It must
		// be on again one frame after a second entry.
		Host.Step();
		Assert.True(flasher.Light.active);
		Wait(0.2f);
		Assert.False(flasher.Light.active);
		Enter(body, flasher);
		Leave(body);
		Enter(body, flasher);
		Host.Step();
		Assert.True(flasher.Light.active);

		LightSwitch_Night_Day_Set sky = Trigger<LightSwitch_Night_Day_Set>(new Vector3(-3, 1, -3));
		(sky.Light, sky.MoonDirectionalLight, sky.MainCamera2) = (new GameObject("Sun"), new GameObject("Moon"), hud.gameObject);
		Light moon = Add<Light>(sky.MoonDirectionalLight), lamp = Add<Light>(hud.gameObject);
		(sky.sky1, sky.sky2) = (new Material(), new Material());
		// On its first frame the night and day switch must set sky1, keep the moon and HUD lights
		// off and keep the sun active. The tagged body's entry must swap all four.
		Host.Step();
		Assert.Equal((sky.sky1, false, false, true), (RenderSettings.skybox, moon.enabled, lamp.enabled, sky.Light.active));
		Enter(body, sky);
		Host.Step();
		Assert.Equal((sky.sky2, true, true, false), (RenderSettings.skybox, moon.enabled, lamp.enabled, sky.Light.active));
	}

	[Fact]
	public void ObjectSoundPlaysOnALedgeThenWaitsItsSeconds()
	{
		// With Audible and Seconds 1, an untagged body must play nothing and a Ledge body must
		// play once. Re-entering before a second has passed must play nothing more.
		ObjectSound sound = Trigger<ObjectSound>(new Vector3(3, 1, 3));
		(sound.sound, sound.Audible, sound.Seconds) = (new AudioClip(), true, 1);
		GameObject ledge = Body("Ledge", Vector3.zero);
		Enter(Body("Untagged", Vector3.zero), sound);
		Enter(ledge, sound);
		Leave(ledge);
		Enter(ledge, sound);
		Assert.Single(Host.sounds);
		Leave(ledge);
		// Once the second has passed, a new Ledge entry must record a second sound.
		Wait(1);
		Enter(ledge, sound);
		Assert.Equal(2, Host.sounds.Count);
	}

	[Fact]
	public void CursorFollowerTurnsToTheMouseAndTheWheelButtonTogglesTheCursor()
	{
		CursorFollow follow = Add<CursorFollow>(new GameObject("Follow"));
		follow.FollowObject = new GameObject("Follower");
		follow.FollowObject.transform.position = new Vector3(0, 3, 0);
		// The mouse at 640, 360, the point Click treats as the middle of the screen, must leave
		// the follower facing +z. At x 1280, its forward x must exceed 0.5, a turn of more than 30
		// degrees.
		Input.mousePosition = new Vector3(640, 360, 0);
		Host.Step();
		Assert.Equal(1, follow.FollowObject.transform.TransformDirection(Vector3.forward).z, 2);
		Input.mousePosition = new Vector3(1280, 360, 0);
		Host.Step();
		Assert.True(follow.FollowObject.transform.TransformDirection(Vector3.forward).x > 0.5f);

		// With the HUD disabled, a scroll wheel button press plus one frame must hide the cursor.
		// A second press plus two frames must show it again.
		hud.enabled = false;
		Add<MouseCursorControl>(new GameObject("Cursor"));
		Press("Mouse ScrollWheel Button");
		Host.Step();
		Assert.False(Screen.showCursor);
		Press("Mouse ScrollWheel Button");
		Host.Step(2);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void FlyAwayClickTurnsTheObjectsEveryFrame()
	{
		FlyAwayOnClick fly = Clickable<FlyAwayOnClick>();
		GameObject[] flying = Objects(fly);
		// A TypeOn click must turn the first object 120 degrees in one frame, since the dot
		// product is -0.5. The tenth object must turn with a positive y cross product, the sign
		// that a turn from +z towards +x gives.
		fly.TypeOn = true;
		Click();
		Vector3 facing = flying[0].transform.TransformDirection(Vector3.forward);
		Host.Step();
		Assert.Equal(-0.5, Vector3.Dot(facing, flying[0].transform.TransformDirection(Vector3.forward)), 2);
		Assert.True(Vector3.Cross(facing, flying[9].transform.TransformDirection(Vector3.forward)).y > 0);
		(fly.TypeOn, fly.TypeOff) = (false, true);
		Click();
		facing = flying[0].transform.TransformDirection(Vector3.forward);
		Host.Step();
		Assert.True(Vector3.Cross(facing, flying[0].transform.TransformDirection(Vector3.forward)).y < 0);
	}
}
