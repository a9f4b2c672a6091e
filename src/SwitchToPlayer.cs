/*
 * Moves to the Player scene. On first run it preloads the scene with activation held and shows a
 * message; otherwise it loads the scene at once. ReadyForNextScene records the message as shown
 * and lets the scene switch.
 */
using UnityEngine;

public class SwitchToPlayer : MonoBehaviour {
	private AsyncOperation loadTask;
	public GameObject ArcLordMessage;
	public GameObject FiveStarMessage;
	public GameObject[] ArcLordLabels;


	// Use this for initialization
	void Start () {
		if(PlayerData.HasInitialMessageBeenShown() == false){
			loadTask = Application.LoadLevelAsync("Player");
			loadTask.allowSceneActivation = false;
			ArcLordMessage.SetActive(true);
		}else{
			Application.LoadLevel("Player");
		}
	}

	public void ReadyForNextScene()
	{
		PlayerData.ReportInitialMessageShown();
		// Without a held preload, as when Start took the direct path, the scene is loaded
		// synchronously.
		if (loadTask != null)
		{
			loadTask.allowSceneActivation = true;
		}
		else
		{
			Application.LoadLevel("Player");
		}
	}

	/// <summary>
	/// True once every label's fader is at full alpha or fading out, and also true for an empty
	/// array.
	/// </summary>
	public bool ReadyForFadeout()
	{
		bool ready = true;
		for (int i = 0; i < ArcLordLabels.Length; i++)
		{
			FadeLabel fader = ArcLordLabels[i].GetComponent<FadeLabel>();
			if (fader.mode != FadeLabel.AnimationMode.FullAlpha && fader.mode != FadeLabel.AnimationMode.FadeOut)
			{
				ready = false;
			}
		}
		return ready;
	}
}
