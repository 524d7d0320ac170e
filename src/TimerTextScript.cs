/*
 * Counts down from Constants.TimeForWave and shows minutes:seconds. Each frame it lowers both its
 * own copy and the shared constant. Setting RestartTimer reloads the copy from the constant for
 * one frame.
 */
using UnityEngine;

public class TimerTextScript : MonoBehaviour {
	public TextMesh TimerMinutesText;
	public float Timing = 0;
	private float TimerForMinutes;
	private float TimerForSeconds;
	public bool RestartTimer;
	void Start () {
		Timing = Constants.TimeForWave;
	}
	
	// Update is called once per frame
	void Update () {
		if(!RestartTimer)
		{
				Timing -= Time.deltaTime;
				Constants.TimeForWave -= Time.deltaTime;
				
				TimerForMinutes = Mathf.Floor(Timing / 60);
				// Example: 125.4 seconds shows 2:5, because the seconds are not zero-padded.
				TimerForSeconds = Mathf.Floor(Timing % 60);
				TimerMinutesText.text = TimerForMinutes.ToString() + ":" + TimerForSeconds.ToString();
			}
		else{
			Timing = Constants.TimeForWave;
			RestartTimer = false;
		}
	}
}
