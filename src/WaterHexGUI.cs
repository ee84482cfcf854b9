/*
 * Runs the same HUD and health pipeline for the water character. The Do… calls raise flags or
 * change ItemCount, and Update applies and clears those flags each frame, saves health and items
 * to PlayerPrefs, and toggles pause and cursor through decrementing counters. Reaching 100 items
 * unlocks sprint once on the water controller and animation. OnGUI draws the health band, the item
 * counter and the timed sprint and save messages.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaterHexGUI : MonoBehaviour
{
	public GameObject waterHexCONTROL;

	public GameObject WaterHEXfbx;

	public bool Reachable = true;

	public float soundVolume = 100f;

	public AudioClip PauseSound;

	public AudioClip HitSound;

	public bool ItemsTracked;

	public bool ResetItems;

	public bool GameSaved;

	public int maxHealth = 100;

	public int curHealth = 100;

	public int ItemCount;

	public bool SprintActiveNotify;

	public Texture btnTexture;

	public bool ItemUp;

	public bool ItemPlus;

	public int Paused = 1;

	public bool CrushHit;

	public bool FireHit;

	public bool HatKickHit;

	public bool SmallHit;

	public bool Nothing;

	public bool LevelReset;

	public int level;

	public int levelSelect = 1;

	private int MouseSet = 1;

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
		// If the key was never written, health starts at maxHealth.
		curHealth = PlayerPrefs.GetInt("Current Health", maxHealth);
		// The count is read only when tracking is on, and Update rewrites this key every frame
		// under the same flag.
		if (ItemsTracked)
		{
			ItemCount = PlayerPrefs.GetInt("ItemCount");
		}
	}

	public virtual void Awake()
	{
		sWidth = Screen.width;
		// For example, a 1280-wide screen gives about 0.667 for both axes.
		guiRatio = sWidth / 1920f;
		GUIsF = new Vector3(guiRatio, guiRatio, 1f);
	}

	public virtual void SprintEnabled()
	{
		ThirdPersonControllerWATER thirdPersonControllerWATER = (ThirdPersonControllerWATER)waterHexCONTROL.GetComponent(typeof(ThirdPersonControllerWATER));
		HexWaterAnimation hexWaterAnimation = (HexWaterAnimation)WaterHEXfbx.GetComponent(typeof(HexWaterAnimation));
		thirdPersonControllerWATER.CanSpeed();
		// Both components must be on the assigned objects; Update calls this once, while Reachable
		// is still true.
		hexWaterAnimation.CanSprint();
	}

	public virtual void DoItemUp()
	{
		ItemUp = true;
		// The count grows on every call, but health rises by 2 only once per frame, however many
		// calls there are.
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
		// Clears a fire hit raised this frame, so Update does not take its 8 points.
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
		// This is a scaled-time wait, so the message does not expire while the game is paused.
		yield return new WaitForSeconds(5f);
		GameSaved = false;
	}

	public virtual IEnumerator RemoveMessage()
	{
		// Clears only the sprint notice, which Update starts a single time.
		yield return new WaitForSeconds(5f);
		SprintActiveNotify = false;
	}

	public virtual void Update()
	{
		AudioSource audioSource = (AudioSource)GetComponent(typeof(AudioSource));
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
		// Each release steps MouseSet from 1 to 0 to -1, and the next Update resets -1 to 1.
		if (Input.GetButtonUp("Mouse ScrollWheel Button"))
		{
			MouseSet--;
		}
		if (ResetItems)
		{
			ItemCount = 0;
			ResetItems = false;
		}
		if (ItemsTracked)
		{
			PlayerPrefs.SetInt("ItemCount", ItemCount);
		}
		// This fires on the first frame the count reaches 100, after which Reachable stays false.
		if (Reachable && ItemCount > 99)
		{
			SprintActiveNotify = true;
			SprintEnabled();
			StartCoroutine(RemoveMessage());
			Reachable = false;
		}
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
		// No other condition gates this press; each release steps Paused from 1 to 0 to -1, and -1
		// becomes 1 on the next frame.
		if (Input.GetButtonUp("Start"))
		{
			if (PauseSound)
			{
				AudioSource.PlayClipAtPoint(PauseSound, transform.position, soundVolume);
			}
			Paused--;
		}
		// Saved before this frame's hits and pickups are applied; 0 is not written by this branch.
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
		// This clamps the previous frame's value, so pickups added below can exceed maxHealth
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
		// Damage can push health below 0; the next Update sets it to 0, and the check below then
		// marks the level for reload.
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
		// For example, a crush hit at 3 health gives -2; the next frame sets it to 0 and raises
		// LevelReset here, and the frame after that reloads scene level.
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

	public virtual void OnGUI()
	{
		string text = ItemCount.ToString();
		GUI.Box(new Rect(Screen.width - 100, 0f, 100f, 100f), new GUIContent(text, ItemTexture));
		// Ten-point bands pick the icon; 1–9 and 0 both show Health0, and a negative value shows
		// no icon.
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
		// With btnTexture missing, the health and item boxes still draw, but the messages and the
		// Level Select button are skipped.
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
		if (SprintActiveNotify == true)
		{
			GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 80f), "Hex Can Now Sprint!");
		}
		// The button is true on the frame it is clicked, which loads build index levelSelect.
		if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 50, 100f, 50f), "Level Select"))
		{
			Application.LoadLevel(levelSelect);
		}
	}
}
