/*
 * Same jump trigger as Jumppad but silent, with a smaller default jumpHeight and a MeshCollider;
 * Reset adds that collider when it is missing and sets it as a trigger.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Third Person Props/Jump pad")]
[RequireComponent (typeof(MeshCollider))]
public class ThirdPersonProps : MonoBehaviour {
	public float jumpHeight = 1;
	
	public void OnTriggerEnter (Collider col) {
		ThirdPersonControllerEDIT controller = (ThirdPersonControllerEDIT)col.GetComponent(typeof(ThirdPersonControllerEDIT));
		if (controller != null) {
			controller.SuperJump(jumpHeight);
			}
	}
	
	public void Reset () {
		if (collider == null)
			gameObject.AddComponent(typeof(MeshCollider));
		collider.isTrigger = true;
	}
	
}
