/*
 * Fires the same way as the first gun but sends no sound message: Fire spawns the projectile at
 * BulletSpawn2 with this object's rotation and drives it at speed along its own local negative z.
 */
using UnityEngine;

public class ShootBullet2 : MonoBehaviour {
	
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
		var gameObject1 = GameObject.Find("BulletSpawn2");
		nextFire = Time.time + fireRate;
		var ClonedProjec = Instantiate(projectile, gameObject1.transform.position, transform.rotation) as GameObject;
		ClonedProjec.rigidbody.velocity = ClonedProjec.transform.TransformDirection(new Vector3(0, 0, -speed));
	}
}
