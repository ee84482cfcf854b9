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
	
	GameObject x = GameObject.Find("Hex in Hex2");
	ThirdPersonControllerEDIT thirdPersonControllerEDIT = x.GetComponent("ThirdPersonControllerEDIT") as ThirdPersonControllerEDIT;
		
		Transform movingplatform = platform;
		GameObject Hex2 = Hex;
		GameObject Hex3 = HexParent;
	
	RaycastHit hit;
	var raycastMask = lineOfSightMask;
	
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, SpotDistance, raycastMask)){
		
			Hex2.transform.parent = movingplatform.transform;
				
				// CantSpin is called every frame in both branches whenever Container is set.
				if (Container == true)
				thirdPersonControllerEDIT.CantSpin();
		}
		
		else {
		
		Hex2.transform.parent = Hex3.transform;
		
				if (Container == true)
				thirdPersonControllerEDIT.CantSpin();
		
		
		}
		
		}
}
