using UnityEngine;

[System.Serializable]
public class DestroyOnTriggerEnter : MonoBehaviour {

	public GameObject ToDestroy;
	public string ToDestroy2;
	public GameObject ToDestroy3;
	public string ToDestroy4;
	public bool ThisToo;
	
	public void OnTriggerEnter () {
		GameObject x = GameObject.Find(ToDestroy2);
		GameObject y = GameObject.Find(ToDestroy4);
	
		Destroy(ToDestroy);
		Destroy(x);
		Destroy(ToDestroy3);
		Destroy(y);
		
		// Destroying this object last still lets the destroys above complete, as Unity defers
		// destruction to the end of the frame.
		if (ThisToo == true)
		Destroy(gameObject);
	}
}
