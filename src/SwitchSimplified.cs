using UnityEngine;

[System.Serializable]
public class SwitchSimplified : MonoBehaviour {

	public AudioClip sound;
	public float soundVolume = 100.0f;
	public Transform prefab;
	public LayerMask lineOfSightMask;
	public float hitdistance = 0.4f;
	public GameObject THISswitch;
	public GameObject CamHolder;
	public GameObject ToDestroy;
	public string ToDestroy2;


	/// <summary>
	/// Raycasts forward every frame; the first hit within hitdistance on the mask fires the whole
	/// switch sequence.
	/// </summary>
	public void Update () {
	
	RaycastHit hit;
	
	if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, hitdistance, lineOfSightMask)) {
	
	THISswitch.animation.Play("ButtonPush");
	
	if (sound)
			AudioSource.PlayClipAtPoint (sound, transform.position, soundVolume);
			
			Destroy(ToDestroy);
			Destroy(GameObject.Find(ToDestroy2));
			
			Destroy(CamHolder);
			
			Instantiate (prefab);
			
			// The switch object is removed only after the clip length, so the press animation can
			// finish.
			Destroy (THISswitch, animation.clip.length);
			// The ray can keep hitting until then, so the switch stops casting after one press.
			enabled = false;
			
			}
	}
	}
