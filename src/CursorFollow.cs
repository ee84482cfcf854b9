/*
 * Each frame, turns FollowObject to face the point 1000 units along the main camera's ray through
 * the mouse cursor.
 */
using UnityEngine;
[System.Serializable]
public class CursorFollow : MonoBehaviour
{
    public GameObject FollowObject;

		public void Update ()
		{
        FollowObject.transform.LookAt(Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(1000) ); 
		}
}
