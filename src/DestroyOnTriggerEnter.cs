/*
 * On any trigger entry, destroys two assigned GameObjects and two found by name at that moment,
 * and also this GameObject when ThisToo is set.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnTriggerEnter : MonoBehaviour {

	public GameObject ToDestroy;
	public string ToDestroy2;
	public GameObject ToDestroy3;
	public string ToDestroy4;
	public bool ThisToo;
	
	public void OnTriggerEnter () {
		GameObject ToDestroy2Object = GameObject.Find(ToDestroy2);
		GameObject ToDestroy4Object = GameObject.Find(ToDestroy4);
	
		Destroy(ToDestroy);
		Destroy(ToDestroy2Object);
		Destroy(ToDestroy3);
		Destroy(ToDestroy4Object);
		
		if (ThisToo == true)
		Destroy(gameObject);
	}
}
