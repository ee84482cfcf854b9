/*
 * Switches three behaviours on this GameObject, looked up by type name, on or off together in
 * response to a mouse click, any trigger entry, a trigger entry by a Hex-tagged collider, or a
 * trigger exit. Each event acts only when its own flag is set. All of them share the On flag, so a
 * click can undo what a collision did. With Reversible cleared, the first switch-on stays for
 * good.
 */
using UnityEngine;

[System.Serializable]
public class ComponentEnable : MonoBehaviour {

	/// <summary>
	/// Each name goes to GetComponent(string) and the result is cast to Behaviour, so all three
	/// must name Behaviour types present on this same GameObject.
	/// </summary>
	public string Component1;
	public string Component2;
	public string Component3;
	public bool ClickType;
	public bool HexCollisionType;
	public bool CollisionType;
	public bool On;
	public bool Reversible;
	public bool CollisionExit;

	public void Update () { 
	
	}

	public void OnMouseDown() {
		
	if (ClickType == true) {
		// The first qualifying event enables all three and sets On; a second one disables them
		// again only when Reversible is set, and otherwise does nothing.
		if (On == false) {
		
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        }
        
        else if (On == true && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    }
    
	}
	
	public void OnTriggerEnter () {
		
	if (CollisionType == true) {
		if (On == false) {
		
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        }
        
        else if (On == true && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    }
    
	}
	
	public void OnTriggerEnter (Collider Hex) {
		
		if (Hex.gameObject.CompareTag ("Hex")) {
	if (HexCollisionType == true) {
		if (On == false) {
	
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        	}
        
        else if (On == true && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        	}
    	}
    	}
	
	}
	
	public void OnTriggerExit () {
		
	// Exit can only turn the behaviours off; nothing here turns them on when an object leaves.
	if (CollisionExit == true && On == true && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    
	}
	
}
