/*
 * Clicking sets the saved "Level Progress" to zero and destroys the spawned ERASE_FYI copy.
 */
using UnityEngine;

[System.Serializable]
public class erase_progress_YES : MonoBehaviour {
	
	public void OnMouseDown () {
		
	GameObject go = GameObject.Find("ERASE_FYI(Clone)");
	PlayerPrefs.SetInt("Level Progress", 0);
	Destroy(go);
	}
}
