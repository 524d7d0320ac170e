/*
 * Reads the music and sound settings from PlayerPrefs once at start, and plays or stops the
 * attached AudioSource's own clip for music. It then plays the clip for each message other objects
 * send as a one-shot on that source, but only while sounds are on.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour {

	public AudioClip PlayerGunSound;
	public AudioClip HeliGunSound;
	public AudioClip HeliBlastSound;
	public AudioClip RPGFireSound;

	private bool isSound = true;
	private bool isMusic = true;

	// Use this for initialization
	void Start () {

		// Any stored value other than 1, including the 0 returned for a missing key, turns music
		// off.
		if( PlayerPrefs.GetInt(Constants.GAME_MUSIC) == 1) {
			
			audio.Play();
			isMusic = true;
		} else {
			audio.Stop();
			isMusic = false;
		}

		if( PlayerPrefs.GetInt(Constants.GAME_SOUNDS) == 1) {
			isSound = true;
		} else {
			isSound = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void PlayPlayerGunSound()
	{
		if(isSound )
		{
			print("in player sound play ");
			audio.PlayOneShot(PlayerGunSound);
		}
	}

	void PlayLauncherFireSound()
	{
		if(isSound )
		{
			audio.PlayOneShot(RPGFireSound);
		}
	}

	void PlayHeliGunSound()

	{
		if(isSound )
		{
			audio.PlayOneShot(HeliGunSound);
		}
	}

	void Play_HeliBlast_Sound()
	{
		if(isSound )
		{
			audio.PlayOneShot(HeliBlastSound);
		}
	}
}
