/*
 * Jump pad: anything with a ThirdPersonControllerEDIT that enters the trigger gets
 * SuperJump(jumpHeight), with the sound played at the pad if one is assigned.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Third Person Props/Jump pad")]
[RequireComponent (typeof(BoxCollider))]
public class Jumppad : MonoBehaviour {
	public AudioClip sound;
	public float soundVolume = 100.0f;
	public float jumpHeight = 5;
	
	public void OnTriggerEnter (Collider col) {
		ThirdPersonControllerEDIT controller = (ThirdPersonControllerEDIT)col.GetComponent(typeof(ThirdPersonControllerEDIT));
		if (controller != null) {
			if (sound)
			AudioSource.PlayClipAtPoint (sound, transform.position, soundVolume);
			controller.SuperJump(jumpHeight);
			
			}
	}
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor; it adds a BoxCollider
	/// if there is none and makes the collider a trigger so OnTriggerEnter fires.
	/// </summary>
	public void Reset () {
		if (collider == null)
			gameObject.AddComponent(typeof(BoxCollider));
		collider.isTrigger = true;
	}
	
}
