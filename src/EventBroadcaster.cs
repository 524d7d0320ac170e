/*
 * Relays game events through static events, so listeners subscribe on the class rather than an
 * instance; each public method raises its matching event to every subscriber.
 */
using UnityEngine;
public class EventBroadcaster: MonoBehaviour {

	public delegate void EventAction();
	public static event EventAction HeliDestroyedEventMsg;
	public static event EventAction  EnemySoldierDestroyedEventMsg;
	public static event EventAction BulletCollidingPlayer;
	public static event EventAction SoldierBulletCollidingPlayerEvent;
	public static event EventAction NewLevelStartedEvent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// GameControllerScript counts a kill and adds score when this event is raised.
	/// </summary>
	public void HeliDestroyed()
	{
		HeliDestroyedEventMsg();
	}

	public void EnemyDestroyed()
	{
		EnemySoldierDestroyedEventMsg();
	}

	public void BulletCollidePlayer()
	{
		BulletCollidingPlayer();
	}

	public void SoldierBulletCollidePlayer()
	{
		SoldierBulletCollidingPlayerEvent();
	}

	public void NewLevelStarted()
	{
		NewLevelStartedEvent();
	}
}
