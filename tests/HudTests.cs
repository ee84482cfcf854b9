/*
 * Checks the land and water HUDs and the triggers and menu buttons around them: each test builds a
 * scene, feeds hits, pickups, button presses, trigger entries and clicks, steps frames, and reads
 * health, item counts, drawn labels, saved PlayerPrefs values and the loaded level. Health changes
 * are read one frame after the call, while goals, restarts and save points are checked right after
 * the entry with no frame stepped.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The HUDs, pickups, damage, level ends, saves and menus.</summary>
public class HudTests : Play
{
	/// <summary>Each hit or pickup, then the health after the next frame, from 50.</summary>
	static void CheckHealthRules(Func<int> health, Action<int> setHealth, Action up, Action plus, Action fire, Action hatkick, Action crush, Action small)
	{
		setHealth(50);
		// Expected values chain from 50: up +2 = 52, plus +10 = 62, fire -8 = 54, hatkick -10 =
		// 44, crush -5 = 39, small -1 = 38, so reordering the pairs changes every later number.
		foreach ((Action hit, int expected) in new[] { (up, 52), (plus, 62), (fire, 54), (hatkick, 44), (crush, 39), (small, 38) })
		{
			hit();
			Host.Step();
			Assert.Equal(expected, health());
		}
		// Health above the maximum is cut back to 100 on the next frame.
		setHealth(150);
		Host.Step();
		Assert.Equal(100, health());
	}

	[Fact]
	public void LandHudAppliesHitsAndPickupsAndClampsHealth()
	{
		Land();
		CheckHealthRules(() => hud.curHealth, h => hud.curHealth = h, hud.DoItemUp, hud.DoItemPlus, hud.DoFireHit, hud.DoHatKickHit, hud.DoCrushHit, hud.DoSmallHit);
		// 1 from the up pickup plus 10 from the plus pickup gives 11; the hits leave the count
		// alone.
		Assert.Equal(11, hud.ItemCount);
	}

	[Fact]
	public void LandHudStartsANewGameFullAndAtZeroHealthSavesThirtyAndReloads()
	{
		PlayerPrefs.ints.Remove("Current Health");
		Land();
		Host.Step();
		Assert.Equal((100, 0), (hud.curHealth, Application.loadedLevel));
		hud.level = 5;
		hud.curHealth = 0;
		// At zero health the first frame saves 30 and stays on level 0; the reload of level 5
		// comes one frame later.
		Host.Step();
		Assert.Equal(30, PlayerPrefs.GetInt("Current Health"));
		Assert.Equal(0, Application.loadedLevel);
		Host.Step();
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LandHudPausesAndUnpausesOnStart()
	{
		Land();
		Press("Start");
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("PAUSE", Drawn());
		Press("Start");
		Host.Step(2);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LandHudUnlocksSprintOnceAtHundredItemsAndCompletesAConditionalGoal()
	{
		Land();
		EOL eol = Get<EOL>(hud.GoalObject);
		hud.EOLconditional = true;
		// Reaching 100 items turns on sprint in both the controller and the animation, meets the
		// goal's conditions and shows a message that is gone after 5.1 seconds.
		hud.ItemCount = 100;
		Host.Step();
		Assert.Contains("Hex Can Now Sprint!", Drawn());
		Assert.True(Get<ThirdPersonControllerEDIT>(hex).SpeedAbility && Get<HexAnimation>(hud.HEXfbx).SprintAbility);
		Assert.True(eol.ConditionsMet);
		Wait(5.1f);
		Assert.DoesNotContain("Hex Can Now Sprint!", Drawn());
		Assert.False(hud.Reachable);
	}

	[Fact]
	public void LandHudDrawsItemsHealthMessagesAndTheLevelSelectButton()
	{
		Land();
		hud.ItemCount = 7;
		hud.curHealth = 45;
		hud.levelSelect = 3;
		hud.EOLaccess();
		Host.Step();
		// Health 45 is drawn as Health40. EOLaccess adds the 100-items message, which is gone
		// after 5.1 seconds, and the click at (1230, 25) lands on Level Select and loads
		// levelSelect.
		Assert.Equal(new[] { "7", "Health40", "Must Have 100 Items!", "Level Select" }, Drawn());
		Wait(5.1f);
		Assert.DoesNotContain("Must Have 100 Items!", Drawn());
		Click(1230, 25);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LandHudWithoutButtonTextureDrawsOnlyTheBoxes()
	{
		Land();
		hud.btnTexture = null;
		Host.Step();
		Assert.Equal(new[] { "0", "Health100" }, Drawn());
	}

	[Fact]
	public void WaterHudKeepsTheSameRulesWithTheWaterPlayer()
	{
		WaterHexGUI gui = Water();
		CheckHealthRules(() => gui.curHealth, h => gui.curHealth = h, gui.DoItemUp, gui.DoItemPlus, gui.DoFireHit, gui.DoHatKickHit, gui.DoCrushHit, gui.DoSmallHit);
		gui.ItemCount = 100;
		Host.Step();
		Assert.Contains("Hex Can Now Sprint!", Drawn());
		Assert.True(Get<ThirdPersonControllerWATER>(hex).SpeedAbility && Get<HexWaterAnimation>(GameObject.Find("HEXfbx")).SprintAbility);
		Press("Start");
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		Press("Start");
		gui.level = 4;
		gui.curHealth = 0;
		// The second Start press and the zero health are both handled within these two frames,
		// ending in a reload of level 4.
		Host.Step(2);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LandPickupsCountForHexOnlyAndAreRemoved()
	{
		Land();
		ItemCOLL item = Trigger<ItemCOLL>(new Vector3(3, 1, 3));
		ItemPlusCOLL plus = Trigger<ItemPlusCOLL>(new Vector3(-3, 1, 3));
		// An untagged body leaves the item in place; only Hex collects it, and the change shows
		// after a frame: 1 item and 50 + 2 health, then 10 more of each from the plus pickup.
		Enter(Body("Untagged", Vector3.zero), item);
		Assert.True(item);
		hud.curHealth = 50;
		Enter(hex, item);
		Host.Step();
		Assert.False(item);
		Assert.Equal((1, 52), (hud.ItemCount, hud.curHealth));
		Enter(hex, plus);
		Host.Step();
		Assert.False(plus);
		Assert.Equal((11, 62), (hud.ItemCount, hud.curHealth));
	}

	[Fact]
	public void WaterPickupsCountAnyEntryOnTheWaterHud()
	{
		WaterHexGUI gui = Water();
		GameObject body = Body("Untagged", Vector3.zero);
		ItemCOLLwater item = Trigger<ItemCOLLwater>(new Vector3(3, 1, 3));
		ItemPlusCOLLwater plus = Trigger<ItemPlusCOLLwater>(new Vector3(-3, 1, 3));
		// Unlike the land pickups, an untagged body counts here, and both pickups are removed with
		// no frame stepped: 1 + 10 = 11.
		Enter(body, item);
		Enter(body, plus);
		Assert.False(item || plus);
		Assert.Equal(11, gui.ItemCount);
	}

	[Fact]
	public void HealthMatRaisesItemsEachFrameUntilLeft()
	{
		Land();
		HealthMat mat = Trigger<HealthMat>(new Vector3(3, 1, 3));
		GameObject body = Body("Untagged", Vector3.zero);
		Enter(body, mat);
		Host.Step(4);
		Assert.Equal(5, hud.ItemCount);
		// The count grows only while the body stays inside, so four more frames after leaving keep
		// it at 5.
		Leave(body);
		Host.Step(4);
		Assert.Equal(5, hud.ItemCount);
	}

	[Fact]
	public void DamageCostsHexHealthAndCrushPushesBothPrefabs()
	{
		Land();
		// The crush pushes both HEXprefabSWIM and HEXprefab 0.04 along x for direction right, so
		// the swim object has to exist before the hit.
		GameObject swim = new GameObject("HEXprefabSWIM");
		SmallDamage small = Trigger<SmallDamage>(new Vector3(3, 1, 3));
		small.MainCamera2 = hud.gameObject;
		BadCrushBox crush = Trigger<BadCrushBox>(new Vector3(-3, 1, 3));
		crush.MainCamera2 = hud.gameObject;
		crush.direction = Vector3.right;
		// Damage counts only for Hex: the untagged body costs nothing, small then costs 1 (99) and
		// crush 5 (94).
		Enter(Body("Untagged", Vector3.zero), small);
		Enter(hex, small);
		Host.Step();
		Assert.Equal(99, hud.curHealth);
		Enter(hex, crush);
		Host.Step();
		Assert.Equal(94, hud.curHealth);
		Assert.Equal(0.04f, swim.transform.position.x, 3);
		Assert.Equal(0.04f, GameObject.Find("HEXprefab").transform.position.x, 3);
	}

	[Fact]
	public void GoalSavesProgressWithoutLoweringItAndLoadsTheNextLevel()
	{
		Land();
		EOL eol = Get<EOL>(hud.GoalObject);
		eol.NextLevel = 3;
		// Entering the goal saves 3 as progress and loads level 3 with no frame stepped.
		Enter(hex, eol);
		Assert.Equal(3, PlayerPrefs.GetInt("Level Progress"));
		Assert.Contains("Progress Saved", Drawn());
		Assert.Equal(3, Application.loadedLevel);

		Host.Reset();
		PlayerPrefs.SetInt("Current Health", 100);
		PlayerPrefs.SetInt("Level Progress", 6);
		Land();
		eol = Get<EOL>(hud.GoalObject);
		// With saved progress 6, the conditional goal first refuses Hex and shows the 100-items
		// message; after ConditionsComplete and a fresh entry it loads level 2 and leaves progress
		// at 6, which is higher than 2.
		eol.Conditional = true;
		Enter(Body("Untagged", Vector3.zero), eol);
		Assert.Empty(Host.errors);
		Enter(hex, eol);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("Must Have 100 Items!", Drawn());
		Leave(hex);
		eol.ConditionsComplete();
		Enter(hex, eol);
		Assert.Equal((2, 6), (Application.loadedLevel, PlayerPrefs.GetInt("Level Progress")));
	}

	[Fact]
	public void WaterGoalSavesProgressAndLoadsTheNextLevel()
	{
		WaterHexGUI gui = Water();
		WaterEOL eol = Trigger<WaterEOL>(new Vector3(3, 1, 3));
		eol.NextLevel = 4;
		eol.WaterHexCAM = gui.gameObject;
		Enter(hex, eol);
		Assert.Equal((4, 4), (Application.loadedLevel, PlayerPrefs.GetInt("Level Progress")));
		Assert.Contains("Progress Saved", Drawn());
	}

	[Fact]
	public void RestartTriggersReloadTheLevel()
	{
		Land();
		LevelRestart restart = Trigger<LevelRestart>(new Vector3(3, 1, 3));
		restart.THISlevel = 7;
		LevelResetOnTrigger reset = Trigger<LevelResetOnTrigger>(new Vector3(-3, 1, 3));
		reset.level = 8;
		// LevelRestart ignores the untagged body and reloads only for Hex, while
		// LevelResetOnTrigger reloads its level for any entry.
		Enter(Body("Untagged", Vector3.zero), restart);
		Assert.Equal(0, Application.loadedLevel);
		Enter(hex, restart);
		Assert.Equal(7, Application.loadedLevel);
		Land();
		reset = Trigger<LevelResetOnTrigger>(new Vector3(-3, 1, 3));
		reset.level = 8;
		Enter(Body("Untagged", Vector3.zero), reset);
		Assert.Equal(8, Application.loadedLevel);
	}

	[Fact]
	public void SavePointsOnlyRaiseProgressAndItemCountResets()
	{
		Land();
		PlayerPrefs.SetInt("Level Progress", 4);
		SaveGameOnContact low = Trigger<SaveGameOnContact>(new Vector3(3, 1, 3));
		low.SetTo = 2;
		SaveGameOnContact high = Trigger<SaveGameOnContact>(new Vector3(-3, 1, 3));
		high.SetTo = 9;
		SaveGameOnContact middle = Trigger<SaveGameOnContact>(new Vector3(-3, 1, -3));
		middle.SetTo = 6;
		PlayerPrefs.SetInt("ItemCount", 12);
		ResetItemCount reset = Trigger<ResetItemCount>(new Vector3(3, 1, -3));
		GameObject body = Body("Untagged", Vector3.zero);
		// Progress only rises: SetTo 2 leaves 4, 9 raises it to 9, and 6 then leaves it at 9.
		Enter(body, low);
		Assert.Equal(4, PlayerPrefs.GetInt("Level Progress"));
		Enter(body, high);
		Assert.Equal(9, PlayerPrefs.GetInt("Level Progress"));
		Enter(body, middle);
		Assert.Equal(9, PlayerPrefs.GetInt("Level Progress"));
		// ResetItemCount zeroes the saved ItemCount and removes itself on contact.
		Enter(body, reset);
		Assert.Equal(0, PlayerPrefs.GetInt("ItemCount"));
		Assert.False(reset);
	}

	[Fact]
	public void MenuButtonsLoadReachedLevelsQuitAndEraseProgress()
	{
		Land();
		PlayerPrefs.SetInt("Level Progress", 2);
		GameObject button = Program.Box("Button", new Vector3(0, 3, 0), new Vector3(1, 1, 1), false);
		LEVELSelectOnCLICK select = Add<LEVELSelectOnCLICK>(button);
		Add<Renderer>(button);
		select.materials = new Material();
		select.originalMaterial = new Material();
		select.level = 3;
		// The material is set on a frame: with progress 2, level 3 shows materials and ignores the
		// click, while level 2 shows originalMaterial and loads on click.
		Host.Step();
		Assert.Equal(select.materials, Get<Renderer>(button).sharedMaterial);
		Click();
		Assert.Equal(0, Application.loadedLevel);
		select.level = 2;
		Host.Step();
		Assert.Equal(select.originalMaterial, Get<Renderer>(button).sharedMaterial);
		Click();
		Assert.Equal(2, Application.loadedLevel);

		Land();
		button = Program.Box("Button", new Vector3(0, 3, 0), new Vector3(1, 1, 1), false);
		Add<LEVELSelectORgameStartOnCLICK>(button).level = 6;
		Add<QUITgameOnCLICK>(button);
		// One click reaches both scripts on the button: it loads level 6 and asks to quit.
		Click();
		Assert.Equal(6, Application.loadedLevel);
		Assert.True(Host.quitAsked);

		Land();
		GameObject prompt = new GameObject("ERASE_FYI(Clone)");
		button = Program.Box("Cancel", new Vector3(0, 3, 0), new Vector3(1, 1, 1), false);
		Add<erase_progress_cancel>(button);
		Click();
		Assert.False(prompt);
		Assert.Equal(2, PlayerPrefs.GetInt("Level Progress"));
		prompt = new GameObject("ERASE_FYI(Clone)");
		Add<erase_progress_YES>(button);
		// With the cancel script destroyed, the second click removes the prompt and sets progress
		// to 0, where cancel had left it at 2.
		UnityEngine.Object.Destroy(Get<erase_progress_cancel>(button));
		Click();
		Assert.False(prompt);
		Assert.Equal(0, PlayerPrefs.GetInt("Level Progress"));
	}
}
