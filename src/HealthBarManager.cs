/*
 * Shrinks a health bar when EventBroadcaster raises BulletCollidingPlayer, subscribing in Start
 * and unsubscribing in OnDestroy; once the game is over the bar is hidden instead.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour {
	
	public GameObject HealthBar;
	
	Renderer renderer ;
	
	// Use this for initialization
	void Start () {
		renderer = HealthBar.GetComponent<Renderer>();
		EventBroadcaster.BulletCollidingPlayer+=ManageHealthBar;
	}
	
	void OnDestroy () {
		EventBroadcaster.BulletCollidingPlayer-=ManageHealthBar;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void ManageHealthBar() 
	{  
		// Each hit takes the ratio of hit damage to total player health off the bar's X scale.
		float deductor = Constants.HeliBulletHitPlayerHealthFactor/Constants.playerTotalHealth;
        if (HealthBar)
        {
            if (!Constants.isGameOver)
            {
                HealthBar.transform.localScale += new Vector3(-deductor, 0, 0);
            }
            else
            {
                HealthBar.SetActive(false);
            }
        }
	}
}
