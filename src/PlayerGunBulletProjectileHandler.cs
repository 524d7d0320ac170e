/*
 * Handles a gun bullet's one contact. On an Enemy it takes one point from the helicopter's
 * HelicopterMoveTo health, starts damage fire at or below half of Constants.EnemyHealth, and
 * starts full fire with destruction 2 seconds later at zero. On any other collider it leaves two
 * hole effects for 3 seconds. The bullet removes itself on contact, or after 2 seconds.
 */
using UnityEngine;

public class PlayerGunBulletProjectileHandler : MonoBehaviour {

	bool HeliIsDamaged = false;
	public GameObject HolesPrefab;
	public GameObject HolesPrefab1;
	GameObject heli;
	GameObject fire2;
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider collider)
	{

		Debug.Log("Colloider Type " + collider.gameObject.tag);
		if(collider.gameObject.tag == "Enemy")
		{
			Debug.Log("Colliding Heli");
			Debug.Log("Collider tag is " + collider.gameObject.name);
			Debug.Log("Heli Health "  + collider.gameObject.GetComponent<HelicopterMoveTo>().Health.ToString());
			collider.gameObject.GetComponent<HelicopterMoveTo>().Health--;
			Debug.Log("Colliding Heli" + collider.gameObject.GetComponent<HelicopterMoveTo>().Health);

			// Example: if EnemyHealth is 10, the hit that takes health from 6 to 5 is the first to
			// meet the half threshold and sends InitializeHeliDamageFire.
			if(!HeliIsDamaged && collider.gameObject.GetComponent<HelicopterMoveTo>().Health <= Constants.EnemyHealth/2)
			{
				HeliIsDamaged = true;
				collider.gameObject.SendMessage("InitializeHeliDamageFire");
			}

			// isDestroyed stops bullets that land during the 2-second destroy delay from
			// restarting the full fire or scheduling another Destroy.
			if(!collider.gameObject.GetComponent<HelicopterMoveTo>().isDestroyed && collider.gameObject.GetComponent<HelicopterMoveTo>().Health <= 0)
			{
				collider.gameObject.GetComponent<HelicopterMoveTo>().isDestroyed = true;
				collider.gameObject.SendMessage("InitailaizeFullFire");
				Destroy(collider.gameObject, 2);
			}
		}

		else
		{
			var clone= Instantiate(HolesPrefab, gameObject.transform.position, transform.rotation) as GameObject;
			var clone1 = Instantiate(HolesPrefab1, gameObject.transform.position, transform.rotation) as GameObject;
			Destroy(clone, 3);
			Destroy(clone1, 3);
		}
		
		Destroy(gameObject);
	}
}
