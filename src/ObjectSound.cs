/*
 * Plays sound at this object's position when it enters a collider tagged Ledge, then ignores
 * further Ledge entries for Seconds by clearing Audible.
 */
using UnityEngine;
[System.Serializable]
public class ObjectSound : MonoBehaviour
{
		public AudioClip sound;
		public int       soundVolume;
		public GameObject TaggedAsLedge;
		public bool       Audible;
		public float Seconds;
    
		public System.Collections.IEnumerator MakeSound ()
		{
      // With no clip set, the cooldown still runs.
      if (sound)
                        AudioSource.PlayClipAtPoint(sound,transform.position,soundVolume);
                        
                        Audible = false;
                        yield return new WaitForSeconds(Seconds);
                        Audible = true;
        }

    
		public void OnTriggerEnter (Collider TaggedAsLedge)
		{
				// Audible is not set in this class before the first entry, so no sound plays until
				// something else sets it true.
				if (TaggedAsLedge.gameObject.CompareTag("Ledge") && Audible==true)
				StartCoroutine(MakeSound());
		}
}
