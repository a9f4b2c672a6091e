/*
 * Saves a running match to PlayerPrefs and later restores it in stages. SaveGame writes the match
 * counters, paddle damage, the enemy skill profile, the name roster and every splortch, and sets
 * the SaveComplete flag last. When the game starts, ReportAwake arms a one-shot check, and
 * PrepareRestoreGame reads SaveComplete to set isLoading; when it is set, it starts a match for
 * the saved league. The caller then asks RestoreSubset for each LoadSubset it needs, and each call
 * does nothing unless isLoading is true. The logic and ball references live in static fields
 * shared by every method, so SaveGame or PrepareRestoreGame must run before anything that reads
 * them.
 */
using UnityEngine;

public class SaveLoad
{
	// local variables
	private static LogicController logic;
    /// <summary>
    /// Set together with logic above by SaveGame and PrepareRestoreGame, and read by the refund,
    /// restore and splortch helpers. Both stay null until one of those two methods has run.
    /// </summary>
    private static BallController ball;
    /// <summary>
    /// One-shot latch: ReportAwake sets it and every PrepareRestoreGame call clears it, so a save
    /// is checked at most once for each ReportAwake.
    /// </summary>
    private static bool shouldCheckForRestore = false;

    // Public getter, protected setter
    public static bool isLoading { get; protected set; }

