/*
 * Holds one opponent's tuning for a league and match level and decides which ball type it serves.
 * The constructor records league and level, points getBall at DefaultBallSelect and then hands the
 * object to ProfileBuilder.Build, so getBall is already set when Build runs. DefaultBallSelect
 * combines priorityList and the sel thresholds and chances with the live match state read from
 * LogicController.
 */
using UnityEngine;

public class AIProfile  {
	
	public LeagueType league;
	public int level;
	
	//Upgrades
	public int   
		clownAI, 
		clownThrusters, 
		EMPMagnitude, 
		EMPEffects, 
		bioCorrosion, 
		bioReplication,  
		powerThrusters, 
		powerStun, 
		nuclearCost, 
		nuclearResist,  
		paddleSize, 
		reactionTime, 
		paddleSpin, 
		paddleShields, 
		lives;
	
	//Calculated traits
	public float 
		accuracyMag,
		accuracyFreq,
		speedMod=0.3f,
		preLaunchEnergy = 0.5f, //Changes the lower speed limit and the upper speed limit.
		preLaunchDelayLow = 1f, //starting value for time from the end of score to launch
		preLaunchDelayHigh = 1.5f,
		preLaunchVerticalMod = 0.5f, //vertical movement distance factor
		preLaunchHorizontalMod = 0.5f, //horizontal movement distance factor
		preLaunchCurveFrequency, //amount by which the curve changes 
		bioAvoidBuffer = 1f,
		bioAvoidSpeed = 1f;	
	
	//Call a method of this type to get the BallType you want. It will take overrides into account.
	public BallCalc getBall;
	/// <summary>
	/// Takes the match logic and returns the ball type to serve; getBall holds one of these.
	/// </summary>
	public delegate BallType BallCalc(LogicController logic);
	
	//Ball selection variables
	public BallType[] priorityList;
	/// <summary>
	/// Thresholds compared with "&lt;" against the enemy paddle's serve count, the enemy's lives or
	/// the number of active player-side splortches; for example, selClownStartServes = 3 forces
	/// Clown while numberOfServes is 0, 1 or 2.
	/// </summary>
	public int 
		selClownStartServes,
		selClownRemainingLives,
		selBioStartServes,
		selBioMaxSplortchCount,
		selPowerRemainingLives,
		selEMPStartServes;		
	/// <summary>
	/// Each chance is tested as Random.Range(0f,1f) &lt; value, so 0 never takes the random path
	/// and 1 nearly always does.
	/// </summary>
	public float 
		selStandardRandomChance = 1f,
		selClownRandomChance,
		selBioRandomChance,
		selPowerRandomChance,
		selEMPRandomChance,
		selEMPMaxFactor,
		selNuclearRandomChance,
		selNuclearLastSaveChance;
	
	
	public AIProfile(LeagueType leagueType, int match){
		league = leagueType;
		level = match;
		
		getBall =  new BallCalc(DefaultBallSelect);
		
		ProfileBuilder.Build(this);
	}
	
	public float CalcAccuracyFactor(){
		return tools.Scale(0f,20f, 0.3f, 0f, accuracyMag);
	}
	public float CalcAccuracyFrequency(){
		return tools.Scale(0f,20f,0.2f,0f,accuracyFreq);
	}
	
	public BallType DefaultBallSelect(LogicController logic){
		// Walks priorityList in order and returns the first type whose test passes; if none
		// passes, or the list is empty, Standard is returned. priorityList must be non-null by the
		// time this runs.
		for(int i=0; i<priorityList.Length; i++){
			switch(priorityList[i]){
			case BallType.Standard: if(Random.Range(0f,1f) < selStandardRandomChance) return BallType.Standard; else break;
			case BallType.Clown:
				if(Random.Range(0f,1f) < selClownRandomChance) return BallType.Clown;
				if(logic.enemyPaddle.numberOfServes < selClownStartServes) return BallType.Clown;
				if(logic.enemyLives < selClownRemainingLives) return BallType.Clown;
				break;
			case BallType.Bio:
				// Bio, EMP and Nuclear are never chosen while the player is down to one life.
				if(logic.playerLives == 1) break;
				if(Random.Range(0f,1f) < selBioRandomChance) return BallType.Bio;
				if(logic.enemyPaddle.numberOfServes < selBioStartServes) return BallType.Bio;
				if(logic.splortcher.ActivePlayersideSplortches() < selBioMaxSplortchCount) return BallType.Bio;
				break;
			case BallType.Power:
				if(Random.Range(0f,1f) < selPowerRandomChance) return BallType.Power;
				if(logic.enemyLives < selPowerRemainingLives) return BallType.Power;
				break;
			case BallType.EMP:
				if(logic.playerLives == 1) break;
				if(Random.Range(0f,1f) < selEMPRandomChance) return BallType.EMP;
				if(logic.playerPaddle.empFactor> selEMPMaxFactor) return BallType.EMP;
				if(logic.enemyPaddle.numberOfServes < selEMPStartServes) return BallType.EMP;
				break;
			case BallType.Nuclear:
				if(logic.playerLives == 1) break;
				if(Random.Range(0f,1f) < selNuclearRandomChance) return BallType.Nuclear;
				// && binds tighter than ||, so enemyLives == 1 on its own selects Nuclear whatever
				// the random roll gives.
				if(Random.Range(0f,1f) < selNuclearLastSaveChance
					&& logic.playerLives > 1 && logic.enemyLives < logic.playerPowerBall.livesToTake 
					&& logic.playerHasUsedPowerball || logic.enemyLives == 1) return BallType.Nuclear;
			break;
			}
		}
		return BallType.Standard;
	}
}
