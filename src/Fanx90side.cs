/*
 * Pushes the objects named HEXprefab and HEXprefabSWIM when a Hex-tagged collider enters this
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class Fanx90side : MonoBehaviour {

	public bool blowing;
	public Vector3 direction;

	public void Update () {
		
	GameObject Hex = GameObject.Find("HEXprefab");
	GameObject HexSWIM = GameObject.Find("HEXprefabSWIM");
		
		if (blowing==true) {
			
			Hex.transform.Translate(direction*.02f);
			HexSWIM.transform.Translate(direction*.02f);
			
			// Clearing blowing right after the move makes each entry give a single push; for
			// example, direction (0,0,1) moves both objects 0.02 units along their local z.
			blowing=false;
		
		}
	}
	
	public void OnTriggerEnter (Collider Hex) {
		
		if (Hex.gameObject.CompareTag ("Hex")) {
			blowing=true;
		}
	}
	
	public void OnTriggerExit (Collider Hex) {
		
		if (Hex.gameObject.CompareTag ("Hex")) {
			blowing=false;
		}
	}
}
