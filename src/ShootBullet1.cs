/*
 * Fires player gun rounds when Fire is called. It plays the gun sound through the SoundManager
 * object, spawns the projectile at the BulletSpawn1 object with this object's rotation, and sets
 * its velocity to speed along the projectile's own local negative z.
 */
using UnityEngine;

public class ShootBullet1 : MonoBehaviour {

	public GameObject projectile;
	public float fireRate = 0.1f;
	public float speed = 500;
	internal float nextFire = 0;
	RaycastHit Hit;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if(Input.touchCount > 0)
		{
			Debug.Log("Screen touched");
		}

		if(Input.GetButton("Fire1") && Time.time > nextFire) {
		} 
	}

	public void Fire()
	{
		GameObject.Find("SoundManager").SendMessage("PlayPlayerGunSound");
		var gameObject1 = GameObject.Find("BulletSpawn1");
		nextFire = Time.time + fireRate;
		var ClonedProjec = Instantiate(projectile, gameObject1.transform.position, transform.rotation) as GameObject;
		ClonedProjec.rigidbody.velocity = ClonedProjec.transform.TransformDirection(new Vector3(0, 0, -speed));
	}
}
