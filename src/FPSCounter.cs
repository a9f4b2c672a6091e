using UnityEngine;

public class FPSCounter : MonoBehaviour {
	
	private float windowStart;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;
	// Use this for initialization
	void Start () {
		windowStart = Time.time;
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		// This counts the frames in each window of about one second. lastFPS includes the frame
		// that closes the window.
		if(Time.time - windowStart <= 1) 
		{
			fps++;
		} 
		else
		{
			lastFPS = fps + 1;
			windowStart = Time.time;
			fps = 0;
		}
	}
	
	void OnGUI () {
		// The position is fixed in pixels at (450, 5).
		GUI.Label(new Rect(900/2,10/2,30,30), ""+ lastFPS, textStyle);
	}
}
