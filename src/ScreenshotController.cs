/*
 * Shows a series of full-screen textures, moving on one per left click and loading the Player
 * level after the last one.
 */
using UnityEngine;

public class ScreenshotController : MonoBehaviour {
	
	private int progress = 0;
	
	public Texture[] screenshots;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			progress += 1;
			// With an empty array, the first click loads Player and nothing is ever drawn.
			if (progress >= screenshots.Length)
				Application.LoadLevel("Player");
		}
		
	}
	void OnGUI()
	{
		if (progress < screenshots.Length)
		{
			Rect fillScreen = new Rect(0,0,Screen.width,Screen.height);
			GUI.DrawTexture(fillScreen, screenshots[progress]);
		}
	}
}
