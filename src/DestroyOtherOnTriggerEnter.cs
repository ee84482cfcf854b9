/*
 * Destroys the one assigned GameObject whenever anything enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOtherOnTriggerEnter : MonoBehaviour {
	
	public GameObject Something;
	
	public void OnTriggerEnter () {
		Destroy(Something);
	}
}
