/*
 * Drives one gunship through a repeating cycle: spawn at a random start point, claim a free hover
 * point from the shared HeliPositionsController map, fly there, turn toward the player, fire a
 * burst, then move to another free point. iTween oncomplete callbacks chain the move to
 * LookAtPlayer and then to HeliStartFiring. While firing, Update spawns a bullet each time the 0.1
 * s timer reports and ends the burst when the 2 s timer reports. InitailaizeFullFire marks the
 * helicopter destroyed, stops its tweens and plays the blast.
 */
using UnityEngine;
using System.Collections.Generic;
public class HelicopterMoveTo : MonoBehaviour {

	public GameObject helispawn;
	public Transform[] heliPositions;
	int heliPositionIndex;
	Transform Player;
	List<int> heliPositionsAvailableIndexes = new List<int>();

	/// <summary>
	/// Start replaces this with a reference to the controller's dictionary, so writes here and
	/// through the controller reach the same map.
	/// </summary>
	Dictionary<int,bool> heliPositionsDictionary = new Dictionary<int,bool>();
	public AudioClip HeliGunSound;
	bool isheliFacingPlayer;
	bool isHeliFiring;
	public GameObject prefab_timer;
	private Timer heliFireTimer;
	private Timer heliFireDurationTimer ;

	public GameObject heliBulletPrefeb;

	public GameObject HeliFireDamage,HeliFireDestroy;
	public GameObject HeliDestroyBlast;
	bool isTutorialHeliDestroyed;
	public Transform[] heliInitialPositions;
	public bool isDestroyed;
	public float Health = Constants.EnemyHealth;
	bool isFiringSoundPlaying;


	// Use this for initialization
	void Start () {

		Debug.Log("Heli health is "+ Health);
		heliPositions = GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositions;
		heliPositionsDictionary = GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary;
		Player = GameObject.Find("Player").transform;
		heliInitialPositions = GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliInitialPositions;
		// Each helicopter instantiates its own pair of timers: 0.1 s between bullets and 2 s per
		// burst.
		heliFireTimer = CreateTimer(0.1f);
		heliFireDurationTimer = CreateTimer(2);
		int heliInitialPositionIndex = Random.Range(0, heliInitialPositions.Length);
		gameObject.transform.position =   heliInitialPositions[heliInitialPositionIndex].position;

		// Draws random indices until one is marked free, so at least one hover point must be free
		// for the loop to finish.
		heliPositionIndex = Random.Range(0, heliPositionsDictionary.Count);

		
		while(!heliPositionsDictionary[heliPositionIndex])
		{
			heliPositionIndex = Random.Range(0, heliPositionsDictionary.Count);
			Debug.Log("inside hereeeeeeeeeeeeeeeeeeeee");
		}
		// Marks the point taken so other helicopters skip it.
		heliPositionsDictionary[heliPositionIndex] = false;
		GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary[heliPositionIndex] = false;
		
		// Faces the destination first; at constant speed 75 the tween calls LookAtPlayer on this
		// object when it arrives.
		gameObject.transform.LookAt(heliPositions[heliPositionIndex].position  );
		iTween.MoveTo(gameObject,iTween.Hash("position",heliPositions[heliPositionIndex],"EaseType","linear","speed",75f ,"oncomplete","LookAtPlayer"));
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// While destroyed, the held hover point is marked free again every frame so other
		// helicopters can use it.
		if(isDestroyed)
		{
			GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary[heliPositionIndex] = true;
			HeliFireDestroy.SetActive(true);
			
			
		}
		if(!isDestroyed && isHeliFiring)
		{
			if(!isFiringSoundPlaying)
			{
				isFiringSoundPlaying = true;
				GameObject.Find("SoundManager").SendMessage("PlayHeliGunSound");
			}
			// Each bullet tweens to the player's position at the moment it is fired, reaching it
			// in 0.5 s.
			if(heliFireTimer.Toggle())
			{
				GameObject clone = (GameObject)Instantiate(heliBulletPrefeb, helispawn.transform.position,transform.rotation);
				iTween.MoveTo(clone,iTween.Hash("position",Player.position,"EaseType","linear","time",.5f));
			}
			// Clearing isFiringSoundPlaying lets the gun sound play again at the start of the next
			// burst.
			if(heliFireDurationTimer.Toggle())
			{
				isHeliFiring = false;
				isFiringSoundPlaying = false;
				HeliMoveToNextPosition();
			}
		}
	}
	
	/// <summary>
	/// Reached through iTween's oncomplete; it turns toward the player and then calls
	/// HeliStartFiring.
	/// </summary>
	void LookAtPlayer()
	{
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",Player,"oncomplete","HeliStartFiring"));
	}
	
	/// <summary>
	/// Both timers start together, so bullet interval and burst length are measured from the same
	/// moment.
	/// </summary>
	void HeliStartFiring()
	{
		heliFireTimer.StartTimer();
		heliFireDurationTimer.StartTimer();
		isHeliFiring = true;
	}
	
	/// <summary>
	/// The new index is drawn while the current point is still marked taken, so the helicopter
	/// never picks its own point and needs another free one.
	/// </summary>
	void HeliMoveToNextPosition()
	{
		heliFireTimer.Stop();
		heliFireDurationTimer.Stop();
		int previousPositionIndex = heliPositionIndex;
		
		heliPositionIndex = Random.Range(0, heliPositionsDictionary.Count);
		
		while(!heliPositionsDictionary[heliPositionIndex])
		{
			heliPositionIndex = Random.Range(0, heliPositionsDictionary.Count);
		}
		// The old point is freed only after the new one is chosen.
		heliPositionsDictionary[previousPositionIndex] = true;
		heliPositionsDictionary[heliPositionIndex] = false;
		GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary[heliPositionIndex] = false;
		GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary[previousPositionIndex] = true;

		iTween.LookTo(gameObject,heliPositions[heliPositionIndex].position  ,2f);
		iTween.MoveTo(gameObject,iTween.Hash("position",heliPositions[heliPositionIndex],"EaseType","linear","speed",75f ,"oncomplete","LookAtPlayer","time",.5f));
		
	}

	void InitializeHeliDamageFire()
	{
		HeliFireDamage.SetActive(true);
	}
	/// <summary>
	/// Destruction sequence: the flag makes Update stop firing and release the hover point, tweens
	/// halt, and the blast effect spawns where the helicopter is.
	/// </summary>
	void InitailaizeFullFire()
	{
		HeliFireDamage.SetActive(false);
		isDestroyed = true;

		isTutorialHeliDestroyed = true;
		iTween.Stop(gameObject);
		GameObject.Find("SoundManager").SendMessage("Play_HeliBlast_Sound");
		Instantiate(HeliDestroyBlast, gameObject.transform.position,transform.rotation);
		GameObject.Find("Broadcaster").GetComponent<EventBroadcaster>().HeliDestroyed();
		HeliFireDestroy.SetActive(true);
	}

	/// <summary>
	/// Instantiates the timer prefab at the origin and sets its duration.
	/// </summary>
	private Timer CreateTimer(float delay_)
	{
		GameObject o = (GameObject)Instantiate(prefab_timer,Vector3.zero,Quaternion.identity);
		Timer script = o.GetComponent<Timer>();
		script.SetTimeDuration(delay_);
		return script;
	}
	
	void BulletHit()
	{
		Health--;
	}
}
