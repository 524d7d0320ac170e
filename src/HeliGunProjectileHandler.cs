/*
 * Helicopter bullet that destroys itself after two seconds; hitting an object tagged Player
 * subtracts hit damage from the shared player health, notifies the Broadcaster's EventBroadcaster
 * and destroys the bullet at once.
 */
using UnityEngine;

public class HeliGunProjectileHandler : MonoBehaviour {
	
	// Use this for initialization
	public GameObject fireandsmoke;
	GameObject heli;
	bool test;
	GameObject fire2;
	void Start () {
		Destroy(gameObject,2f);
		heli  = GameObject.Find("Gunship");
		
	}

	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision collision)
	{
		
		if(collision.transform.tag == "Player")
		{
			Constants.PlayerHealth-=Constants.HeliBulletHitPlayerHealthFactor;
			GameObject broadCaster = GameObject.Find("Broadcaster");
			broadCaster.GetComponent<EventBroadcaster>().BulletCollidePlayer();
			Destroy(gameObject);
			
			
		}
	}
}
