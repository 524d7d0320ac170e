/*
 * Launcher firing with an ammo check: Fire always hides the loaded-missile model, and only when
 * GameController's missile count is above zero does it play the launch sound, spawn the projectile
 * at LaucherBulletSpawn moving along local -Z, and decrement the count. The model comes back after
 * one second only while missiles remain.
 */
using UnityEngine;
using System.Collections;

public class LauncherShootBullet : MonoBehaviour {
	
	public GameObject projectile;
	public GameObject PlayerCamera;
	public GameObject missileProjectile;
	public float speed = 300f;
	public float fireRate = 1f;
	
	internal float nextFire = 0.0f;
	
	RaycastHit hit;
	Ray ray;
	GameObject spawn;
	// Use this for initialization
	void Start () {
		// Looked up once, so the spawn object must exist when this component starts.
		spawn = GameObject.Find("LaucherBulletSpawn");
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator ResetMissileRoutine()
	{
		Debug.Log("Reset missile called");
		yield return new WaitForSeconds(1);
		if(GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount>0)
		{
			missileProjectile.SetActive(true);
		}
	}

	public void Fire()
	{
		
		
		// Hidden before the count check, so with zero missiles the model stays hidden.
		missileProjectile.SetActive(false);
		if(GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount>0)
		{
			GameObject.Find("SoundManager").SendMessage("PlayLauncherFireSound");
			nextFire = Time.time+fireRate;
			GameObject clone = (GameObject)Instantiate(projectile, spawn.transform.position,transform.rotation);
			GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount--;
			clone.rigidbody.velocity = clone.transform.TransformDirection(new Vector3(0, 0, -speed)); 
			// Checked after decrementing: firing the last missile (count 1 to 0) starts no reload,
			// and the coroutine checks again after its delay.
			if(GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount>0)
			{
				StartCoroutine(ResetMissileRoutine());
			}
		}
	}
}
