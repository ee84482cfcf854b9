/*
 * Creates a copy of prefab each time this object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class InstantiatOnClick : MonoBehaviour {

	public Transform prefab;
	
	public void OnMouseDown () {
	
	Instantiate (prefab);
	}
}
