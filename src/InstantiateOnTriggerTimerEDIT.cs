/*
 * Same respawn timer, with RepeatObject as a plain GameObject: a Hex-tagged entry schedules
 * RepeatInstantiation after SecondsUntillStart and then every Seconds, each call replacing the
 * object named Clone with a new copy.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateOnTriggerTimerEDIT : MonoBehaviour {

	public GameObject RepeatObject;
	public bool Repeating;
	public float Seconds;
	public float SecondsUntillStart;
	public string Clone; 
	
	public void RepeatInstantiation() {
	
	GameObject PreviousClone = GameObject.Find(Clone);
	
	if (Repeating == true) {
	
	Destroy(PreviousClone);
	Instantiate (RepeatObject);

	
	}
	}
	
	public void OnTriggerEnter (Collider Hex) {
	if (Hex.gameObject.CompareTag ("Hex")) {
	Repeating = true;
	
	// Each entry adds another repeating schedule, so two entries without an exit between them
	// spawn twice per period.
	InvokeRepeating ("RepeatInstantiation", SecondsUntillStart, Seconds);
	
	}
	}
	
	public void OnTriggerExit (Collider Hex) {
	if (Hex.gameObject.CompareTag ("Hex")) {
	CancelInvoke();
	}
	}
	
}
