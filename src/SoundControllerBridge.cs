using UnityEngine;

/// <summary>
/// Holds a master volume level, defaulting to 1.0.
/// </summary>
public class SoundControllerBridge : MonoBehaviour {
	
	private SoundController fireworksSoundController;

	
	public float MasterVolume					= 1.0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
