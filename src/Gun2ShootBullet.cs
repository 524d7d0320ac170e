/*
 * Fires on request: plays the player gun sound, spawns the projectile at the M4GunBulletSpawn
 * object and launches it along its local negative Z axis at speed.
 */
using UnityEngine;

public class Gun2ShootBullet : MonoBehaviour {
	
	public GameObject projectile;
	public float speed = 100f;
	public float fireRate = 10f;
	internal float nextFire = 0.0f;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)
		{
			Debug.Log("Screen touched");
		}
	}
	
	public void Fire()
	{

		GameObject.Find("SoundManager").SendMessage("PlayPlayerGunSound");

		GameObject startPoint = GameObject.Find("M4GunBulletSpawn");
		GameObject clone = (GameObject)Instantiate(projectile, startPoint.transform.position,transform.rotation);
		// TransformDirection turns local -Z into world space, so the bullet flies along the
		// rotation copied from this gun.
		clone.rigidbody.velocity = clone.transform.TransformDirection(new Vector3(0, 0, -speed)); 
		
	}
}
