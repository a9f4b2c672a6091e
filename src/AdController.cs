/*
 * Starts the Unity Ads service with a platform-specific game id when the component starts, and
 * lets callers check and show a rewarded video from one fixed zone, storing how it ended in
 * lastResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdController : MonoBehaviour {
    public AdResult lastResult;

	// Use this for initialization
	void Start () {
		
		string gameId = "YOUR_ANDROID_GAME_ID";
        
        // Platforms other than Android and iPhone keep the id set just above.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                gameId = "YOUR_ANDROID_GAME_ID";
                break;
            case RuntimePlatform.IPhonePlayer:
                gameId = "YOUR_IOS_GAME_ID";
                break;
        }
        
        if (Advertisement.isSupported)
        {
            Advertisement.debugLevel = Advertisement.DebugLevel.ERROR;
            Advertisement.Initialize(gameId, false);
        }
	}

    public bool IsAdReady()
    {
        return Advertisement.isReady("rewardedVideoZone");
    }

    public void Show()
    {
        // When the zone isn't ready, nothing is shown and lastResult keeps its previous value.
        if (IsAdReady())
        {
            Advertisement.Show("rewardedVideoZone", new ShowOptions{
                pause = false,
                resultCallback = AdDone});
        }
    }

    public void AdDone(ShowResult result)
    {
        string s = result.ToString();

        // Matches on the result's name; any name not listed counts as Failed.
        switch (s)
        {
            case "Failed":
                lastResult = AdResult.Failed;
                break;
            case "Skipped":
                lastResult = AdResult.Skipped;
                break;
            case "Finished":
                lastResult = AdResult.Finished;
                break;
            default:
                lastResult = AdResult.Failed;
                break;
        }
    }
}
