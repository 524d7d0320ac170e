using UnityEngine;

public class LevelscreenSoundsourcescript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey(Constants.GAME_MUSIC))
		{
			if(PlayerPrefs.GetInt(Constants.GAME_MUSIC)==1)
				audio.Play();
			else
				audio.Stop();
			
			
		}
		else
		{
			PlayerPrefs.SetInt(Constants.GAME_MUSIC,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
