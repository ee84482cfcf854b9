/*
 * Spins ten assigned objects about their up axis every frame, one way while On is set and the
 * other way while Off is set. Releasing the mouse over this object calls Set, which picks the
 * direction from TypeOn or TypeOff.
 */
using UnityEngine;

[System.Serializable]
public class FlyAwayOnClick : MonoBehaviour {

	public bool On;
	public bool Off;
	public bool TypeOn;
	public bool TypeOff;
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;
	public GameObject object5;
	public GameObject object6;
	public GameObject object7;
	public GameObject object8;
	public GameObject object9;
	public GameObject object10;
	
	public void OnMouseUp () {
	
	Set();
	
	}
	
		public void Update () {
	
	if (On == true) {
	
	// 300000 degrees is a whole number of turns plus 120 degrees, so each frame turns each object
	// by that remainder.
	object1.transform.Rotate(Vector3.up * 300000);
	object2.transform.Rotate(Vector3.up * 300000);
	object3.transform.Rotate(Vector3.up * 300000);
	object4.transform.Rotate(Vector3.up * 300000);
	object5.transform.Rotate(Vector3.up * 300000);
	object6.transform.Rotate(Vector3.up * 300000);
	object7.transform.Rotate(Vector3.up * 300000);
	object8.transform.Rotate(Vector3.up * 300000);
	object9.transform.Rotate(Vector3.up * 300000);
	object10.transform.Rotate(Vector3.up * 300000);
		
	}
	
	// The negative angle turns each object back by the same 120 degrees per frame; with On and Off
	// both set, the two turns cancel.
	if (Off == true) {
	
	object1.transform.Rotate(Vector3.up * -300000);
	object2.transform.Rotate(Vector3.up * -300000);
	object3.transform.Rotate(Vector3.up * -300000);
	object4.transform.Rotate(Vector3.up * -300000);
	object5.transform.Rotate(Vector3.up * -300000);
	object6.transform.Rotate(Vector3.up * -300000);
	object7.transform.Rotate(Vector3.up * -300000);
	object8.transform.Rotate(Vector3.up * -300000);
	object9.transform.Rotate(Vector3.up * -300000);
	object10.transform.Rotate(Vector3.up * -300000);
	
	}
	
	
	}
	
	public void Set () {
	
	// With both TypeOn and TypeOff set, the second block runs last and leaves Off set; with
	// neither set, the state is left as it was.
	if (TypeOn == true) {
	On = true;
	Off = false;
	}
	
	if (TypeOff == true) {
	On = false;
	Off = true;
	}
	}
}
