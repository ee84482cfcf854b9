/*
 * Carries Hex on a moving platform. Trigger entry parents Hex to platform, while any movement
 * input or a trigger exit sets Off, after which Update clears Hex's parent every frame until the
 * next entry.
 */
using UnityEngine;

[System.Serializable]
public class Elevator : MonoBehaviour {
	
	public Transform platform;
	public GameObject Hex;
	public bool Off;
	public bool Container;
	public float Seconds;

	public void Update () {
	
	if (Off == true) {
	
		OffLedge();
		}

		// Input beyond ±0.01 on either axis counts as moving; Off set here is acted on by OffLedge
		// in the next frame's Update.
		if (Input.GetAxis("Horizontal") < -0.01f) {
		Off = true;
		}
		
		if (Input.GetAxis("Horizontal") > 0.01f) {
		Off = true;
		}		

		if (Input.GetAxis("Vertical") < -0.01f) {
		Off = true;
		}
		
		if (Input.GetAxis("Vertical") > 0.01f) {
		Off = true;
		}
	}
	
	public void OnTriggerEnter () {
		GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
		ThirdPersonControllerEDIT thirdPersonControllerEDIT = HexinHex2.GetComponent("ThirdPersonControllerEDIT") as ThirdPersonControllerEDIT;
		
		Hex.transform.parent = platform.transform;
		
		Off=false;
		
		if (Container == true)
		thirdPersonControllerEDIT.CantSpin();
	}
	
	public void OnTriggerExit() {
	Off = true;
	}
	
	public void OffLedge () {
	
		Hex.transform.parent =null;
	
	}

}
