/*
 * Each frame picks Hex's parent by a forward ray: while the ray hits something on lineOfSightMask
 * within SpotDistance, Hex rides on platform, otherwise it goes back under HexParent.
 */
using UnityEngine;

[System.Serializable]
public class Elevator3Raycast : MonoBehaviour {
	
	public Transform platform;
	public LayerMask lineOfSightMask;
	public float SpotDistance = 5.0f;
	public GameObject Hex;
	public GameObject HexParent;
	public bool Container;

	public void Update () {
	
	GameObject HexinHex2 = GameObject.Find("Hex in Hex2");
	ThirdPersonControllerEDIT thirdPersonControllerEDIT = HexinHex2.GetComponent("ThirdPersonControllerEDIT") as ThirdPersonControllerEDIT;
	
	RaycastHit hit;
	
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, SpotDistance, lineOfSightMask)){
		
			Hex.transform.parent = platform.transform;
				
				// When Container is set, CantSpin on the controller of "Hex in Hex2" is called
				// every frame in both branches, whether or not the ray hits.
				if (Container == true)
				thirdPersonControllerEDIT.CantSpin();
		}
		
		else {
		
		Hex.transform.parent = HexParent.transform;
		
				if (Container == true)
				thirdPersonControllerEDIT.CantSpin();
		
		
		}
		
		}
}
