/*
 * Level exit: when a Hex-tagged collider enters, it raises the saved "Level Progress" to NextLevel
 * if lower, shows the save message through the HexGUI on MainCamera2, and loads scene NextLevel. A
 * Conditional exit does this only after ConditionsComplete has been called; before that it calls
 * HexGUI.EOLaccess instead.
 */
using UnityEngine;

[System.Serializable]
public class EOL : MonoBehaviour {
	
	public bool Conditional;
	public bool ConditionsMet;
	public int NextLevel;
	
	public GameObject MainCamera2;

	public void ConditionsComplete () {
		
		ConditionsMet = true;
	}
	
	public void OnTriggerEnter (Collider Hex) {
	
	HexGUI hexGUI = null;
	
	if (Hex.gameObject.CompareTag ("Hex")) {
		hexGUI = MainCamera2.GetComponent("HexGUI") as HexGUI;
		
	if (Conditional == false) {
		
		// Progress is only ever raised: with progress 3 and NextLevel 5 it becomes 5, while with
		// progress 7 it stays 7 and scene 5 still loads.
		if (PlayerPrefs.GetInt("Level Progress") < NextLevel) {
		print("LevelProgress status changed +.");
		PlayerPrefs.SetInt("Level Progress", NextLevel);
		hexGUI.StartCoroutine(hexGUI.SavedMessage());	
		}
	
	Application.LoadLevel (NextLevel);
	}
	// Like the branch above, these run only for Hex, once hexGUI is found.
	if (Conditional == true && ConditionsMet == true) {
	
	if (PlayerPrefs.GetInt("Level Progress") < NextLevel) {
		print("LevelProgress status changed +.");
		PlayerPrefs.SetInt("Level Progress", NextLevel);
		hexGUI.StartCoroutine(hexGUI.SavedMessage());		
		}
		Application.LoadLevel (NextLevel);
		}
		if (Conditional == true && ConditionsMet == false)
		hexGUI.EOLaccess();
	}
	}
	
}
