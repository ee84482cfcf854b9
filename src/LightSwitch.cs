/*
 * Each trigger entry lowers LightSet, which switches Light on at 1 and off at 0.
 */
using UnityEngine;
[System.Serializable]
public class LightSwitch : MonoBehaviour
{	
		public int LightSet;
		public GameObject Light;
		
		public LightSwitch ()
		{
        LightSet = 1;
		}
        
		public void Update ()
		{
			if (LightSet==1)
				Light.active = true;
				
				
			if (LightSet==0)
				Light.active = false;
				
				
			// A second entry takes LightSet to −1, which resets to 1 here, so the light comes back
			// on the next frame.
			if (LightSet<0)
				LightSet = 1;
		}
		
		public void OnTriggerEnter ()
		{
				LightSet --;
		}
}