	// save the game
    public static void SaveGame(LogicController logic_, BallController ball_, bool lockBall) 
	{
		// Cached so the parameterless helpers SaveSplortches and SaveAutoRefundAmount can reach
		// the controllers.
		logic = logic_;
		ball = ball_;
        // A save means a live match rather than a restore, so RestoreSubset does nothing until
        // PrepareRestoreGame sets the flag again.
        isLoading = false;

        // save data
        PlayerData.SetLeagueProgress(logic.leagueType, logic.difficulty.match);
        // Round and League are read back by the Difficulty subset, and League is also read by
        // PrepareRestoreGame to choose the tournament to start.
        PlayerPrefs.SetInt(SaveFlag.Round, logic.difficulty.match);
        PlayerPrefs.SetInt(SaveFlag.League, (int)logic.leagueType);
        // Both life counts are read again on restore to derive pastClown; if either is 0, most
        // match state is not restored.
        PlayerPrefs.SetInt(SaveFlag.PlayerLives, logic.playerLives);
        PlayerPrefs.SetInt(SaveFlag.EnemyLives, logic.enemyLives);
        // Enums are stored as their int values and bools as 1 or 0. The restore compares against
        // 1, so any other stored value reads back as false.
        PlayerPrefs.SetInt(SaveFlag.Turn, (int)logic.turn);
        PlayerPrefs.SetInt(SaveFlag.BallType, (int)ball.type);
        PlayerPrefs.SetInt(SaveFlag.BallLock, lockBall ? 1 : 0);
        PlayerPrefs.SetInt(SaveFlag.CreditsEarned, logic.creditsEarned);
        PlayerPrefs.SetInt(SaveFlag.CreditsTotalHits, logic.creditsTotalHits);
        PlayerPrefs.SetInt(SaveFlag.CreditsAccurateHits, logic.creditsAccurateHits);
        PlayerPrefs.SetInt(SaveFlag.CreditsCurveHits, logic.creditsCurveHits);
        PlayerPrefs.SetInt(SaveFlag.CreditsSpent ,logic.scoreSpent);
        PlayerPrefs.SetInt(SaveFlag.PlayerHasUsedPowerball, (logic.playerHasUsedPowerball) ? 1 : 0);

        // paddle damages
        PlayerPrefs.SetFloat(SaveFlag.PlayerBioDamage, logic.playerPaddle.bioFactor);
        PlayerPrefs.SetFloat(SaveFlag.PlayerEMPDamage, logic.playerPaddle.empFactor);
        PlayerPrefs.SetFloat(SaveFlag.EnemyBioDamage, logic.enemyPaddle.bioFactor);
        PlayerPrefs.SetFloat(SaveFlag.EnemyEMPDamage, logic.enemyPaddle.empFactor);

        //NEW SKILL STATS
        PlayerPrefs.SetInt(SaveFlag.EnemyClownAI, SkillCalc.enemy.clownAI);
        PlayerPrefs.SetInt(SaveFlag.EnemyClownThrusters, SkillCalc.enemy.clownThrusters);

        PlayerPrefs.SetInt(SaveFlag.EnemyEMPMagnitude, SkillCalc.enemy.EMPMagnitude);
        PlayerPrefs.SetInt(SaveFlag.EnemyEMPEffects, SkillCalc.enemy.EMPEffects);

        PlayerPrefs.SetInt(SaveFlag.EnemyBioCorrosion, SkillCalc.enemy.bioCorrosion);
        PlayerPrefs.SetInt(SaveFlag.EnemyBioReplication, SkillCalc.enemy.bioReplication);

        PlayerPrefs.SetInt(SaveFlag.EnemyPowerThrusters, SkillCalc.enemy.powerThrusters);
        PlayerPrefs.SetInt(SaveFlag.EnemyPowerStun, SkillCalc.enemy.powerStun);

        PlayerPrefs.SetInt(SaveFlag.EnemyNuclearCost, SkillCalc.enemy.nuclearCost);
        PlayerPrefs.SetInt(SaveFlag.EnemyNuclearResist, SkillCalc.enemy.nuclearResist);

        PlayerPrefs.SetInt(SaveFlag.EnemyPaddleSize, SkillCalc.enemy.paddleSize);
        PlayerPrefs.SetInt(SaveFlag.EnemyReactionTime, SkillCalc.enemy.reactionTime);
        PlayerPrefs.SetInt(SaveFlag.EnemyPaddleSpin, SkillCalc.enemy.paddleSpin);
        PlayerPrefs.SetInt(SaveFlag.EnemyPaddleShields, SkillCalc.enemy.paddleShields);
        PlayerPrefs.SetInt(SaveFlag.EnemyStartingLives, SkillCalc.enemy.lives);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemyAccuracyFreq, SkillCalc.enemy.accuracyFreq);
        PlayerPrefs.SetFloat(SaveFlag.EnemyAccuracy, SkillCalc.enemy.accuracyMag);
        PlayerPrefs.SetFloat(SaveFlag.EnemySpeedMod, SkillCalc.enemy.speedMod);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchEnergy, SkillCalc.enemy.preLaunchEnergy);
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchDelaylow, SkillCalc.enemy.preLaunchDelayLow);
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchDelayhigh, SkillCalc.enemy.preLaunchDelayHigh);
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchVerticalMod, SkillCalc.enemy.preLaunchVerticalMod);
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchHoriztonalMod, SkillCalc.enemy.preLaunchHorizontalMod);
        PlayerPrefs.SetFloat(SaveFlag.EnemyPrelaunchCurveFrequency, SkillCalc.enemy.preLaunchCurveFrequency);

        PlayerPrefs.SetFloat(SaveFlag.EnemyBioAvoidBuffer, SkillCalc.enemy.bioAvoidBuffer);
        PlayerPrefs.SetFloat(SaveFlag.EnemyBioAvoidSpeed, SkillCalc.enemy.bioAvoidSpeed);
        
        // Exactly six priority slots are stored, indexes 0 to 5, so priorityList must hold at
        // least six entries or the indexing throws.
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList0, (int)SkillCalc.enemy.priorityList[0]);
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList1, (int)SkillCalc.enemy.priorityList[1]);
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList2, (int)SkillCalc.enemy.priorityList[2]);
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList3, (int)SkillCalc.enemy.priorityList[3]);
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList4, (int)SkillCalc.enemy.priorityList[4]);
        PlayerPrefs.SetInt(SaveFlag.EnemyPriorityList5, (int)SkillCalc.enemy.priorityList[5]);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemySelStandardRandomChance, SkillCalc.enemy.selStandardRandomChance);
        
        PlayerPrefs.SetInt(SaveFlag.EnemySelClownStartServes, SkillCalc.enemy.selClownStartServes);
        PlayerPrefs.SetFloat(SaveFlag.EnemySelClownRandomChance, SkillCalc.enemy.selClownRandomChance);
        PlayerPrefs.SetInt(SaveFlag.EnemySelClownRemainingLives, SkillCalc.enemy.selClownRemainingLives);
        
        PlayerPrefs.SetInt(SaveFlag.EnemySelBioStartServes, SkillCalc.enemy.selBioStartServes);
        PlayerPrefs.SetInt(SaveFlag.EnemySelBioMaxSplortchCount, SkillCalc.enemy.selBioMaxSplortchCount);
        PlayerPrefs.SetFloat(SaveFlag.EnemySelBioRandomChance, SkillCalc.enemy.selBioRandomChance);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemySelPowerRandomChance, SkillCalc.enemy.selPowerRandomChance);
        // This value and EnemySelEMPStartServes below go through SetFloat; on load they are read
        // with GetFloat and cast to int, which truncates, so a stored 3.0 comes back as 3.
        PlayerPrefs.SetFloat(SaveFlag.EnemySelPowerRemainingLives, SkillCalc.enemy.selPowerRemainingLives);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemySelEMPRandomChance, SkillCalc.enemy.selEMPRandomChance);
        PlayerPrefs.SetFloat(SaveFlag.EnemySelEMPMaxFactor, SkillCalc.enemy.selEMPMaxFactor);
        PlayerPrefs.SetFloat(SaveFlag.EnemySelEMPStartServes, SkillCalc.enemy.selEMPStartServes);
        
        PlayerPrefs.SetFloat(SaveFlag.EnemySelNuclearRandomChance, SkillCalc.enemy.selNuclearRandomChance);
        PlayerPrefs.SetFloat(SaveFlag.EnemySelNuclearLastSaveChance, SkillCalc.enemy.selNuclearLastSaveChance);

		// Roster values
		PlayerPrefs.SetString(SaveFlag.Roster0,NameGen.Roster[0]);
		// Ten names are stored, indexes 0 to 9, so NameGen.Roster must hold at least ten entries.
		PlayerPrefs.SetString(SaveFlag.Roster1, NameGen.Roster[1]);
		PlayerPrefs.SetString(SaveFlag.Roster2, NameGen.Roster[2]);
		PlayerPrefs.SetString(SaveFlag.Roster3, NameGen.Roster[3]);
		PlayerPrefs.SetString(SaveFlag.Roster4, NameGen.Roster[4]);
		PlayerPrefs.SetString(SaveFlag.Roster5, NameGen.Roster[5]);
		PlayerPrefs.SetString(SaveFlag.Roster6, NameGen.Roster[6]);
		PlayerPrefs.SetString(SaveFlag.Roster7, NameGen.Roster[7]);
		PlayerPrefs.SetString(SaveFlag.Roster8, NameGen.Roster[8]);
		PlayerPrefs.SetString(SaveFlag.Roster9, NameGen.Roster[9]);

		// save the splortches
		SaveSplortches();
        // Written after every other key, splortches included, so SaveComplete reads 1 only once a
        // full save has run; PrepareRestoreGame relies on this.
        PlayerPrefs.SetInt(SaveFlag.SaveComplete, 1);
	}

     
    // used when the game is past clown or somehow last refundable credit amount changes
    public static void SaveAutoRefundAmount(int creditsStillRefundable)
    {
        // Reads the refundable amount from the cached logic controller, so SaveGame or
        // PrepareRestoreGame must have run first. The CurGame restore passes this stored value to
        // PlayerData.RefundCredits.
        PlayerPrefs.SetInt(SaveFlag.CreditsStillRefundable, logic.ballCreditsStillRefundable);
    }

    /// <summary>
    /// Called when the game scene loads. It acts only if ReportAwake armed the latch; it then
    /// caches the controllers, sets isLoading from SaveComplete and, for a complete save, starts a
    /// match for the saved league.
    /// </summary>
    public static void PrepareRestoreGame(LogicController logic_, BallController ball_, MenuController menu) 
	{
		if (shouldCheckForRestore)
		{
            logic = logic_;
            ball = ball_;

            // Only an exact 1 counts. ClearSave writes 0, and PlayerPrefs.GetInt returns 0 for a
            // missing key, so a device with no save gets isLoading false.
            isLoading = (PlayerPrefs.GetInt(SaveFlag.SaveComplete) == 1);

            if (isLoading)
            {
                // The league is stored as an int and cast back to LeagueType.
                menu.tournamentBeingInitiated = (LeagueType)PlayerPrefs.GetInt(SaveFlag.League);
                menu.gameCamera.transform.rotation = Quaternion.identity;
                menu.InitiateMatch(); // automatically calls PrepareMatch()
            }
		}
        // Cleared outside the if, so every call disarms the check, whether or not it restored
        // anything, until ReportAwake runs again.
        shouldCheckForRestore = false;
    }

    //======================================================
    // ReportAwake
    // Specifies that the splash screen has woken up, and that when the game scene loads, PrepareRestoreGame(...) should ought to be called!
    //======================================================
    public static void ReportAwake()
    {
        shouldCheckForRestore = true;
    }

	// restore game variables
	public static void RestoreSubset(LoadSubset subset)
	{
		// Restores one group of saved state per call. isLoading is true only after
		// PrepareRestoreGame found a complete save, and that same call cached logic and ball, so
		// the cases below can use them.
		if (!isLoading)
			return;
        
		// if both paddles are above 0 lives, then the game wasn't just about to get a victory screen
		bool pastClown = (PlayerPrefs.GetInt(SaveFlag.PlayerLives)==0 || PlayerPrefs.GetInt(SaveFlag.EnemyLives)==0);

		// pastClown is true when either saved life count is 0. Example: PlayerLives 3 and
		// EnemyLives 0 give true, so CurGame keeps only credits and player lives, AI and
		// Splortches are skipped, Difficulty moves on a round, and Roster is restored either way.
		switch (subset)
		{
			// Credits, the refund and player lives are restored even when pastClown; the break
			// further down skips everything after them.
			case LoadSubset.CurGame:
                // one time restores, also if past clown status
                logic.creditsEarned = PlayerPrefs.GetInt(SaveFlag.CreditsEarned);
                logic.creditsTotalHits = PlayerPrefs.GetInt(SaveFlag.CreditsTotalHits);
                logic.creditsAccurateHits = PlayerPrefs.GetInt(SaveFlag.CreditsAccurateHits);
                logic.creditsCurveHits = PlayerPrefs.GetInt(SaveFlag.CreditsCurveHits);
                logic.scoreSpent = PlayerPrefs.GetInt(SaveFlag.CreditsSpent);
                int refundableCredits = PlayerPrefs.GetInt(SaveFlag.CreditsStillRefundable);
                // Hands over whatever SaveAutoRefundAmount last stored; a missing key reads as 0.
                PlayerData.RefundCredits(refundableCredits);


				// one time restores
				logic.playerLives = PlayerPrefs.GetInt(SaveFlag.PlayerLives);
				
				// Enemy lives, turn, ball type, ball lock, powerball use and paddle damage are
				// restored only when neither side was at 0 lives.
				if(pastClown)
					break;

				// common restores
				logic.enemyLives = PlayerPrefs.GetInt(SaveFlag.EnemyLives);
				logic.turn = (Team)PlayerPrefs.GetInt(SaveFlag.Turn);
                // The ball type is applied through SetBallType rather than a direct field write.
                ball.SetBallType((BallType)PlayerPrefs.GetInt(SaveFlag.BallType));
                // Only a stored 1 gives true, as written by SaveGame.
                logic.ballLockedDuringReload = (PlayerPrefs.GetInt(SaveFlag.BallLock) == 1) ? true : false;
                logic.playerHasUsedPowerball = (PlayerPrefs.GetInt(SaveFlag.PlayerHasUsedPowerball) == 1) ? true : false;

                // Restore paddle damages
                logic.playerPaddle.bioFactor = PlayerPrefs.GetFloat(SaveFlag.PlayerBioDamage);
                logic.playerPaddle.empFactor = PlayerPrefs.GetFloat(SaveFlag.PlayerEMPDamage);
                logic.enemyPaddle.bioFactor = PlayerPrefs.GetFloat(SaveFlag.EnemyBioDamage);
                logic.enemyPaddle.empFactor = PlayerPrefs.GetFloat(SaveFlag.EnemyEMPDamage);
			break;
			// The ten names are restored whatever pastClown is, using the same keys as SaveGame; a
			// missing key yields the GetString default.
			case LoadSubset.Roster:
				NameGen.Roster[0] = PlayerPrefs.GetString(SaveFlag.Roster0);
				NameGen.Roster[1] = PlayerPrefs.GetString(SaveFlag.Roster1);
				NameGen.Roster[2] = PlayerPrefs.GetString(SaveFlag.Roster2);
				NameGen.Roster[3] = PlayerPrefs.GetString(SaveFlag.Roster3);
				NameGen.Roster[4] = PlayerPrefs.GetString(SaveFlag.Roster4);
				NameGen.Roster[5] = PlayerPrefs.GetString(SaveFlag.Roster5);
				NameGen.Roster[6] = PlayerPrefs.GetString(SaveFlag.Roster6);
				NameGen.Roster[7] = PlayerPrefs.GetString(SaveFlag.Roster7);
				NameGen.Roster[8] = PlayerPrefs.GetString(SaveFlag.Roster8);
				NameGen.Roster[9] = PlayerPrefs.GetString(SaveFlag.Roster9);
			break;
			case LoadSubset.AI:
				// Skipped when pastClown, which leaves whatever profile SkillCalc.enemy already
				// holds.
				if(pastClown)
					break;

                SkillCalc.enemy.clownAI = PlayerPrefs.GetInt(SaveFlag.EnemyClownAI);
                SkillCalc.enemy.clownThrusters = PlayerPrefs.GetInt(SaveFlag.EnemyClownThrusters);

                SkillCalc.enemy.EMPMagnitude = PlayerPrefs.GetInt(SaveFlag.EnemyEMPMagnitude);
                SkillCalc.enemy.EMPEffects = PlayerPrefs.GetInt(SaveFlag.EnemyEMPEffects);

                SkillCalc.enemy.bioCorrosion = PlayerPrefs.GetInt(SaveFlag.EnemyBioCorrosion);
                SkillCalc.enemy.bioReplication = PlayerPrefs.GetInt(SaveFlag.EnemyBioReplication);

                SkillCalc.enemy.powerThrusters = PlayerPrefs.GetInt(SaveFlag.EnemyPowerThrusters);
                SkillCalc.enemy.powerStun = PlayerPrefs.GetInt(SaveFlag.EnemyPowerStun);

                SkillCalc.enemy.nuclearCost = PlayerPrefs.GetInt(SaveFlag.EnemyNuclearCost);
                SkillCalc.enemy.nuclearResist = PlayerPrefs.GetInt(SaveFlag.EnemyNuclearResist);

                SkillCalc.enemy.paddleSize = PlayerPrefs.GetInt(SaveFlag.EnemyPaddleSize);
                SkillCalc.enemy.reactionTime = PlayerPrefs.GetInt(SaveFlag.EnemyReactionTime);
                SkillCalc.enemy.paddleSpin = PlayerPrefs.GetInt(SaveFlag.EnemyPaddleSpin);
                SkillCalc.enemy.paddleShields = PlayerPrefs.GetInt(SaveFlag.EnemyPaddleShields);
                // The profile's starting lives are kept apart from the current enemyLives, which
                // the CurGame case restores.
                SkillCalc.enemy.lives = PlayerPrefs.GetInt(SaveFlag.EnemyStartingLives);

                SkillCalc.enemy.accuracyFreq = PlayerPrefs.GetFloat(SaveFlag.EnemyAccuracyFreq);
                SkillCalc.enemy.accuracyMag = PlayerPrefs.GetFloat(SaveFlag.EnemyAccuracy);
                SkillCalc.enemy.speedMod = PlayerPrefs.GetFloat(SaveFlag.EnemySpeedMod);

                SkillCalc.enemy.preLaunchEnergy = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchEnergy);
                SkillCalc.enemy.preLaunchDelayLow = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchDelaylow);
                SkillCalc.enemy.preLaunchDelayHigh = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchDelayhigh);
                SkillCalc.enemy.preLaunchVerticalMod = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchVerticalMod);
                SkillCalc.enemy.preLaunchHorizontalMod = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchHoriztonalMod);
                SkillCalc.enemy.preLaunchCurveFrequency = PlayerPrefs.GetFloat(SaveFlag.EnemyPrelaunchCurveFrequency);

                SkillCalc.enemy.bioAvoidBuffer = PlayerPrefs.GetFloat(SaveFlag.EnemyBioAvoidBuffer);
                SkillCalc.enemy.bioAvoidSpeed = PlayerPrefs.GetFloat(SaveFlag.EnemyBioAvoidSpeed);

                // Each slot is cast back from its int to BallType, six slots as in SaveGame.
                SkillCalc.enemy.priorityList[0] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList0);
                SkillCalc.enemy.priorityList[1] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList1);
                SkillCalc.enemy.priorityList[2] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList2);
                SkillCalc.enemy.priorityList[3] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList3);
                SkillCalc.enemy.priorityList[4] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList4);
                SkillCalc.enemy.priorityList[5] = (BallType)PlayerPrefs.GetInt(SaveFlag.EnemyPriorityList5);

                SkillCalc.enemy.selStandardRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelStandardRandomChance);

                SkillCalc.enemy.selClownStartServes = PlayerPrefs.GetInt(SaveFlag.EnemySelClownStartServes);
                SkillCalc.enemy.selClownRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelClownRandomChance);
                SkillCalc.enemy.selClownRemainingLives = PlayerPrefs.GetInt(SaveFlag.EnemySelClownRemainingLives);

                SkillCalc.enemy.selBioStartServes = PlayerPrefs.GetInt(SaveFlag.EnemySelBioStartServes);
                SkillCalc.enemy.selBioMaxSplortchCount = PlayerPrefs.GetInt(SaveFlag.EnemySelBioMaxSplortchCount);
                SkillCalc.enemy.selBioRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelBioRandomChance);

                SkillCalc.enemy.selPowerRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelPowerRandomChance);
                // Stored with SetFloat, read with GetFloat and truncated to int by the cast.
                SkillCalc.enemy.selPowerRemainingLives = (int)PlayerPrefs.GetFloat(SaveFlag.EnemySelPowerRemainingLives);

                SkillCalc.enemy.selEMPRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelEMPRandomChance);
                SkillCalc.enemy.selEMPMaxFactor = PlayerPrefs.GetFloat(SaveFlag.EnemySelEMPMaxFactor);
                SkillCalc.enemy.selEMPStartServes = (int)PlayerPrefs.GetFloat(SaveFlag.EnemySelEMPStartServes);

                SkillCalc.enemy.selNuclearRandomChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelNuclearRandomChance);
                SkillCalc.enemy.selNuclearLastSaveChance = PlayerPrefs.GetFloat(SaveFlag.EnemySelNuclearLastSaveChance);
			break;
			case LoadSubset.Difficulty:
					LeagueType leagueType = (LeagueType)PlayerPrefs.GetInt(SaveFlag.League);
					int round = PlayerPrefs.GetInt(SaveFlag.Round);
					// Example: a save at round 4 with one side at 0 lives resumes at round 5. A
					// round of 9 or more is not raised, so 9 stays 9.
					if(pastClown && round < 9)
						round++;

					// The league always comes from the save, even when the round is raised.
					logic.difficulty.SetLevel(leagueType, round);
			break;
			case LoadSubset.Splortches:
                // Splortches are restored only when neither side was at 0 lives.
                if (pastClown)
                    break;
                else
				    LoadSplortches();
			break;
		}
	
	}

	// clear out save
	public static void ClearSave()
	{
        // Only the completion flag is reset, and the other keys stay in PlayerPrefs. The next
        // PrepareRestoreGame then reads 0, so isLoading stays false and RestoreSubset ignores
        // those keys.
        PlayerPrefs.SetInt(SaveFlag.SaveComplete, 0);
        isLoading = false;
	}

	// do players care about the vs flash screen?
	public static bool ShouldShowVsFlash()
	{
        // Returns false only when restoring a save in which both sides still had lives. Example:
        // isLoading true with saved lives 2 and 3 gives false; a fresh start gives true.
        bool pastClown = (PlayerPrefs.GetInt(SaveFlag.PlayerLives) == 0 || PlayerPrefs.GetInt(SaveFlag.EnemyLives) == 0);
		return (pastClown || !isLoading);
	}


	// save the current splortches
	private static void SaveSplortches()
	{
		// Walks every entry of Splortch together with the SplortchReflect entry at the same index,
		// so SplortchReflect needs at least as many entries.
		BioSplortchController sc = logic.splortcher;
		for (int i=0; i<sc.Splortch.Length; i++)
		{
			// save player splortches first
			BioSplortch Bsp = sc.Splortch[i].GetComponent<BioSplortch>();
			// Each key is the SaveFlag string with the index appended, so index 2 uses
			// SplortchTimer followed by 2. Reflection keys insert SplortchReflectFlag between the
			// two.
			PlayerPrefs.SetFloat(SaveFlag.SplortchTimer + i, Bsp.timer);
			PlayerPrefs.SetInt(SaveFlag.SplortchTeam + i, (int)Bsp.curTeam);
			PlayerPrefs.SetFloat(SaveFlag.SplortchRadius + i, Bsp.radius);
            // Stored as 1 or 0; on load, any non-zero value counts as active.
            PlayerPrefs.SetInt(SaveFlag.SplortchActive + i, (Bsp.particleSystemActive) ? 1 : 0); 
			PlayerPrefs.SetFloat(SaveFlag.SplortchX + i, Bsp.transform.position.x);
			PlayerPrefs.SetFloat(SaveFlag.SplortchY + i, Bsp.transform.position.y);
			PlayerPrefs.SetFloat(SaveFlag.SplortchZ + i, Bsp.transform.position.z);
			
			// now save the reflection splortches if any
			BioSplortch BspR = sc.SplortchReflect[i].GetComponent<BioSplortch>();
			// The same seven values are stored for the mirrored splortch, under keys that carry
			// SplortchReflectFlag.
			PlayerPrefs.SetFloat(SaveFlag.SplortchTimer + SaveFlag.SplortchReflectFlag + i, BspR.timer);
			PlayerPrefs.SetInt(SaveFlag.SplortchTeam + SaveFlag.SplortchReflectFlag + i, (int)BspR.curTeam);
			PlayerPrefs.SetFloat(SaveFlag.SplortchRadius + SaveFlag.SplortchReflectFlag + i, BspR.radius);
            PlayerPrefs.SetInt(SaveFlag.SplortchActive + SaveFlag.SplortchReflectFlag + i, (BspR.particleSystemActive) ? 1 : 0); 
			PlayerPrefs.SetFloat(SaveFlag.SplortchX + SaveFlag.SplortchReflectFlag + i, BspR.transform.position.x);
			PlayerPrefs.SetFloat(SaveFlag.SplortchY + SaveFlag.SplortchReflectFlag + i, BspR.transform.position.y);
			PlayerPrefs.SetFloat(SaveFlag.SplortchZ + SaveFlag.SplortchReflectFlag + i, BspR.transform.position.z);
		}
	
	}

	// load the current splortches
	private static void LoadSplortches()
	{
		// Mirrors SaveSplortches key for key, looping over the current Splortch length. If that
		// length is larger than it was at save time, the extra entries read 0 from the missing
		// keys.
		BioSplortchController sc = logic.splortcher;
		for (int i=0; i<sc.Splortch.Length; i++)
		{
			// load player splortches first
			BioSplortch Bsp = sc.Splortch[i].GetComponent<BioSplortch>();
			Bsp.timer = PlayerPrefs.GetFloat(SaveFlag.SplortchTimer + i);
			Bsp.curTeam = (Team)PlayerPrefs.GetInt(SaveFlag.SplortchTeam + i);
			Bsp.radius = PlayerPrefs.GetFloat(SaveFlag.SplortchRadius + i);
            Bsp.particleSystemActive = (PlayerPrefs.GetInt(SaveFlag.SplortchActive + i) == 0) ? false : true;
			// Built from three float keys, one per axis, because PlayerPrefs has no vector type.
			Vector3 Bspos = new Vector3();
			Bspos.x = PlayerPrefs.GetFloat(SaveFlag.SplortchX + i);
			Bspos.y = PlayerPrefs.GetFloat(SaveFlag.SplortchY + i);
			Bspos.z = PlayerPrefs.GetFloat(SaveFlag.SplortchZ + i);
			Bsp.transform.position = Bspos;
			// Called only after timer, team, radius, active flag and position are all assigned, so
			// it runs on the restored values.
			Bsp.ReactivateFromLoad();
			
			// now load the reflection splortches if any
			BioSplortch BspR = sc.SplortchReflect[i].GetComponent<BioSplortch>();
			// Same key scheme as above with SplortchReflectFlag inserted, matching how
			// SaveSplortches wrote the reflections.
			BspR.timer = PlayerPrefs.GetFloat(SaveFlag.SplortchTimer + SaveFlag.SplortchReflectFlag + i);
			BspR.curTeam = (Team)PlayerPrefs.GetInt(SaveFlag.SplortchTeam + SaveFlag.SplortchReflectFlag + i);
			BspR.radius = PlayerPrefs.GetFloat(SaveFlag.SplortchRadius + SaveFlag.SplortchReflectFlag + i);
            BspR.particleSystemActive = (PlayerPrefs.GetInt(SaveFlag.SplortchActive + SaveFlag.SplortchReflectFlag + i) == 0) ? false : true;
			Vector3 BspRpos = new Vector3();
			BspRpos.x = PlayerPrefs.GetFloat(SaveFlag.SplortchX + SaveFlag.SplortchReflectFlag + i);
			BspRpos.y = PlayerPrefs.GetFloat(SaveFlag.SplortchY + SaveFlag.SplortchReflectFlag + i);
			BspRpos.z = PlayerPrefs.GetFloat(SaveFlag.SplortchZ + SaveFlag.SplortchReflectFlag + i);
			BspR.transform.position = BspRpos;
			// Called after the reflection's restored values and position are set, as for the main
			// splortch.
			BspR.ReactivateFromLoad();
		}
	}

}
