/*
 * Main menu: at start it loads ads, sets timeScale to 1, reads the sound and music preferences
 * (writing 1 for missing keys), shows the matching on/off buttons, and plays or stops the menu
 * music. On mouse release it raycasts from camera1 and dispatches by tag to play, the sound
 * toggle, the music toggle or rate; Escape quits. The toggles flip the cached flag, swap button
 * visibility and save 0 or 1 to PlayerPrefs.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GameObject PlayButton;
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;
	public GameObject MusicOnButton;
	public GameObject MusicOffButton;
	public GameObject RateButton;
	public Camera camera1;
	
	private bool isMusicOn = true;
	private bool isSoundOn = true;
	
	
	// Use this for initialization
	void Start () {
		AdNetwork.loadAdNetwork();
		AdMob.showInterstitial();
		// timeScale persists across scene loads, so resetting it keeps time-based code running at
		// normal speed here.
		Time.timeScale = 1;
		if(!PlayerPrefs.HasKey(Constants.LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.LEVELS_UNLOCKED,1);
		}
		GetGameSettingValues();
		if(isSoundOn)
		{
			SoundOffButton.SetActive(false);
			SoundOnButton.SetActive(true);
		}
		else
		{
			SoundOffButton.SetActive(true);
			SoundOnButton.SetActive(false);
		}		
		if(isMusicOn)
		{
			MusicOnButton.SetActive(true);
			MusicOffButton.SetActive(false);
			audio.Play();
		}
		else
		{
			MusicOnButton.SetActive(false);
			MusicOffButton.SetActive(true);
			audio.Stop();
		}
	}
	
	/// <summary>
	/// For a missing key, 1 is written and the cached flag keeps its default of true, so a first
	/// run counts as sound and music on.
	/// </summary>
	void GetGameSettingValues()
	{
		if(!PlayerPrefs.HasKey(Constants.LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.LEVELS_UNLOCKED,1);
		}

		if(PlayerPrefs.HasKey(Constants.GAME_MUSIC))
		{
			if(PlayerPrefs.GetInt(Constants.GAME_MUSIC)==1)
			{
				isMusicOn = true;
			}
			else
			{
				isMusicOn = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt(Constants.GAME_MUSIC,1);
		}
		if(PlayerPrefs.HasKey(Constants.GAME_SOUNDS))
		{
			if(PlayerPrefs.GetInt(Constants.GAME_SOUNDS)==1)
			{
				isSoundOn = true;
			}
			else
			{
				isSoundOn = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt(Constants.GAME_SOUNDS,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		// Acting on button release, not press.
		if(Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = camera1.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray,out hit))
			{
				Debug.Log("button hit "+ hit.collider.tag);
				if(hit.collider.tag == "PlayButton")
				{
					Application.LoadLevel("SelectLevel");
					Debug.Log("PLay");
				}	
				if(hit.collider.tag == "SoundButton")
				{
					Debug.Log("Sound button Click");
					SetSoundSettings();
				}
				if(hit.collider.tag == "MusicButton")
				{
					Debug.Log("Music button Click");
					SetMusicSettings();
				}
				if(hit.collider.tag == "RateButton")
				{
					Debug.Log("Rate button Click");
					RateApp();
				}
			}
		}
	}

	void RateApp()
	{
		Application.OpenURL("market://details?id="+ Constants.GAME_PACKAGE_NAME);
		PlayerPrefs.SetInt(Constants.RATE	,1);
		RateButton.SetActive(false);

	}
	/// <summary>
	/// Only this menu's buttons and the saved preference change; scripts such as HeliSound read
	/// GAME_SOUNDS when they start.
	/// </summary>
	void SetSoundSettings()
	{
		if(isSoundOn)
		{
			isSoundOn = false;
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
			PlayerPrefs.SetInt(Constants.GAME_SOUNDS,0);
		}
		else
		{
			isSoundOn = true;
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
			PlayerPrefs.SetInt(Constants.GAME_SOUNDS,1);
		}
	}
	
	/// <summary>
	/// Unlike the sound toggle, this also starts or stops this object's audio immediately.
	/// </summary>
	void SetMusicSettings()
	{
		if(isMusicOn)
		{
			isMusicOn = false;
			MusicOnButton.SetActive(false);
			MusicOffButton.SetActive(true);
			audio.Stop();
			PlayerPrefs.SetInt(Constants.GAME_MUSIC,0);
		}
		else
		{
			isMusicOn = true;
			MusicOnButton.SetActive(true);
			MusicOffButton.SetActive(false);
			audio.Play();
			PlayerPrefs.SetInt(Constants.GAME_MUSIC,1);
		}
	}
}
