/*
 * Timed switch: while a forward ray within hitdistance hits the mask, the button animates and a
 * TIMER coroutine runs unless one already is. TIMER replaces the object named Clone with a new
 * prefab copy and applies Set. After Seconds it removes that object again, applies the opposite
 * state with Set2 and starts UNparent. Update shows the state by activating or deactivating
 * object1 and object2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SwitchTimer : MonoBehaviour {
	
	public Transform platform;
	public string Hex;
	public GameObject HexPrefab;
	
	public AudioClip sound;
	public float soundVolume = 100.0f;
	
	public bool On;
	public bool Off;
	public bool TypeOn;
	public bool TypeOff;
	public GameObject object1;
	public GameObject object2;
	
	
	public Transform prefab;
	public string Clone; 
	
	public GameObject THISswitch;
	public LayerMask lineOfSightMask;
	public float hitdistance = 0.4f;
	public float Seconds;
	/// <summary>
	/// Set while a TIMER runs, so a ray that stays on the switch starts only one.
	/// </summary>
	private bool Timing;
		
	public void Update () {
		
		// Start holds the ray check, so calling it here repeats that check every frame before the
		// On and Off flags are applied.
		Start();
		
	if (On == true) {
		
	object1.active = true;
	object2.active = true;
		
	}
	
	if (Off == true) {
	
	object1.active = false;
	object2.active = false;
		
	}
	
	}

	public void  Start () {
	
	RaycastHit hit;
	
	if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, hitdistance, lineOfSightMask)) {
	
	THISswitch.animation.Play("ButtonPush2");
	
	
	
	
	if (Input.GetButtonUp ("Fire1")) {
	if (sound)
			AudioSource.PlayClipAtPoint (sound, transform.position, soundVolume);
	}

	// Once a TIMER has run out, a ray still on the switch starts the next one.
	if (!Timing)
	StartCoroutine(TIMER());

	}
	}
	
	/// <summary>
	/// This runs Seconds after the timer ends, so with Seconds 3 the state flips at 3 s and
	/// HexPrefab loses its parent at 6 s.
	/// </summary>
	public IEnumerator UNparent() {
	yield return new WaitForSeconds (Seconds);
	
	Transform MoveHex = HexPrefab.transform;
		
		MoveHex.parent = transform;
    	MoveHex.parent = null;
	}
	
	public IEnumerator TIMER() {

	Timing = true;
	GameObject Cloned = GameObject.Find(Clone);
	Destroy(Cloned);
	
	Set();
	
	Instantiate (prefab);
		
	yield return new WaitForSeconds (Seconds);
	
	StartCoroutine(UNparent());
	
	Cloned = GameObject.Find(Clone);
	Destroy(Cloned);
	
	Set2();
	Timing = false;
	}
	
	public void Set () {
	
	if (TypeOn == true) {
	On = true;
	Off = false;
	}
	
	if (TypeOff == true) {
	On = false;
	Off = true;
	}
	
	}
	
	public void Set2 () {
	
	if (TypeOn == true) {
	On = false;
	Off = true;
	}
	
	if (TypeOff == true) {
	On = true;
	Off = false;
	}
	
	}
	
}
