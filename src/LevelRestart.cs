using UnityEngine;

[System.Serializable]
public class LevelRestart : MonoBehaviour {
	
	public int THISlevel;
	
	public void OnTriggerEnter (Collider Hex) {
	if (Hex.gameObject.CompareTag ("Hex")) {
		GameObject x = GameObject.Find("Hex in Hex2");
		
	Application.LoadLevel (THISlevel);
	}
	
	}
}
