/*
 * Each frame casts a ray forward up to SpotDistance against lineOfSightMask and keeps MainLedge's
 * Elevator component enabled only while that ray hits, so the Elevator's Update runs only then.
 */
using UnityEngine;

[System.Serializable]
public class Elevator2 : MonoBehaviour {
	
	public GameObject MainLedge;
	
	public LayerMask lineOfSightMask;
	public float SpotDistance = 5.0f;
	public bool On;

	public void Update () {
	
	Elevator elevator = MainLedge.GetComponent("Elevator") as Elevator;
	
	RaycastHit hit;
	
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, SpotDistance, lineOfSightMask)) On = true;
		else On = false;
		
		if (On == true) elevator.enabled = true;
		
		if (On == false) elevator.enabled = false;
		
	}
}
