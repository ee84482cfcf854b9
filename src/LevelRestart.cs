/*
 * Reloads scene number THISlevel when a Hex-tagged collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class LevelRestart : MonoBehaviour {
	
	public int THISlevel;
	
	public void OnTriggerEnter (Collider Hex) {
	if (Hex.gameObject.CompareTag ("Hex")) {
	Application.LoadLevel (THISlevel);
	}
	
	}
}
