using UnityEngine;

[System.Serializable]
public class ComponentEnable : MonoBehaviour {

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
		
		var x = true;
		
	// Only components with ClickType set react to clicks; a second click turns the behaviours off
	// again only when Reversible is set.
	if (ClickType == true) {
		if (On == false) {
		
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        }
        
        else if (On == x && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    }
    
	}
	
	/// <summary>
	/// Parameterless trigger handler reacts to any collider when CollisionType is set.
	/// </summary>
	public void OnTriggerEnter () {
		
		var x = true;
		
	if (CollisionType == true) {
		if (On == false) {
		
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        }
        
        else if (On == x && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    }
    
	}
	
	/// <summary>
	/// This overload only reacts to colliders tagged "Hex", and only when HexCollisionType is set.
	/// </summary>
	public void OnTriggerEnter (Collider Hex) {
		
		var y = true;
		
		if (Hex.gameObject.CompareTag ("Hex")) {
		GameObject x = GameObject.Find("Hex in Hex2");
		
	if (HexCollisionType == true) {
		if (On == false) {
	
			((Behaviour)GetComponent(Component1)).enabled = true;
			((Behaviour)GetComponent(Component2)).enabled = true; 
			((Behaviour)GetComponent(Component3)).enabled = true; 
			
			On = true;
        	}
        
        else if (On == y && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        	}
    	}
    	}
	
	}
	
	/// <summary>
	/// Disables the behaviours when anything leaves the trigger, but only if they are on and both
	/// CollisionExit and Reversible are set.
	/// </summary>
	public void OnTriggerExit () {
		
		var x = true;
		
	if (CollisionExit == true && On == x && Reversible == true) {
        	
        	((Behaviour)GetComponent(Component1)).enabled = false;
			((Behaviour)GetComponent(Component2)).enabled = false; 
			((Behaviour)GetComponent(Component3)).enabled = false; 
        	On = false;
        }
    
	}
	
}
