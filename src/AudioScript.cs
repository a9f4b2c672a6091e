/*
 * Owns every sound effect and music AudioSource: Start fills arrays indexed by the SoundType and
 * MusicType enums from named scene objects, then lets the static aud helper find this manager, and
 * aud's methods depend on that having run. Each frame it fades out the beat track while
 * BeatIsFading is set and recomputes the crowd ambience volume as a product of factors, each eased
 * toward an ideal value that aud's crowd methods set. The fireworks sound controller's master
 * volume follows the next-match factor.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public AudioSource menuMusicLoop;
	public AudioSource menuMusicIntro;
	
	public AudioSource[] sound;
	public AudioSource[] music;
	
	public float crowdVolume = 0.0f;
	/// <summary>
	/// Set by aud.SetCrowdCheering; gates both the loudness easing and whether the crowd is heard
	/// at all.
	/// </summary>
	public bool crowdIsCheering = false;
	
	public float crowdBaseVolume = 1.0f;
	/// <summary>
	/// Starts a match at 2 and eases toward 1 only while the crowd is cheering, so each match's
	/// crowd opens louder.
	/// </summary>
	public float crowdInitialLoudnessFactor = 2.0f;
	public float crowdFluxFactorIdeal = 1.0f;
	public float crowdFluxFactor = 1.0f;
	public float crowdScoreFactorIdeal = 1.0f;
	public float crowdScoreFactor = 1.0f;
	public float crowdNextMatchFactorIdeal = 1.0f;
	/// <summary>
	/// Rate per second at which crowdNextMatchFactor falls toward its ideal.
	/// </summary>
	public float crowdNextMatchFactorFadeSpeed = 1.0f;
	public float crowdNextMatchFactor = 1.0f;
	public float crowdDialogFactorIdeal = 1.0f;
	public float crowdDialogFactor = 1.0f;
	
	/// <summary>
	/// Scales the whole crowd mix and is also the lowest value a random flux ideal can take.
	/// </summary>
	public const float crowdMixVolume = 0.4f;
	
	public bool BeatIsFading = false;
	
	public float IdealBioInfectionVolume = 0.0f;
	public float CurBioInfectionVolume = 0.0f;
	
	
	
	SoundController fireworksSoundController;
	LogicController logic;
	
	void Start () {

		// Slots are sized by the enum's name count; values not looked up below, such as None and
		// CheersFull, stay null, and a missing scene object makes GetComponent throw.
		sound = new AudioSource[System.Enum.GetNames(typeof(SoundType)).Length];
		sound[(int)SoundType.IntroSwoosh] = GameObject.Find("SoundIntroSwoosh").GetComponent<AudioSource>();
		sound[(int)SoundType.Select1] = GameObject.Find("SoundSelect1").GetComponent<AudioSource>();
		sound[(int)SoundType.Select2] = GameObject.Find("SoundSelect2").GetComponent<AudioSource>();
		sound[(int)SoundType.Select3] = GameObject.Find("SoundSelect3").GetComponent<AudioSource>();
		sound[(int)SoundType.Select4] = GameObject.Find("SoundSelect4").GetComponent<AudioSource>();
		sound[(int)SoundType.Swoosh1] = GameObject.Find("SoundSwoosh1").GetComponent<AudioSource>();
		sound[(int)SoundType.Swoosh2] = GameObject.Find("SoundSwoosh2").GetComponent<AudioSource>();
		sound[(int)SoundType.Swoosh3] = GameObject.Find("SoundSwoosh3").GetComponent<AudioSource>();
		sound[(int)SoundType.Unlock] = GameObject.Find("SoundUnlock").GetComponent<AudioSource>();
		sound[(int)SoundType.VolumeTick] = GameObject.Find("SoundVolumeTick").GetComponent<AudioSource>();
		sound[(int)SoundType.CrowdAmbient] = GameObject.Find("SoundCrowdAmbient").GetComponent<AudioSource>();
		sound[(int)SoundType.Cheers] = GameObject.Find("SoundCheer1").GetComponent<AudioSource>();
		sound[(int)SoundType.Aww] = GameObject.Find("SoundAww").GetComponent<AudioSource>();
		sound[(int)SoundType.IntroRiser] = GameObject.Find("SoundIntroRiser").GetComponent<AudioSource>();
		sound[(int)SoundType.Score] = GameObject.Find("SoundScore").GetComponent<AudioSource>();
		sound[(int)SoundType.ScoreVictory] = GameObject.Find("SoundScoreVictory").GetComponent<AudioSource>();
		sound[(int)SoundType.ScoreEnemy] = GameObject.Find("SoundScoreEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.BallHitPlayer] = GameObject.Find("SoundBallHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.BallHitEnemy] = GameObject.Find("SoundBallHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.BallHitWall] = GameObject.Find("SoundBallHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.Detonation] = GameObject.Find("SoundDetonation").GetComponent<AudioSource>();
		sound[(int)SoundType.BioHitPlayer] = GameObject.Find("SoundBioHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.BioHitEnemy] = GameObject.Find("SoundBioHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.BioHitWall] = GameObject.Find("SoundBioHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.ClownHitPlayer] = GameObject.Find("SoundClownHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.ClownHitEnemy] = GameObject.Find("SoundClownHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.ClownHitWall] = GameObject.Find("SoundClownHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.PowerHitPlayer] = GameObject.Find("SoundPowerHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.PowerHitEnemy] = GameObject.Find("SoundPowerHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.PowerHitWall] = GameObject.Find("SoundPowerHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.NuclearHitPlayer] = GameObject.Find("SoundNuclearHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.NuclearHitEnemy] = GameObject.Find("SoundNuclearHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.NuclearHitWall] = GameObject.Find("SoundNuclearHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.EMPHitPlayer] = GameObject.Find("SoundEMPHitPlayer").GetComponent<AudioSource>();
		sound[(int)SoundType.EMPHitEnemy] = GameObject.Find("SoundEMPHitEnemy").GetComponent<AudioSource>();
		sound[(int)SoundType.EMPHitWall] = GameObject.Find("SoundEMPHitWall").GetComponent<AudioSource>();
		sound[(int)SoundType.Disabled] = GameObject.Find("SoundDisabled").GetComponent<AudioSource>();
		sound[(int)SoundType.ScoreScroll] = GameObject.Find("SoundScoreScroll").GetComponent<AudioSource>();
		sound[(int)SoundType.Swoosh4] = GameObject.Find("SoundSwoosh4").GetComponent<AudioSource>();
		sound[(int)SoundType.Swoosh5] = GameObject.Find("SoundSwoosh5").GetComponent<AudioSource>();
		sound[(int)SoundType.BioInfection] = GameObject.Find("SoundBioInfection").GetComponent<AudioSource>();
		
		
		// INITIALIZE MUSIC AUDIO
		
		music = new AudioSource[System.Enum.GetNames(typeof(MusicType)).Length];
		music[(int)MusicType.Menu] = GameObject.Find("MusicMenu").GetComponent<AudioSource>();
		music[(int)MusicType.Beat] = GameObject.Find("MusicBeat").GetComponent<AudioSource>();
		
		
		// aud locates its manager by the object name AudioPlayer, not by this reference.
		aud.InitAudioObject();
		
		fireworksSoundController=GameObject.Find ("_SoundController").GetComponent<SoundController>();
		logic=GameObject.Find ("GameLogic").GetComponent<LogicController>();
	}
	
	void Update () {
		
		UpdateCrowd();
		
		if (BeatIsFading == true) {
			AudioSource MusicTrack = music[(int)MusicType.Beat];
			if (MusicTrack.isPlaying == true) {
				// Fades 0.5 per second: from full volume the track stops after about 1.9 s, once
				// below 0.05.
				MusicTrack.volume -= 0.5f * Time.deltaTime;
				if (MusicTrack.volume < 0.05f) {
					MusicTrack.Stop();
				}
			}
		}
	}
	
	private void UpdateCrowd () {
			
		// Easing is per frame, not time-based: the dialog factor covers 20% of the gap each frame,
		// the flux factor only 0.5%.
		crowdDialogFactor = Mathf.Lerp(crowdDialogFactor, crowdDialogFactorIdeal, 0.2f);
		
		crowdFluxFactor = Mathf.Lerp (crowdFluxFactor, crowdFluxFactorIdeal, 0.005f);
		
		// Falls linearly and only while unpaused, but a higher ideal is taken at once by the else
		// branch; e.g. ideal 0 at speed 0.15 takes about 6.7 s from 1.
		if (crowdNextMatchFactor > crowdNextMatchFactorIdeal) {
			if (!logic.paused) {
				crowdNextMatchFactor -= crowdNextMatchFactorFadeSpeed * Time.deltaTime;
			}
		}
		else {
			crowdNextMatchFactor = crowdNextMatchFactorIdeal;
		}
		
		// On about one frame in a hundred a new flux target is drawn between 0.4 and 1.6.
		if (Random.Range(0.0f, 1.0f) > 0.99f) {
			crowdFluxFactorIdeal = Random.Range(crowdMixVolume, 1.6f);
		}
		
		if (crowdIsCheering) {
			crowdInitialLoudnessFactor = Mathf.Lerp(crowdInitialLoudnessFactor, 1.0f, 0.0025f);
		}
		
		// Example: base 1, loudness 2 and other factors 1 give 0.4 × 2 = 0.8; dialog mode halves
		// it to 0.4.
		float idealCrowdVol = crowdMixVolume * crowdDialogFactor * crowdFluxFactor * crowdBaseVolume * crowdInitialLoudnessFactor * crowdNextMatchFactor;
		
		if (crowdIsCheering) {
			crowdVolume = tools.Lerp(crowdVolume, idealCrowdVol, 0.1f);
		}
		else {
			// When not cheering, the volume eases to zero whatever the factors are.
			crowdVolume = tools.Lerp(crowdVolume, 0.0f, 0.1f);
		}
		
		AudioSource crowdAmbient = sound[(int)SoundType.CrowdAmbient];
		crowdAmbient.volume = crowdVolume;
		
		// Mute / Unmute Crowd ambience
		if (crowdVolume < 0.005f && crowdAmbient.isPlaying) {
			// The 0.005 threshold stops a near-silent loop and restarts it once the volume rises;
			// exactly 0.005 leaves playback as it is.
			crowdAmbient.Stop();
		}
		else if (crowdVolume > 0.005f && !crowdAmbient.isPlaying) {
			crowdAmbient.Play();
		}
		
		// Fireworks share the next-match fade, so they fade out with the crowd at match end.
		fireworksSoundController._masterVol = crowdNextMatchFactor;

	}
}
