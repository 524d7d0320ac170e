/*
 * Holds static state and tuning values that scene scripts read and write directly: health and
 * score amounts, PlayerPrefs key strings, game-state flags, the level number and the current gun
 * type.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	
	public static float PlayerHealth;
	public static float EnemyHealth=25;
	/// <summary>
	/// GameControllerScript copies this into PlayerHealth at game start, and flashes the blood
	/// overlay while health is below a third of it.
	/// </summary>
	public static float playerTotalHealth = 500;
	public static float SoldierHealth = 2;
	public static float HeliBulletHitPlayerHealthFactor = 2;
	public static float SoldierBulletHitPlayerHealthFactor = 1;

	public static float Score;
	public static float HELI_DESTROY_SCORE = 200;
	public static float ENEMY_SOLDIER_SCORE = 100;

	/// <summary>
	/// These strings are PlayerPrefs keys; BEST_SCORE and LEVELS_UNLOCKED are read and written by
	/// GameControllerScript.
	/// </summary>
	public static string PLAY_FIRST_TIME = "play_first_time";
	public static string LEVELS_UNLOCKED ="levels_unlocked";
	public static string GAME_PACKAGE_NAME="com.fenleren.gunship.combat.shooter";
	public static string GAME_SOUNDS ="game_sound";
	public static string GAME_MUSIC="game_music";
	public static string BEST_SCORE="best_score";
	public static string RATE="rate";

	private static int taregetNoOfLevelHelis;
	private static int noOfHelisDestroyed;

	public static bool isGameOver;
	public static bool IsLevelCompleted;
	public static bool isGamePaused;
	public static bool IsWaveCompleted;

	/// <summary>
	/// InitializeLevel maps LevelCount 1 to 10 onto that many helicopters to destroy.
	/// </summary>
	public static int LevelCount;
	public static float TimeForWave ;

	public static GUN_TYPE CurrentGunType;

}
