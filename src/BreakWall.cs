using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BreakWall : MonoBehaviour
{
	public AudioClip sound;
	
	public float soundVolume;
	
	public LayerMask lineOfSightMask;
	
	public float hitdistance;
	
	public GameObject THISwall;
	
	public BreakWall()
	{
		soundVolume = 100f;
		hitdistance = 0.4f;
	}
	
	/// <summary>
	/// Waits 0.6 s so the break animation can play before the wall is removed.
	/// </summary>
	public virtual IEnumerator WallBreaking()
	{
		THISwall.animation.Play("break");
		yield return new WaitForSeconds(0.6f);
		UnityEngine.Object.Destroy(THISwall);
	}
	
	/// <summary>
	/// Casts forward up to hitdistance against lineOfSightMask each frame; any hit starts the
	/// break.
	/// </summary>
	public virtual void Update()
	{
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, hitdistance, lineOfSightMask))
		{
			THISwall.animation.Play("break");
			if (sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
			}
			// The ray can keep hitting until the wall is destroyed, so this stops casting; the
			// break goes on, since disabling a script does not stop its coroutines.
			StartCoroutine_Auto(WallBreaking());
			enabled = false;
		}
	}
}
