/*
 * Runs a level: it resets health and guns, spawns the level's helicopters, counts kills from
 * EventBroadcaster, and switches between playing, level complete, game over and paused through
 * Constants flags, Time.timeScale and UI layers. Start loads the best score and creates the
 * blood-screen timer before InitializeLevel spawns helis. Update checks each frame for a
 * low-health blood flash, level completion or game over. Completing a level unlocks the next one
 * in PlayerPrefs and, after a delay, shows the completion layer; the wave animation chain then
 * calls InitializeLevel again.
 */
using UnityEngine;
using System.Collections;

public class GameControllerScript : MonoBehaviour {

	

	

	/// <summary>
	/// Score grows per kill and is not reset by InitializeLevel, so it accumulates across levels
	/// until the scene reloads.
	/// </summary>
	public float Score;
	public float BestScore;

	public int taregetNoOfLevelHelis;
	public int noOfHelisDestroyed;

	public int LauncherMissileCount;

	public int TargetNoOfLevelEnemies;
	public int NoOfEnemiesDestroyed;

	public bool MiniGunUnLocked;
	public bool LauncherUnLocked;

	public GameObject LevelCompletionLayer;
	public GameObject HudLayer;
	public GameObject onScreenBlood;
	public GameObject prefab_timer;
	
	private Timer BloodScreenTimer;

	public GameObject LauncherCountLayer;
	public GameObject LauncherMissile;
	public GameObject Bazooka;
	public GameObject MiniGun;
	public GameObject HeliPrefab;

	public GameObject GameOverLayer;
	public GameObject WaveCompletedLayer;
	public GameObject GamePausedLayer;

	/// <summary>
	/// Missile count is restored to this at each game and level start.
	/// </summary>
	public int TotalLaunchersAvailable =3;
	private int currentLevel;
	// Use this for initialization
	void Start () {

		HudLayer.SetActive(true);
		LauncherCountLayer.SetActive(false);

		// On first run the stored best is created as 0 and BestScore keeps its default; on later
		// runs it is loaded from PlayerPrefs.
		if (!PlayerPrefs.HasKey(Constants.BEST_SCORE))
						PlayerPrefs.SetFloat (Constants.BEST_SCORE, 0);
		else
						BestScore = PlayerPrefs.GetFloat (Constants.BEST_SCORE);

		// Update calls ShowHeadShot only on frames where this 3-second timer's Toggle returns
		// true, which paces the blood flash.
		BloodScreenTimer = CreateTimer (3f);
		BloodScreenTimer.StartTimer();
		InitializeGameValues ();
		
		InitializeLevel ();


	}

	public void InitializeGameValues()
	{

		// Static state carries over between scene loads, so it is reset here; each game starts
		// with the minigun and full health.
		Constants.CurrentGunType = GUN_TYPE.MINIGUN;
		Constants.PlayerHealth = Constants.playerTotalHealth;		
		Constants.isGameOver = false;
		Constants.isGamePaused = false;
		LauncherMissileCount = TotalLaunchersAvailable;

	}

	void CalculateScore(ENEMY_TYPE type)
	{
		if (type == ENEMY_TYPE.HELI) {
			Score += Constants.HELI_DESTROY_SCORE;
		}
		else if(type == ENEMY_TYPE.ENEMY_SOLDIER)
		{
			Score += Constants.ENEMY_SOLDIER_SCORE;
		}

	}
	/// <summary>
	/// Pairing subscription in OnEnable with removal in OnDisable stops the static events from
	/// reaching this object while it is disabled.
	/// </summary>
	void OnEnable()
	{
		EventBroadcaster.HeliDestroyedEventMsg += HeliDestroyed;
		EventBroadcaster.NewLevelStartedEvent += NewLevelStarted;
	}

	void NewLevelStarted()
	{

	}
	void OnDisable()
	{
		EventBroadcaster.HeliDestroyedEventMsg -= HeliDestroyed;
		EventBroadcaster.NewLevelStartedEvent -= NewLevelStarted;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("MainMenuScene");
		}

		// Example: with playerTotalHealth 500, the flash can play once health drops below about
		// 166.7.
		if(Constants.PlayerHealth < Constants.playerTotalHealth / 3 && BloodScreenTimer.Toggle())
		{
			ShowHeadShot();
			Debug.Log("Firing bullet new ");
		}
		
