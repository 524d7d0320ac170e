/*
 * Measures level time as Time.timeSinceLevelLoad minus the start mark and the total time spent
 * paused, and can report when a set interval has passed. StartTimer must run before readings
 * change. Calls to pause and resume should alternate, so that each paused span is added once.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	
	public bool isStarted;
	public bool isPaused;
	private float timeDelay;
	
	private double start 			= -1;
	private double startTime 		= -1;
	private double seconds 			= -1;
	private double start_paused_seconds = -1;
	private double paused_seconds 	= -1;

	public Timer()
	{
	}
	
	public void reset() {
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
		
		
	}
	public void StartTimer()
	{
		if(isStarted)
			return;
		
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void resume() {
		isPaused = false;
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	public void Increment(float t)
	{
		start += t;
		
		if(start > Time.timeSinceLevelLoad)
			reset();
	}
	public void Decrement(float t)
	{
		start -= t;
		
		if(start < 0)
			reset();
	}
	public int GetElapsedTime() {
		
		if(!isPaused && isStarted)
		{
			// Example: started at 10, paused for 3 seconds, now 25 gives 25 - 10 - 3 = 12. While
			// paused or stopped, the last computed value is returned, which is -1 before any
			// reading.
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		else
		{
			return (int) seconds;
		}
	}
	
	public float GetElapsedSeconds() {
		
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else
		{
			return (float) seconds;
		}
	}
	
	public bool Toggle() {
		
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Each true moves startTime to the current reading, so the next true needs another
			// timeDelay seconds.
			if(seconds - startTime >= timeDelay)
			{
				startTime=seconds;
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
}
