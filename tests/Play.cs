using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: builds the rigs as the scripts look them up (the land rig is the
/// example's), moves colliders into triggers, clicks through Camera.main and reads the HUD.
/// </summary>
public abstract class Play
{
	protected HexGUI hud;

	protected GameObject hex;

	protected Play()
	{
		Host.Reset();
		PlayerPrefs.SetInt("Current Health", 100);
	}

	protected void Land()
	{
		hud = Program.LandRig();
		hex = hud.HexInHex2;
		Host.Step();
	}

	protected WaterHexGUI Water()
	{
		Program.Box("Floor", new Vector3(0, -0.5f, 10), new Vector3(10, 1, 30), false);
		GameObject swim = new GameObject("HEXprefabSWIM");
		hex = new GameObject("Hex in Hex2") { tag = "Hex", layer = 8 };
		hex.transform.position = new Vector3(0, 1, 0);
		hex.transform.parent = swim.transform;
		ThirdPersonControllerWATER water = Add<ThirdPersonControllerWATER>(hex);
		GameObject fbx = new GameObject("HEXfbx");
		fbx.transform.parent = hex.transform;
		water.target = fbx.transform;
		Program.Clips(fbx, "swimming", "idle2", "powerball", "jumping", "gothit", "held");
		Add<HexWaterAnimation>(fbx);
		GameObject camera = new GameObject("waterHexCAM") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 3, -6);
		Add<Camera>(camera);
		Add<AudioSource>(camera);
		WaterHexGUI gui = Add<WaterHexGUI>(camera);
		gui.waterHexCONTROL = hex;
		gui.WaterHEXfbx = fbx;
		Program.Textures(gui);
		Host.Step();
		return gui;
	}

	protected static T Add<T>(GameObject target) where T : Component => (T)target.AddComponent(typeof(T));

	protected static T Get<T>(GameObject target) where T : Component => (T)target.GetComponent(typeof(T));

	/// <summary>A trigger box of the given size (1 by default) carrying the script T.</summary>
	protected static T Trigger<T>(Vector3 at, float size = 1) where T : Component =>
		Add<T>(Program.Box(typeof(T).Name, at, new Vector3(size, size, size), true));

	/// <summary>A solid box with a Rigidbody, which the physics lets into triggers.</summary>
	protected static GameObject Body(string tag, Vector3 at)
	{
		GameObject body = Program.Box(tag, at, new Vector3(0.5f, 0.5f, 0.5f), false);
		body.tag = tag;
		Add<Rigidbody>(body);
		return body;
	}

	/// <summary>Moves the collider's object onto the target and steps one frame.</summary>
	protected static void Enter(GameObject mover, Component target)
	{
		mover.transform.position = target.transform.position;
		Host.Step();
	}

	protected static void Leave(GameObject mover)
	{
		mover.transform.position = new Vector3(50, 1, 50);
		Host.Step();
	}

	/// <summary>Presses and releases the button over one frame each.</summary>
	protected static void Press(string button)
	{
		Host.SetButton(button, true);
		Host.Step();
		Host.SetButton(button, false);
		Host.Step();
	}

	/// <summary>Clicks the middle of the screen, which the land camera's ray crosses at height 3.</summary>
	protected static void Click(float x = 640, float y = 360)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Host.mouse = true;
		Host.Step();
		Host.mouse = false;
		Host.Step();
	}

	protected static string[] Drawn() => Host.gui.Select(g => g.content.text ?? g.content.image?.name).ToArray();

	protected static void Wait(float seconds) => Host.Step((int)System.Math.Round(seconds / Host.step));
}
