/*
 * Launches anything entering the trigger that carries a ThirdPersonControllerEDIT by calling
 * SuperJump with jumpHeight, after playing the optional sound. Colliders without that component
 * are ignored.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
 
[AddComponentMenu("Third Person Props/Jump pad")]
[RequireComponent(typeof(MeshCollider))]
[Serializable]
public class JumppadForMesh : MonoBehaviour
{
	public AudioClip sound;
	
	public float soundVolume = 100f;
	
	public float jumpHeight = 5f;
	
	public virtual void OnTriggerEnter(Collider col)
	{
		ThirdPersonControllerEDIT controller = (ThirdPersonControllerEDIT)col.GetComponent(typeof(ThirdPersonControllerEDIT));
		if (controller != null)
		{
			if (sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
			}
			controller.SuperJump(jumpHeight);
		}
	}
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor. It adds a MeshCollider
	/// if there is none, then sets isTrigger by name so that OnTriggerEnter fires instead of a
	/// solid collision.
	/// </summary>
	public virtual void Reset()
	{
		if (RuntimeServices.EqualityOperator(collider, null))
		{
			gameObject.AddComponent(typeof(MeshCollider));
		}
		RuntimeServices.SetProperty(collider, "isTrigger", true);
	}
}
