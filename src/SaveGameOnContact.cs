using System;
using UnityEngine;

[Serializable]
public class SaveGameOnContact : MonoBehaviour
{
	/// <summary>
	/// The field initializer reads PlayerPrefs when the object is constructed; each contact reads
	/// it again, so progress saved since then counts.
	/// </summary>
	public int Benchmark = PlayerPrefs.GetInt("Level Progress");

	public int SetTo;

	/// <summary>
	/// Raises saved progress to SetTo only if it goes higher; a lower checkpoint never overwrites
	/// it.
	/// </summary>
	public virtual void OnTriggerEnter()
	{
		Benchmark = PlayerPrefs.GetInt("Level Progress");
		if (Benchmark < SetTo)
		{
			PlayerPrefs.SetInt("Level Progress", SetTo);
		}
	}
}
