/*
 * Plays the helicopter audio only if the GAME_SOUNDS preference is 1, stops it on game over or
 * level completion, and restarts it otherwise.
 */
using UnityEngine;

public class HeliSound : MonoBehaviour {

	bool isSound = true;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(Constants.GAME_SOUNDS)==1)
		{
			audio.Play();
			isSound =true;
		}
		else
		{
			audio.Stop();
			isSound = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Constants.isGameOver)
		{
			audio.Stop();
		}
		else
		{
			if(Constants.IsLevelCompleted)
			{
				audio.Stop();
			}
			if(!Constants.IsLevelCompleted&& isSound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
		}
	}
}
