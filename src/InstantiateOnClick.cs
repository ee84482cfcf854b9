/*
 * Each mouse press on this object's collider spawns another copy of prefab.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateOnClick : MonoBehaviour {

	public Transform prefab;
	
	public void OnMouseDown () {
	
	Instantiate (prefab);
	}
}
