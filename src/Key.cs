/*
 * Pickup: on any trigger entry, plays the optional sound, spawns prefab and destroys itself, so it
 * fires once.
 */
using UnityEngine;

[System.Serializable]
public class Key : MonoBehaviour {

	public AudioClip sound;
	public float soundVolume = 100.0f;
	
	
	public Transform prefab;
	
public void OnTriggerEnter () {

	if (sound)
			AudioSource.PlayClipAtPoint (sound, transform.position, soundVolume);
		
	Instantiate (prefab);
		Destroy (gameObject);
	}
	
	
}
