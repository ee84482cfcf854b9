/*
 * Flashes Light for 0.1 s when a collider carrying the tag held in Tag enters. Each such entry
 * lowers LightSet and sets flashable again, and Update starts flash while LightSet is 1 and
 * flashable is set.
 */
using UnityEngine;
[System.Serializable]
public class LightSwitchEDIT : MonoBehaviour
{
		public int LightSet;
		public GameObject Light;
		public Collider TaggedObject;
		public bool flashable;
		public string Tag;
		
		public LightSwitchEDIT ()
		{
        LightSet = 1;
        flashable = true;
		}
		
		public System.Collections.IEnumerator flash ()
		{
				Light.active = true;
				yield return new WaitForSeconds(0.1f);
				Light.active = false;
				flashable = false;
		}

		public void Update ()
		{
        if (LightSet==1 && flashable)
        StartCoroutine(flash());
        
        // The first entry reaches 0 and keeps the light off.
        if (LightSet==0)
        Light.active = false;
        
        
        // The second entry reaches −1, which resets to 1 here; together with flashable set by that
        // entry, this starts a flash on the next frame.
        if (LightSet<0)
        LightSet = 1;
		}

		public void OnTriggerEnter (Collider TaggedObject)
		{
				if(TaggedObject.gameObject.CompareTag(Tag))
				{
						flashable = true;
						LightSet --;
				}
		}
}
