/*
 * Holds the fixed string keys under which game state is stored: league and match progress, credits
 * and hit statistics, ball effect damage counters, enemy personality tuning, roster slots and
 * splortch effects, plus a save-complete flag. Every key is a public static string whose value is
 * the real identifier. A field can be renamed freely, but a changed value no longer matches data
 * stored under the old one.
 */
using UnityEngine;

public class SaveFlag {
	
	//LeagueController keys
	public static string Round					= "SaveFlag_Round";
	/// <summary>
	/// The value says "Tournament", so stored data appears under that word, not "League".
	/// </summary>
	public static string League 				= "SaveFlag_Tournament";
	
	public static string PlayerLives 			= "SaveFlag_PlayerLives";
	public static string EnemyLives 			= "SaveFlag_EnemyLives";
	public static string Turn 					= "SaveFlag_Turn";
	public static string BallType 				= "SaveFlag_BallType";
	public static string BallLock 				= "SaveFlag_BallLock";
	
	
	//UnlocksController keys
	//general
	public static string CreditsEarned 			= "SaveFlag_CreditsEarned"; 
	/// <summary>
	/// The hit counters drop "Credits" from their values, e.g. "SaveFlag_TotalHits".
	/// </summary>
	public static string CreditsTotalHits 		= "SaveFlag_TotalHits"; 
	public static string CreditsAccurateHits 	= "SaveFlag_AccurateHits"; 
	public static string CreditsCurveHits 		= "SaveFlag_CurveHits"; 
	public static string CreditsSpent 			= "SaveFlag_CreditsSpent";
	public static string PlayerHasUsedPowerball = "SaveFlag_PlayerHasUsedPowerball";
	public static string CreditsStillRefundable = "SaveFlag_CreditsStillRefundable";
	
	//Ball effect usage counters
	public static string PlayerBioDamage 		= "SaveFlag_PlayerBioDamage";
	public static string PlayerEMPDamage 		= "SaveFlag_PlayerEMPDamage";
	public static string EnemyBioDamage 		= "SaveFlag_EnemyBioDamage";
	public static string EnemyEMPDamage 		= "SaveFlag_EnemyEMPDamage";

	//PersonalityData keys
	public static string EnemyClownAI			= "SaveFlag_Enemy_ClownAI";
	public static string EnemyClownThrusters	= "SaveFlag_Enemy_ClownThrusters";
	public static string EnemyEMPMagnitude		= "SaveFlag_Enemy_EMPMagnitude";
	public static string EnemyEMPEffects		= "SaveFlag_Enemy_EMPEffects";
	public static string EnemyBioCorrosion		= "SaveFlag_Enemy_BioCorrosion";
	public static string EnemyBioReplication	= "SaveFlag_Enemy_BioReplication";
	public static string EnemyPowerThrusters	= "SaveFlag_Enemy_PowerThrusters";
	public static string EnemyPowerStun			= "SaveFlag_Enemy_PowerStun";
	public static string EnemyNuclearCost		= "SaveFlag_Enemy_NuclearCost";
	public static string EnemyNuclearResist		= "SaveFlag_Enemy_NuclearResist";
	public static string EnemyPaddleSize		= "SaveFlag_Enemy_PaddleSize";
	public static string EnemyReactionTime		= "SaveFlag_Enemy_ReactionTime";
	public static string EnemyPaddleSpin		= "SaveFlag_Enemy_PaddleSpin";
	public static string EnemyPaddleShields		= "SaveFlag_Enemy_PaddleShields";
	public static string EnemyStartingLives		= "SaveFlag_Enemy_StartingLives";  
	
	public static string EnemyAccuracy			= "SaveFlag_Enemy_Accuracy";
	public static string EnemyAccuracyFreq		= "SaveFlag_Enemy_Accuracy_Frequency";
	public static string EnemySpeedMod			= "SaveFlag_Enemy_SpeedMod";
	public static string EnemyPrelaunchEnergy	= "SaveFlag_Enemy_PrelaunchEnergy";
	public static string EnemyPrelaunchDelaylow	= "SaveFlag_Enemy_PrelaunchDelayLow";
	public static string EnemyPrelaunchDelayhigh= "SaveFlag_Enemy_PrelaunchDelayHigh";
	public static string EnemyPrelaunchVerticalMod	= "SaveFlag_Enemy_PrelaunchVerticalMod";
	public static string EnemyPrelaunchHoriztonalMod= "SaveFlag_Enemy_PrelaunchHorizontalMod";
	public static string EnemyPrelaunchCurveFrequency = "SaveFlag_Enemy_PrelaunchCurveFrequency";
	
	
	public static string EnemyBioAvoidBuffer	= "SaveFlag_Enemy_BioAvoidBuffer";
	public static string EnemyBioAvoidSpeed		= "SaveFlag_Enemy_BioAvoidSpeed";
	
