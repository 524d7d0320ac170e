/*
 * Fires one rocket per Fire call: hides the loaded-missile model, spawns the projectile at
 * LauncherSpawn, decrements GameController's missile count, launches it along local +Z and shows
 * the model again after one second.
 */
using UnityEngine;
using System.Collections;

public class LauncherFirescriptRPG : MonoBehaviour {
	
	public GameObject projectile;
	public GameObject missileProjectile;
	public GameObject LauncherSpawn;
	public float speed = 300f;
	public float fireRate = 1f;
	
	internal float nextFire = 0.0f;
	
	RaycastHit hit;
	Ray ray;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	IEnumerator ResetMissileRoutine()
	{
		Debug.Log("Reset missile called");
		yield return new WaitForSeconds(1);
		missileProjectile.SetActive(true);
	}
	
	public void Fire()
	{


		missileProjectile.SetActive(false);
		nextFire = Time.time+fireRate;
		GameObject clone = (GameObject)Instantiate(projectile, LauncherSpawn.transform.position,transform.rotation);
		GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount--;
		// Velocity is set on the spawned clone, so its direction follows the rotation copied from
		// this launcher.
		clone.rigidbody.velocity = clone.transform.TransformDirection(new Vector3(0, 0, speed)); 
		StartCoroutine(ResetMissileRoutine());
	}
}
