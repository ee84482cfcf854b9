/*
 * Runs one level's player HUD and session state. Other scripts call the Do… methods to raise
 * one-shot flags or change ItemCount, and Update applies each flag to curHealth once per frame,
 * then clears it. Update also saves health and item count to PlayerPrefs so the next scene's Start
 * can read them back, and it toggles pause and cursor through decrementing counters. After 100
 * items it unlocks sprint once and, when EOLconditional is set, reports to the EOL component on
 * GoalObject. OnGUI draws the health icon, item counter and timed messages from whatever Update
 * last set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HexGUI : MonoBehaviour
{
	public GameObject HexInHex2;

	public GameObject GoalObject;

	public GameObject HEXfbx;

	public bool ResetItems;

	public float soundVolume = 100f;

	public AudioClip PauseSound;

	private bool NotClearedNotify;

	public bool Reachable = true;

	public bool GameSaved;

	public AudioClip HitSound;

	public int maxHealth = 100;

	public int curHealth = 100;

	public int ItemCount;

	public bool EndMessage;

	public Texture btnTexture;

	public bool ItemUp;

	public bool ItemPlus;

	public int Paused = 1;

	public bool EOLconditional;

	public bool ItemsTracked;

	public bool CrushHit;

	public bool FireHit;

	public bool HatKickHit;

	public bool SmallHit;

	public bool Nothing;

	public bool LevelReset;

	public int level;

	public int levelSelect = 1;

	private int MouseSet = 1;

	public bool SprintMessage;

	public bool NeedItemsMessage;

	public Texture Health100;

	public Texture Health90;

	public Texture Health80;

	public Texture Health70;

	public Texture Health60;

	public Texture Health50;

	public Texture Health40;

	public Texture Health30;

	public Texture Health20;

	public Texture Health10;

	public Texture Health0;

	public Texture ItemTexture;

	public GUISkin guiSkin;

	private float guiRatio;

	private float sWidth;

	private Vector3 GUIsF;

	public virtual void Start()
	{
		// Reads health saved by the previous scene; if the key was never written, health starts
		// at maxHealth.
		curHealth = PlayerPrefs.GetInt("Current Health", maxHealth);
		// The count is loaded only when tracking is on, and Update rewrites the same key every
		// frame under that flag, so the count carries across scenes.
		if (ItemsTracked)
		{
			ItemCount = PlayerPrefs.GetInt("ItemCount");
		}
	}

	public virtual void Awake()
	{
		sWidth = Screen.width;
		// Scale factor against a 1920-pixel-wide reference, used for x and y with z left at 1; for
		// example, a 960-wide screen gives 0.5.
		guiRatio = sWidth / 1920f;
		GUIsF = new Vector3(guiRatio, guiRatio, 1f);
	}

	public virtual void SprintEnabled()
	{
		ThirdPersonControllerEDIT thirdPersonControllerEDIT = (ThirdPersonControllerEDIT)HexInHex2.GetComponent(typeof(ThirdPersonControllerEDIT));
		HexAnimation hexAnimation = (HexAnimation)HEXfbx.GetComponent(typeof(HexAnimation));
		thirdPersonControllerEDIT.CanSpeed();
		// Update calls this once, guarded by Reachable; both components must be on the assigned
		// objects, since a missing one makes GetComponent return null.
		hexAnimation.CanSprint();
	}

	public virtual void EOLaccess()
	{
		NotClearedNotify = true;
	}

	public virtual void DoItemUp()
	{
		ItemUp = true;
		// The count rises on every call, but the flag heals only once per frame, so two calls in
		// one frame add 2 items and only 2 health.
		ItemCount++;
	}

	public virtual void DoItemPlus()
	{
		ItemPlus = true;
		// Each call adds ten items, but the flag adds 10 health only once per frame.
		ItemCount += 10;
	}

	public virtual void DoFireHit()
	{
		if (HitSound)
		{
			AudioSource.PlayClipAtPoint(HitSound, transform.position, soundVolume);
		}
		FireHit = true;
	}

	public virtual void DoCrushHit()
	{
		CrushHit = true;
	}

	public virtual void NotFireHit()
	{
		// Cancels a fire hit raised earlier in the same frame, before Update takes its 8 points.
		FireHit = false;
	}

	public virtual void DoHatKickHit()
	{
		if (HitSound)
		{
			AudioSource.PlayClipAtPoint(HitSound, transform.position, soundVolume);
		}
		HatKickHit = true;
	}

	public virtual void DoNothing()
	{
		Nothing = true;
	}

	public virtual void DoSmallHit()
	{
		if (HitSound)
		{
			AudioSource.PlayClipAtPoint(HitSound, transform.position, soundVolume);
		}
		SmallHit = true;
	}

	public virtual IEnumerator SavedMessage()
	{
		GameSaved = true;
		// WaitForSeconds uses scaled time, so while paused (timeScale 0) the message stays up
		// until play resumes.
		yield return new WaitForSeconds(5f);
		GameSaved = false;
	}

	public virtual void LevelRestart()
	{
		LevelReset = true;
	}

	public virtual void Update()
	{
		EOL eOL = (EOL)GoalObject.GetComponent(typeof(EOL));
		AudioSource audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		// A release of the scroll-wheel button steps MouseSet from 1 to 0 to -1; the next Update
		// turns -1 back into 1, and the Update after that shows the cursor.
		if (MouseSet == 1)
		{
			Screen.showCursor = true;
		}
		if (MouseSet == 0)
		{
			Screen.showCursor = false;
		}
		if (MouseSet < 0)
		{
			MouseSet = 1;
		}
		if (Input.GetButtonUp("Mouse ScrollWheel Button"))
		{
			MouseSet--;
		}
		if (ResetItems)
		{
			ItemCount = 0;
			ResetItems = false;
		}
		// This runs on every frame while the count stays above 99, not just once.
		if (ItemCount > 99 && EOLconditional)
		{
			eOL.ConditionsComplete();
		}
		if (ItemsTracked)
		{
			PlayerPrefs.SetInt("ItemCount", ItemCount);
		}
		// Reachable makes this fire only on the first frame the count reaches 100.
		if (Reachable && ItemCount > 99)
		{
			SprintMessage = true;
			SprintEnabled();
			StartCoroutine(RemoveMessage());
			Reachable = false;
		}
		if (NotClearedNotify)
		{
			NeedItemsMessage = true;
			StartCoroutine(RemoveMessage());
		}
		// Paused cycles like MouseSet: 1 runs at timeScale 1 with this AudioSource on, 0 freezes
		// time and mutes it, and -1 is turned back into 1.
		if (Paused == 1)
		{
			audioSource.enabled = true;
			Time.timeScale = 1f;
		}
		if (Paused == 0)
		{
			audioSource.enabled = false;
			Time.timeScale = 0f;
		}
		if (Paused < 0)
		{
			Paused = 1;
		}
		// Update still runs at timeScale 0, so this press can unpause; once EndMessage is up, the
		// press no longer changes Paused.
		if (Input.GetButtonUp("Start") && !EndMessage)
		{
			if (PauseSound)
			{
				AudioSource.PlayClipAtPoint(PauseSound, transform.position, soundVolume);
			}
			Paused--;
		}
		// Values of 1 and above are saved; 0 is saved as 30 by the branches below.
		if (curHealth > 0)
		{
			PlayerPrefs.SetInt("Current Health", curHealth);
		}
		if (curHealth < 0)
		{
			curHealth = 0;
			PlayerPrefs.SetInt("Current Health", 40);
		}
		if (curHealth == 0)
		{
			PlayerPrefs.SetInt("Current Health", 30);
		}
		// This clamp sees last frame's value and pickups are added below it, so 99 + 2 shows 101
		// until the next Update.
		if (curHealth > maxHealth)
		{
			curHealth = maxHealth;
		}
		if (maxHealth < 1)
		{
			maxHealth = 1;
		}
		if (ItemUp)
		{
			curHealth += 2;
			ItemUp = false;
		}
		if (ItemPlus)
		{
			curHealth += 10;
			ItemPlus = false;
		}
		// Hits can take health below 0; the next Update sets it back to 0 before any new hits
		// apply.
		if (FireHit)
		{
			curHealth -= 8;
			FireHit = false;
		}
		if (HatKickHit)
		{
			curHealth -= 10;
			HatKickHit = false;
		}
		if (CrushHit)
		{
			curHealth -= 5;
			CrushHit = false;
		}
		if (SmallHit)
		{
			curHealth -= 1;
			SmallHit = false;
		}
		if (LevelReset)
		{
			Application.LoadLevel(level);
		}
		// For example, a fire hit at 5 health gives -3; the next frame sets it to 0 and raises
		// LevelReset here, and the frame after that reloads the scene.
		if (curHealth == 0)
		{
			LevelReset = true;
		}
		if (Nothing)
		{
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			curHealth += 0;
			Nothing = false;
		}
	}

	public virtual IEnumerator RemoveMessage()
	{
		// When both messages are up, the waits run one after the other, so the items message
		// clears after 10 seconds instead of 5.
		if (SprintMessage == true)
		{
			yield return new WaitForSeconds(5f);
			SprintMessage = false;
		}
		if (NeedItemsMessage == true)
		{
			yield return new WaitForSeconds(5f);
			NotClearedNotify = false;
			NeedItemsMessage = false;
		}
	}

	public virtual void OnGUI()
	{
		string text = ItemCount.ToString();
		GUI.Box(new Rect(Screen.width - 100, 0f, 100f, 100f), new GUIContent(text, ItemTexture));
		// Ten-point bands: 99 and up shows Health100 and 90–98 shows Health90, down to 1–9 and 0,
		// which both show Health0; a negative value draws no health icon.
		if (curHealth > 98)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health100));
		}
		if (curHealth > 89 && curHealth < 99)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health90));
		}
		if (curHealth > 79 && curHealth < 90)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health80));
		}
		if (curHealth > 69 && curHealth < 80)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health70));
		}
		if (curHealth > 59 && curHealth < 70)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health60));
		}
		if (curHealth > 49 && curHealth < 60)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health50));
		}
		if (curHealth > 39 && curHealth < 50)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health40));
		}
		if (curHealth > 29 && curHealth < 40)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health30));
		}
		if (curHealth > 19 && curHealth < 30)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health20));
		}
		if (curHealth > 9 && curHealth < 20)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health10));
		}
		if (curHealth > 0 && curHealth < 10)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health0));
		}
		else if (curHealth == 0)
		{
			GUI.Box(new Rect(0f, 0f, 100f, 100f), new GUIContent(Health0));
		}
		// Without btnTexture only the health and item boxes are drawn; the messages, the pause
		// label and the Level Select button are skipped.
		if (!btnTexture)
		{
			Debug.LogError("Please assign a texture on the inspector");
			return;
		}
		if (GameSaved)
		{
			GUI.Button(new Rect(10f, 50f, 115f, 200f), "Progress Saved");
		}
		if (Paused == 0)
		{
			GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 100f, 100f), "PAUSE");
		}
		if (SprintMessage == true)
		{
			GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 80f), "Hex Can Now Sprint!");
		}
		if (NeedItemsMessage == true)
		{
			GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 80f), "Must Have 100 Items!");
		}
		if (EndMessage == true)
		{
			GUI.Button(new Rect(Screen.width / 3 - 100, Screen.height / 7 - 100, 800f, 800f), "THE END. Thanks for playing!");
		}
		// The button returns true on the frame it is clicked, which loads the scene at build index
		// levelSelect.
		if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 50, 100f, 50f), "Level Select"))
		{
			Application.LoadLevel(levelSelect);
		}
	}
}