	/// <summary>
	/// Six numbered slots, 0 to 5, each its own key.
	/// </summary>
	public static string EnemyPriorityList0		= "SaveFlag_Enemy_PriorityList0";
	public static string EnemyPriorityList1		= "SaveFlag_Enemy_PriorityList1";
	public static string EnemyPriorityList2		= "SaveFlag_Enemy_PriorityList2";
	public static string EnemyPriorityList3		= "SaveFlag_Enemy_PriorityList3";
	public static string EnemyPriorityList4		= "SaveFlag_Enemy_PriorityList4";
	public static string EnemyPriorityList5		= "SaveFlag_Enemy_PriorityList5";
	
	public static string EnemySelStandardRandomChance	= "SaveFlag_Enemy_SelStandardRandomChance";
	
	/// <summary>
	/// The Sel keys are grouped by Clown, Bio, Power, EMP and Nuclear after the standard key. Each
	/// group has a RandomChance key, and some add limits such as start serves or remaining lives.
	/// </summary>
	public static string EnemySelClownStartServes		= "SaveFlag_Enemy_SelClownStartServes";
	public static string EnemySelClownRandomChance		= "SaveFlag_Enemy_SelClownRandomChance";
	public static string EnemySelClownRemainingLives	= "SaveFlag_Enemy_SelClownRemainingLives";
	
	public static string EnemySelBioStartServes			= "SaveFlag_Enemy_SelBioStartServes";
	public static string EnemySelBioMaxSplortchCount	= "SaveFlag_Enemy_SelBioMaxSplortchCount";
	public static string EnemySelBioRandomChance		= "SaveFlag_Enemy_SelBioRandomChance";
	
	public static string EnemySelPowerRandomChance		= "SaveFlag_Enemy_SelPowerRandomChance";
	public static string EnemySelPowerRemainingLives	= "SaveFlag_Enemy_SelPowerRemainingLives";

	public static string EnemySelEMPRandomChance		= "SaveFlag_Enemy_SelEMPRandomChance";
	public static string EnemySelEMPMaxFactor			= "SaveFlag_Enemy_SelEMPMaxFactor";
	public static string EnemySelEMPStartServes			= "SaveFlag_Enemy_SelEMPStartServes";
	
	public static string EnemySelNuclearRandomChance	= "SaveFlag_Enemy_SelNuclearRandomChance";
	public static string EnemySelNuclearLastSaveChance	= "SaveFlag_Enemy_SelNuclearLastSaveChance";
	
	//Roster keys
	public static string Roster0 				= "SaveFlag_Roster_0";
	public static string Roster1 				= "SaveFlag_Roster_1";
	public static string Roster2 				= "SaveFlag_Roster_2";
	public static string Roster3 				= "SaveFlag_Roster_3";
	public static string Roster4 				= "SaveFlag_Roster_4";
	public static string Roster5 				= "SaveFlag_Roster_5";
	public static string Roster6 				= "SaveFlag_Roster_6";
	public static string Roster7 				= "SaveFlag_Roster_7";
	public static string Roster8 				= "SaveFlag_Roster_8";
	public static string Roster9 				= "SaveFlag_Roster_9";
	
	
	//SplortchEffect keys
	public static string SplortchTimer			= "SaveFlag_Splortch_Timer_";
	public static string SplortchTeam			= "SaveFlag_Splortch_Team_";
	public static string SplortchRadius			= "SaveFlag_Splortch_Radius_";
	public static string SplortchActive			= "SaveFlag_Splortch_Active_";
	public static string SplortchX				= "SaveFlag_Splortch_X_"; 
	public static string SplortchY				= "SaveFlag_Splortch_Y_"; 
	public static string SplortchZ				= "SaveFlag_Splortch_Z_"; 
	/// <summary>
	/// The only value without the "SaveFlag_" prefix.
	/// </summary>
	public static string SplortchReflectFlag	= "Reflect_"; 
	
	//And a universal save complete flag!
	public static string SaveComplete			= "SaveFlag_SaveComplete";
	
}
