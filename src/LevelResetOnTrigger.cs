using System;
using UnityEngine;

[Serializable]
public class LevelResetOnTrigger : MonoBehaviour
{
	public int level;

	public LevelResetOnTrigger()
	{
	}

	public virtual void OnTriggerEnter()
	{
		Application.LoadLevel(level);
	}

	public virtual void Main()
	{
	}
}
