using UnityEngine;

public class DestroyHeli : MonoBehaviour {

	private bool MoveFire=false;
	public GameObject fireandsmoke;
	public GameObject FirePosition;
	public GameObject FullFirePosition;
	private GameObject fire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the fire effect pinned to FirePosition every frame while MoveFire is set.
		if(MoveFire)
		{
			fire.transform.position = FirePosition.transform.position;
		}
	}
}
