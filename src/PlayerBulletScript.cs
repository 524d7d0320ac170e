using UnityEngine;

public class PlayerBulletScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Bullets that hit nothing are removed two seconds after spawning.
		Destroy(gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
