/*
 * Any collider entering this trigger loads the scene at build index level.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelResetOnTrigger : MonoBehaviour
{
	public int level;

	public virtual void OnTriggerEnter()
	{
		Application.LoadLevel(level);
	}
}
