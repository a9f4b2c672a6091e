/*
 * Keeps one static AudioManager found by InitAudioObject, which has to run before any other method
 * here since all of them read or write its arrays and fields. Play remaps special sound types
 * before playing, the music methods start tracks or hand the beat to the manager's per-frame fade,
 * and the crowd methods only set targets that AudioManager eases toward each frame.
 */
using UnityEngine;

// This class functions as an extension to the AudioManager.
// It works as kind of a public-facing interface so that 
// other scripts only need to call one line to play a sound.

public class aud {
	
	public static AudioManager manager;
	
	public static void InitAudioObject () {
		manager = GameObject.Find("AudioPlayer").GetComponent<AudioManager>();
	}
	
	public static void Play (SoundType type) {
		
		if (type == SoundType.Swoosh4) {
			Debug.Log("swoosh4");
		}
		
		bool fullCheers = false;
		
		// CheersFull has no source of its own; it plays the Cheers source with a fixed pitch and
		// doubled volume.
		if (type == SoundType.CheersFull) {
			fullCheers = true;
			type = SoundType.Cheers;
		}
		
		// Aww returns before anything plays, so it is silent.
		if (type == SoundType.Aww) {
			return;
		}
		
		if (type != SoundType.None) {
			AudioSource sfx = manager.sound[(int)type];
			ulong sampleDelay = 0;

			if (type == SoundType.Swoosh2) {
				sampleDelay = 8000;
				manager.sound[(int)type].Play(sampleDelay);
			}
			else
				manager.sound[(int)type].Play();
		}
		
		
		// The random pitch is set after Play on the same source, so it applies from then on.
		if (type == SoundType.ClownHitEnemy || type == SoundType.ClownHitPlayer || type == SoundType.ClownHitWall) {
			manager.sound[(int)type].pitch = Random.Range(0.8f, 1.2f);
		}
		
		// Audio On Cheer Event. Affects pitch and volume only.
		if (type == SoundType.Cheers) {
			if (fullCheers) {
				manager.sound[(int)SoundType.Cheers].pitch = 1.08f;
				// Volume is 0.15 × score factor × 2, e.g. 0.6 when the score factor is 2; plain
				// cheers vary by ±8% instead.
				manager.sound[(int)SoundType.Cheers].volume = 0.15f * manager.crowdScoreFactor * 2.0f;
			}
			else {
				manager.sound[(int)SoundType.Cheers].pitch = Random.Range(0.94f, 1.06f);
				manager.sound[(int)SoundType.Cheers].volume = 0.15f * manager.crowdScoreFactor * Random.Range(0.92f, 1.08f);
			}
		}
	}
	
	public static void SetBioInfectionVolume (float Volume) {
		AudioSource sfx = manager.sound[(int)SoundType.BioInfection];
		manager.IdealBioInfectionVolume = Volume;
		// Each call closes half the gap: asking 1 from 0 gives 0.5, then 0.75; the source stops
		// below 0.05 and starts above it.
		manager.CurBioInfectionVolume = Mathf.Lerp(manager.CurBioInfectionVolume, manager.IdealBioInfectionVolume, 0.5f);
		sfx.volume = manager.CurBioInfectionVolume;
		
		if (manager.CurBioInfectionVolume < 0.05f && sfx.isPlaying) {
			sfx.Stop();
		}
		else if (manager.CurBioInfectionVolume > 0.05f && !sfx.isPlaying) {
			sfx.Play();
		}
	}
	
	public static void StartBioInfection() {
		AudioSource sfx = manager.sound[(int)SoundType.BioInfection];
		sfx.Play();
	}
	
	public static void StopBioInfection() {
		AudioSource sfx = manager.sound[(int)SoundType.BioInfection];
		if (sfx.isPlaying) {
			sfx.Stop();
		}
	}
	
	public static void StartMusic (MusicType type, float delay) {
		if (type != MusicType.None) {
			manager.music[(int)type].PlayDelayed(delay);
			manager.music[(int)type].loop = true;
			
			if (type == MusicType.Beat) {
				manager.BeatIsFading = false;
				// Resets volume and clears the fade flag so an earlier StopMusic fade doesn't cut
				// the restarted beat.
				manager.music[(int)type].volume = 1.0f;
			}
		}
	}
	
	public static void StopMusic () {
		for (int i = 0; i < manager.music.Length; i++) {
			if (manager.music[i] != null) {
				if (i == (int)MusicType.Menu) manager.music[i].Stop();
				if (i == (int)MusicType.Beat) manager.BeatIsFading = true;
			}
		}
	}
	
	public static void SetCrowdBaseVol (float vol) {
		manager.crowdBaseVolume = vol;
	}
	
	public static void SetCrowdScoreFactor (int totalLivesLeft, int startingLives) {
		
		// Lives per team round half of startingLives; e.g. 10 gives 5, so 2 or fewer lives left
		// gives factor 2, 5 or more gives 1, and 3 gives about 1.67.
		int maxPlayerLivesPerTeam = Mathf.RoundToInt(startingLives/2.0f);

		manager.crowdScoreFactor = Mathf.Lerp (2.0f, 1.0f, Mathf.InverseLerp(2, maxPlayerLivesPerTeam, totalLivesLeft));
	}
	
	public static void SetCrowdTimeFactor (float matchElapsedTime) {
		
	}
	
	public static void SetDialogFactor (bool isInDialogMode) {
		if (isInDialogMode) {
			manager.crowdDialogFactorIdeal = 0.5f;
		}
		else {
			manager.crowdDialogFactorIdeal = 1.0f;
		}
	}
	
	public static void ReportCrowdVictory() {
		SetCrowdBaseVol(volume.victoryWalla);
	}
	
	public static void ReportCrowdDefeat() {
		SetCrowdBaseVol(volume.defeatWalla);
	}
	
	public static void ReportCrowdEndMatchFadeout() {
		manager.crowdNextMatchFactorIdeal = 0.0f;
		manager.crowdNextMatchFactorFadeSpeed = 0.15f;
	}
	
	public static void ReportCrowdEndGameFadeout() {
		// Ends at half volume instead of silence and fades more slowly: from 1 it takes 10 s.
		manager.crowdNextMatchFactorIdeal = 0.5f;
		manager.crowdNextMatchFactorFadeSpeed = 0.05f;
	}
	
	public static void ResetCrowdEndgame () {
		
	}
	
	public static void ReportCrowdNewMatch () {
		manager.crowdNextMatchFactorIdeal = 1.0f;
		manager.crowdInitialLoudnessFactor = 2.0f;
	}
	
	public static void SetCrowdCheering (bool isCheering) {
		manager.crowdIsCheering = isCheering;
	}	
}

public class volume {					// These volumes are multipliers against any base values!
	public static float pregameWalla = 1.00f;
	public static float gameWalla = 1.00f;
	public static float victoryWalla = 1.00f;
	public static float defeatWalla = 1.00f;
}
