/*
 * Static version of the ad flow: Initialize chooses a game id by platform and starts the ads
 * service where supported, StartShowing shows the default placement with pause on, and AdDone
 * writes the outcome to the shared lastResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManagerOld {

    /// <summary>
    /// Starts as Failed, so reading it before any ad has ended reads as a failure.
    /// </summary>
    public static AdResult lastResult = AdResult.Failed;

	public static void Initialize () {

		string gameId = string.Empty;
		
		switch (Application.platform)
		{
		    case RuntimePlatform.Android:
		        gameId = "YOUR_ANDROID_GAME_ID";
		        break;
		    case RuntimePlatform.IPhonePlayer:
                gameId = string.Empty;
                break;
		}
		
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId, false);
		}
	}

	/// <summary>
	/// Returns true in every case, without asking the ads service.
	/// </summary>
	public static bool ReadyToShow () {
            return (true);
	}
	
    public static void StartShowing()
    {
        ShowOptions so = new ShowOptions();
        so.pause = true;
        so.resultCallback = (result) => AdDone(result);
        Advertisement.Show(null, so);    
    }

    public static void AdDone(ShowResult result)
    {
        string s = result.ToString();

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
