/*
 * Handles a launcher round's contact. An Enemy has its health set straight to zero, so with a
 * non-negative EnemyHealth both fire checks pass, and the helicopter is destroyed 1.5 seconds
 * later unless it is already marked destroyed. Any other contact spawns the blast prefab. The
 * round removes itself on contact or after 1.5 seconds, and each exit sets Time.timeScale back to
 * 1.
 */
using UnityEngine;

public class PlayerLauncherBulletHandler : MonoBehaviour {

	float Radius = 30.0f;
	public float radius =1000.0f;
	public float power = 1000.0f;
	bool HeliIsDamaged = false;
	GameObject heli;
	GameObject[] ListToDestroy;
	public GameObject HeliDestroyBlast;
	float distance;
	Vector3 explosionPos;
	bool IsDestroyed = false;
	GameObject fire2;
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider collider)
	{
		Time.timeScale = 1.0f;
		if(collider.gameObject.tag == "Enemy")
		{
			collider.gameObject.GetComponent<HelicopterMoveTo>().Health = 0;
			if(!HeliIsDamaged && collider.gameObject.GetComponent<HelicopterMoveTo>().Health <= Constants.EnemyHealth/2)
			{
				HeliIsDamaged = true;
				collider.gameObject.SendMessage("InitializeHeliDamageFire");
			}

			if( !collider.gameObject.GetComponent<HelicopterMoveTo>().isDestroyed && collider.gameObject.GetComponent<HelicopterMoveTo>().Health <= 0)
			{
				collider.gameObject.GetComponent<HelicopterMoveTo>().isDestroyed = true;
				collider.gameObject.SendMessage("InitailaizeFullFire");
				Destroy(collider.gameObject, 1.5f);
				Time.timeScale = 1.0f;
			}
		}
		else
		{
			Instantiate(HeliDestroyBlast, gameObject.transform.position, transform.rotation);
		}
		Destroy(gameObject);
		Time.timeScale = 1.0f;
	}
	/// <summary>
	/// This also covers removal by the 1.5-second timer when no trigger fired.
	/// </summary>
	void OnDestroy()
	{
		Time.timeScale = 1.0f;
	}
}
