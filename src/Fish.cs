/*
 * Each frame, casts a ray forward from this object, limited by SpotDistance and lineOfSightMask,
 * and moves and turns FishPrefab while the ray hits.
 */
using UnityEngine;
[System.Serializable]
public class Fish : MonoBehaviour
{
    public Transform FishPrefab;
    public float translation;
    public LayerMask lineOfSightMask;
    public float SpotDistance;

		public Fish ()
		{
        translation = -5;
        SpotDistance = 14;
		}

		public void Update ()
		{
				RaycastHit hit = new RaycastHit();
				
				if (Physics.Raycast(transform.position, transform.TransformDirection (Vector3.forward), out hit, SpotDistance, lineOfSightMask))
				{
						// With translation −5, FishPrefab moves 5 units per second along local −z
						// and turns −30 degrees per second about y.
						FishPrefab.transform.Translate(0,0,translation * Time.deltaTime);
						FishPrefab.transform.Rotate(0,translation*6*Time.deltaTime,0);
				}
		}
}
