/*
 * Schedules the intro half a second ahead and starts the loop where it ends.
 */
using UnityEngine;

public class MusicLooper: MonoBehaviour 
{
	public AudioSource intro; 
	public AudioSource loop;
	
	void Start () 
	{
		// Both clips are timed from one DSP-clock value, and the half-second lead gives the audio
		// system time to queue them, so the loop starts exactly when the intro's length has
		// elapsed rather than a frame late.
		double start = AudioSettings.dspTime + 0.5;
		intro.PlayScheduled (start);
		loop.PlayScheduled (start + intro.clip.length);
	}
	void Update()
	{
	}
}
