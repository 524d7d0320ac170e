/*
 * Each frame, casts a 10-unit ray forward from this object and logs either the tag of what it hits
 * or that nothing is there.
 */
using UnityEngine;

public class RayCaster : MonoBehaviour {

	public RaycastHit hit;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast(transform.position, transform.forward, out hit, 10))
			Debug.Log("There is "+hit.transform.tag+" in the front of Person.");
		else{
			Debug.Log("There is nothing at the front of Person");
		}
	}
}
