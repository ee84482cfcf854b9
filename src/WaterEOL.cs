/*
 * Water level exit: when a Hex-tagged collider enters, it raises the saved "Level Progress" to
 * NextLevel if lower, shows the save message through WaterHexGUI on WaterHexCAM, and loads scene
 * NextLevel.
 */
using UnityEngine;

[System.Serializable]
public class WaterEOL : MonoBehaviour {
	
	public int NextLevel;
	
	public GameObject WaterHexCAM;
	
	public void OnTriggerEnter (Collider Hex) {
	if (Hex.gameObject.CompareTag ("Hex")) {
		WaterHexGUI hexWaterGUI = WaterHexCAM.GetComponent("WaterHexGUI") as WaterHexGUI;
		
		if (PlayerPrefs.GetInt("Level Progress") < NextLevel) {
		print("LevelProgress status changed +.");
		PlayerPrefs.SetInt("Level Progress", NextLevel);
		hexWaterGUI.StartCoroutine(hexWaterGUI.SavedMessage());	
		}
	
	Application.LoadLevel (NextLevel);
	}
	}
}
