// A small working replacement for the stock third-person controller that
// ThirdPersonControllerWATER was edited from (outside code that can't be had here):
// ControlScriptMediation switches it on when no special control is asked. It walks the
// CharacterController relative to the main camera, faces the move, falls and jumps.
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Third Person Player/Third Person Controller")]
[RequireComponent(typeof(CharacterController))]
public class ThirdPersonController : MonoBehaviour
{
	public float walkSpeed = 3f;

	public float jumpHeight = 0.5f;

	public float gravity = 20f;

	private float verticalSpeed;

	public virtual void Update()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		Vector3 direction = Input.GetAxis("Horizontal") * right + Input.GetAxis("Vertical") * forward;
		bool grounded = (controller.collisionFlags & CollisionFlags.Below) != 0;
		if (grounded)
		{
			verticalSpeed = Input.GetButtonDown("Jump") ? Mathf.Sqrt(2 * jumpHeight * gravity) : 0;
		}
		verticalSpeed -= gravity * Time.deltaTime;
		Vector3 movement = direction.normalized * walkSpeed * Mathf.Min(direction.magnitude, 1) + new Vector3(0, verticalSpeed, 0);
		controller.Move(movement * Time.deltaTime);
		if (direction != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(direction);
		}
	}
}
