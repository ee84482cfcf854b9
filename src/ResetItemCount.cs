/*
 * Sets the saved ItemCount to zero on the first trigger entry, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ResetItemCount : MonoBehaviour {

	public void OnTriggerEnter () {
	PlayerPrefs.SetInt("ItemCount", 0);
	Destroy(gameObject);
	}
}
