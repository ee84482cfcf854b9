/*
 * Starts playing AnimationTitle when a collider tagged "Hex" enters, and disables the Animation
 * component when any collider leaves. Play is called again in every frame while On is set.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimateOnTrigger : MonoBehaviour
{
	public bool On;

	public bool Off;

	public string AnimationTitle;

	public virtual void OnTriggerEnter(Collider Hex)
	{
		if (Hex.gameObject.CompareTag("Hex"))
		{
			On = true;
			Off = false;
		}
	}

	public virtual void OnTriggerExit()
	{
		On = false;
		Off = true;
	}

	public virtual void Update()
	{
		if (On)
		{
			gameObject.animation.enabled = true;
			animation.Play(AnimationTitle);
		}
		if (Off)
		{
			gameObject.animation.enabled = false;
		}
	}
}