		// IsLevelCompleted latches, so StartNewLevel runs once per level until InitializeLevel
		// clears it. Game over comes once health is down to zero.
		if(Constants.PlayerHealth > 0 && !Constants.IsLevelCompleted && noOfHelisDestroyed == taregetNoOfLevelHelis)
		{
						Constants.IsLevelCompleted = true;
			StartNewLevel ();
				}else if(Constants.PlayerHealth <= 0 && !Constants.isGameOver)
		{
			GameOver ();
		}



	}



	void InitializeGame()
	{

	}

	 public void InitializeLevel()
	{
		Debug.Log("Level is initialized");
		Debug.Log("Level count value is "+Constants.LevelCount);
		Constants.IsLevelCompleted = false;
		Constants.isGameOver = false;
		// The kill count is cleared before the target is set, so Update sees completion only after
		// this level's full target is destroyed.
		noOfHelisDestroyed  = 0;
		LauncherMissileCount = TotalLaunchersAvailable;

		Time.timeScale = 1;
		// Levels 1 to 10 set a target equal to the level number; any other LevelCount leaves the
		// previous target unchanged.
		if(Constants.LevelCount == 1)
		{
          taregetNoOfLevelHelis = 1;
		}
		
		if(Constants.LevelCount == 2)
		{
			taregetNoOfLevelHelis = 2;
			Debug.Log("coming inside target variable");
		}  
		
		if(Constants.LevelCount == 3)
		{ 
			taregetNoOfLevelHelis = 3;
		}  
		
		if(Constants.LevelCount == 4)
		{
			taregetNoOfLevelHelis = 4;
		}  
		
		if(Constants.LevelCount == 5)
		{
			taregetNoOfLevelHelis = 5;
		} 
		
		if(Constants.LevelCount == 6)
		{ 
			taregetNoOfLevelHelis = 6;
		}
		
		if(Constants.LevelCount == 7)
		{ 
			taregetNoOfLevelHelis = 7;
		} 
		
		if(Constants.LevelCount == 8)
		{ 
			taregetNoOfLevelHelis = 8;
		} 
		
		if(Constants.LevelCount == 9)
		{  
			taregetNoOfLevelHelis = 9;
		}
		
		if(Constants.LevelCount == 10)
		{ 
			taregetNoOfLevelHelis = 10;
		}


		
	

		Debug.Log("Target Level helis"+TargetNoOfLevelEnemies);

		// Spawns one HeliPrefab clone for each heli in the target.
		for(int i=0;i<  taregetNoOfLevelHelis; i++)
		{
			
			if(HeliPrefab != null)
			{
				Debug.Log("Producing Clones");
				Instantiate(HeliPrefab);
				
			}
		}

	}

	/// <summary>
	/// Runs on HeliDestroyedEventMsg: each destroyed heli adds one kill and HELI_DESTROY_SCORE
	/// (200) points.
	/// </summary>
	public void HeliDestroyed()
	{
		noOfHelisDestroyed += 1;	
		CalculateScore(ENEMY_TYPE.HELI);
	}



	 /// <summary>
	 /// Makes the same health and kill check as Update, but without the IsLevelCompleted guard.
	 /// </summary>
	 public void CheckLevelCompleted()
	{

		if(Constants.PlayerHealth > 0 && noOfHelisDestroyed == taregetNoOfLevelHelis)
		{
						Constants.IsLevelCompleted = true;
			StartNewLevel ();
				}
	}

	 /// <summary>
	 /// Shows one weapon model for the current gun type; the launcher count layer is visible only
	 /// with the RPG launcher.
	 /// </summary>
	 public void SetCurrentGun()
	{

		if(Constants.CurrentGunType == GUN_TYPE.MINIGUN)
		{
			Bazooka.SetActive(false);
			MiniGun.SetActive(true);
			LauncherCountLayer.SetActive(false);
		}

		if(Constants.CurrentGunType == GUN_TYPE.RPG_LAUNCHER)
		{
			Bazooka.SetActive(true);
			MiniGun.SetActive(false);
			LauncherCountLayer.SetActive(true);
		}
			
	}

	/// <summary>
	/// A timeScale of 0 freezes scaled time, so gameplay stops; the best score is saved only when
	/// Score beats the stored value.
	/// </summary>
	public void GameOver()
	{

		HudLayer.SetActive (false);
		Constants.isGameOver = true;
		GameOverLayer.SetActive (true);
		Time.timeScale = 0;
		AdMob.showInterstitial ();
		if (Score > PlayerPrefs.GetFloat(Constants.BEST_SCORE)) {
			PlayerPrefs.SetFloat (Constants.BEST_SCORE, Score);
			BestScore = Score;		
				} 
	}

	public void GamePaused()
	{
		HudLayer.SetActive (false);
		Constants.isGamePaused = true;
		GamePausedLayer.SetActive (true);
		Time.timeScale = 0;
		AdMob.showInterstitial ();
	}

	public void GameResume()
	{
		HudLayer.SetActive (true);
		Constants.isGamePaused = false;
		GamePausedLayer.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// isGameOver is static and survives the scene load, so it is cleared before the scene
	/// restarts.
	/// </summary>
	public void GameReload()
	{
		Constants.isGameOver=false;
		Application.LoadLevel ("main_scene");
	}

	public void GoToMainMenu()
	{
		Application.LoadLevel ("MainMenuScene");
	}

	public void RateApp()
	{
		Debug.Log ("Rate App Clicked");
	}
/// <summary>
/// Adds one unlocked level only when the stored count is at most the current level. Example: stored
/// 2 at LevelCount 2 becomes 3, while stored 3 at LevelCount 2 stays 3.
/// </summary>
void StartNewLevel()
	{
		HudLayer.SetActive (false);


		if (PlayerPrefs.GetInt (Constants.LEVELS_UNLOCKED) <= Constants.LevelCount) {
			PlayerPrefs.SetInt (Constants.LEVELS_UNLOCKED, PlayerPrefs.GetInt (Constants.LEVELS_UNLOCKED) + 1);
				}
		StartCoroutine (LevelComp ());
	}

	 /// <summary>
	 /// WaitForSeconds counts scaled time, so this waits five seconds of play before freezing time
	 /// and showing the completion layer.
	 /// </summary>
	 IEnumerator LevelComp()
	{
		yield return new WaitForSeconds(5);
		
		HudLayer.SetActive(true);
		Time.timeScale = 0;
		LevelCompletionLayer.SetActive(true);
		AdMob.showInterstitial ();
	}

	/// <summary>
	/// Slides WaveCompleted 11.2 units left after 1.2 s; its oncomplete slides it back after 2 s
	/// and then calls InitializeLevel.
	/// </summary>
	public void StartNewLevelAnimation()
	{
		GameObject wave = GameObject.Find ("WaveCompleted");
		 iTween.MoveBy(wave, iTween.Hash("x", -11.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.2f,"oncomplete","StopAnimationAndStartNewLevel","oncompletetarget",gameObject));
	}

	public void StopAnimationAndStartNewLevel()
	{
		GameObject wave = GameObject.Find ("WaveCompleted");
		iTween.MoveBy(wave, iTween.Hash("x", 11.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 2.0f,"oncomplete","InitializeLevel","oncompletetarget",gameObject));
	}

	

	/// <summary>
	/// Snaps the overlay to transparent, fades it in over 0.2 s after a 0.1 s delay, then fades it
	/// out again after 0.6 s.
	/// </summary>
	private void ShowHeadShot()
	{

		onScreenBlood.SetActive(true);
		iTween.FadeTo( onScreenBlood, iTween.Hash("alpha",0,"time",0));
		
		iTween.FadeTo( onScreenBlood, iTween.Hash("alpha",1,"oncompletetarget",gameObject,"delay",0.1,"time",0.2));	
		iTween.FadeTo( onScreenBlood, iTween.Hash("alpha",0,"oncompletetarget",gameObject,"delay",0.6));
		
	}

	/// <summary>
	/// Instantiates prefab_timer at the origin and sets its Timer component to the given duration
	/// in seconds.
	/// </summary>
	private Timer CreateTimer (float delay_)
	{
		GameObject timer_gameObject = (GameObject) Instantiate (prefab_timer,Vector3.zero, Quaternion.identity);
		Timer timer = timer_gameObject.GetComponent<Timer> ();
		timer.SetTimeDuration (delay_);
		return timer;
	}
}
