/*
 * Switches between a day and a night setup each time a collider tagged light enters. At LightSet
 * 1, Light is active with sky1 and the Light components on MainCamera2 and MoonDirectionalLight
 * are off; at 0 it is the reverse with sky2, and −1 wraps back to 1.
 */
using UnityEngine;
[System.Serializable]
public class LightSwitch_Night_Day_Set : MonoBehaviour
{	
		public int LightSet;
		public GameObject Light;
		public GameObject MoonDirectionalLight;
		public Material sky1;
		public Material sky2;
		public GameObject MainCamera2;
		
		public LightSwitch_Night_Day_Set ()
		{
        LightSet = 1;
		}
        
		public void Update ()
		{
			// Read every frame, so both objects need a Light component while this runs.
			var cam = MainCamera2.light;
			var moon = MoonDirectionalLight.light;
			if (LightSet==1)
			{
			cam.enabled = false;
		  Light.active = true;
				moon.enabled = false;
				RenderSettings.skybox = sky1;
			}
			if (LightSet==0)
			{
			cam.enabled = true;
			Light.active = false;
				moon.enabled = true;
				RenderSettings.skybox = sky2;
			}
			if (LightSet<0)
				LightSet = 1;
		}
		
		public void OnTriggerEnter (Collider SunLight)
		{
				if (SunLight.gameObject.CompareTag("light"))
				LightSet --;
		}
}
