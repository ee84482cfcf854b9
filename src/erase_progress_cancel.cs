/*
 * Clicking closes the erase prompt by destroying the spawned ERASE_FYI copy.
 */
using UnityEngine;

[System.Serializable]
public class erase_progress_cancel : MonoBehaviour {
	
	public void OnMouseDown () {
		
	GameObject go = GameObject.Find("ERASE_FYI(Clone)");
	Destroy(go);
	}
}
