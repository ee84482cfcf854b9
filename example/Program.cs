// The start: does the engine's part, as a scene load would. It registers a builder for level 1
// that makes a short land level from code, loads it, holds Vertical and steps frames until the
// level is left, printing every second where Hex is and what the HUD draws.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = (BoxCollider)box.AddComponent(typeof(BoxCollider));
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	public static Animation Clips(GameObject target, params string[] names)
	{
		Animation animation = (Animation)target.AddComponent(typeof(Animation));
		foreach (string name in names)
		{
			animation.AddClip(new AnimationClip { name = name, length = 1 }, name);
		}
		return animation;
	}

	/// <summary>Blank placeholder art: every Texture field of the HUD gets one named after it.</summary>
	public static void Textures(MonoBehaviour hud)
	{
		foreach (var field in hud.GetType().GetFields().Where(f => f.FieldType == typeof(Texture)))
		{
			field.SetValue(hud, new Texture { name = field.Name });
		}
	}

	/// <summary>A floor, the land rig, the HUD camera and the goal at z 20.</summary>
	public static HexGUI LandRig()
	{
		Box("Floor", new Vector3(0, -0.5f, 10), new Vector3(10, 1, 30), false);
		GameObject prefab = new GameObject("HEXprefab");
		GameObject hex = new GameObject("Hex in Hex2") { tag = "Hex", layer = 8 };
		hex.transform.position = new Vector3(0, 1, 0);
		hex.transform.parent = prefab.transform;
		CharacterController controller = (CharacterController)hex.AddComponent(typeof(CharacterController));
		hex.AddComponent(typeof(ThirdPersonControllerEDIT));
		hex.AddComponent(typeof(ThirdPersonController));
		hex.AddComponent(typeof(ControlScriptMediation));
		GameObject fbx = new GameObject("HEXfbx");
		fbx.transform.position = hex.transform.position;
		fbx.transform.parent = hex.transform;
		Clips(fbx, "walking", "idle2", "powerball", "jumping", "gothit", "held", "falling", "climb", "climbIdle");
		((HexAnimation)fbx.AddComponent(typeof(HexAnimation))).controller = controller;

		GameObject goal = Box("Goal", new Vector3(0, 1, 20), new Vector3(4, 2, 1), true);
		EOL eol = (EOL)goal.AddComponent(typeof(EOL));
		eol.NextLevel = 2;

		GameObject camera = new GameObject("Main Camera2") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 3, -6);
		camera.AddComponent(typeof(Camera));
		camera.AddComponent(typeof(AudioSource));
		HexGUI hud = (HexGUI)camera.AddComponent(typeof(HexGUI));
		hud.HexInHex2 = hex;
		hud.HEXfbx = fbx;
		hud.GoalObject = goal;
		hud.level = 1;
		Textures(hud);
		eol.MainCamera2 = camera;
		return hud;
	}

	/// <summary>Level 1: the land rig with pickups and a fire enemy on the way to the goal.</summary>
	public static void BuildLevel1()
	{
		HexGUI hud = LandRig();
		for (int i = 0; i < 3; i++)
		{
			Box("Item", new Vector3(0, 1, 3 + 2 * i), new Vector3(1, 1, 1), true).AddComponent(typeof(ItemCOLL));
		}

		GameObject enemy = Box("Fire", new Vector3(0, 1, 16), new Vector3(0.5f, 0.5f, 0.5f), true);
		enemy.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		enemy.AddComponent(typeof(AudioSource));
		Clips(enemy, "idle", "pre attack");
		FireAttack fire = (FireAttack)enemy.AddComponent(typeof(FireAttack));
		fire.MainCamera2 = hud.gameObject;
		fire.HEXfbx = hud.HEXfbx;
		fire.FirePrefab = enemy.transform;
		fire.lineOfSightMask = 1 << 8;
		fire.SpotDistance = 6;
	}

	public static void Main()
	{
		Host.levels[1] = BuildLevel1;
		Application.LoadLevel(1);
		Host.Step();
		Host.SetAxis("Vertical", 1);
		for (int frame = 1; frame <= 3000 && Application.loadedLevel == 1; frame++)
		{
			Host.Step();
			if (frame % 50 == 0 || Application.loadedLevel != 1)
			{
				GameObject hex = GameObject.Find("Hex in Hex2");
				string hud = string.Join(" | ", Host.gui.Select(g => g.content.text ?? g.content.image?.name));
				Console.WriteLine($"t={Time.time:F1}s Hex at {(hex ? hex.transform.position.ToString() : "-")}  HUD: {hud}");
			}
		}
		Console.WriteLine($"Level Progress {PlayerPrefs.GetInt("Level Progress")}, level asked {Application.loadedLevel}");
	}
}
