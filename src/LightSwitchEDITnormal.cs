/*
 * Toggles Light when a collider carrying the tag held in Tag enters: LightSet counts down from 1
 * (on) to 0 (off), and Update wraps −1 back to 1.
 */
using UnityEngine;
[System.Serializable]
public class LightSwitchEDITnormal : MonoBehaviour
{	
		public int       LightSet;
		public GameObject Light;
		public Collider   TaggedObject;
		
		public string Tag;
		
		public LightSwitchEDITnormal ()
		{
        LightSet = 1;
		}
        
		public void Update ()
		{
			if (LightSet==1)
				Light.active = true;
				
				
			if (LightSet==0)
				Light.active = false;
				
				
			if (LightSet<0)
				LightSet = 1;
		}

		public void OnTriggerEnter (Collider TaggedObject)
		{
			// Entries with any other tag leave LightSet unchanged.
			if (TaggedObject.gameObject.CompareTag(Tag))
				LightSet --;
		}
}
