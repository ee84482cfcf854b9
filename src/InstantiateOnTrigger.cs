/*
 * On any trigger entry, creates copies of prefab, of Something, and of the GameObject whose name
 * is SomethingElse at that moment.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateOnTrigger : MonoBehaviour {
	
	public Transform prefab;
	public GameObject Something;
	public string SomethingElse;
	
	public void OnTriggerEnter () {
		GameObject SomethingElseObject = GameObject.Find(SomethingElse);
		Instantiate (prefab);
		Instantiate (Something);
		Instantiate (SomethingElseObject);
	}
}
