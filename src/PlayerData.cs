/*
 * Game-level view of the save data: every method reads or writes a Prefs slot, picked by the
 * private GetSaveType and GetLeageProgressType overloads that turn upgrade, ball and league enums
 * into SavedataType values. Upgrade levels and credits are counters that are clamped at zero when
 * lowered. Ball and league unlocks, seen intros, Arclord screens and one-off messages are flags
 * stored as 1. League progress is kept as a high-water mark. Credits are earned through
 * ReportCreditGain, which scales a per-score base by skill and round modifiers before storing it.
 */
using UnityEngine;

public class PlayerData  {
	
	
	public static void Upgrade(UpgradeType type){
		Prefs.AddValue(GetSaveType(type),1);
	}
	
	/// <summary>
	/// Lowers the level by one and writes 0 back if it went negative, so a stored level never stays
	/// below zero.
	/// </summary>
	public static void Downgrade(UpgradeType type){
		Prefs.SubValue(GetSaveType(type),1);
		if(Prefs.GetValue(GetSaveType(type))<0)
			Prefs.SetValue(GetSaveType(type), 0);
	}
	
	public static int GetCurrentLevel(UpgradeType type){
		return Prefs.GetValue(GetSaveType(type));
	}
			
	//gets the total upgrade count for a particular ball type
	public static int GetCurrentBallUpgradeTotal(BallType type){
		// Each ball type sums its two upgrade levels, and Standard and unlisted types count as 0.
		// For example, ClownAI at 2 and ClownThrusters at 1 give 3.
		switch(type){
		case BallType.Standard: 
			return 0;
		case BallType.Clown:
			return GetCurrentLevel(UpgradeType.ClownAI) +  GetCurrentLevel(UpgradeType.ClownThrusters);
		case BallType.Bio:
			return GetCurrentLevel(UpgradeType.BioCorrosion) +  GetCurrentLevel(UpgradeType.BioReplication);
		case BallType.Power:
			return GetCurrentLevel(UpgradeType.PowerThrusters) + GetCurrentLevel(UpgradeType.PowerStun);
		case BallType.EMP:
			return GetCurrentLevel(UpgradeType.EMPEffects) + GetCurrentLevel(UpgradeType.EMPMagnitude);
		case BallType.Nuclear:
			return GetCurrentLevel(UpgradeType.NuclearResist) + GetCurrentLevel(UpgradeType.NuclearCost);
		default: return 0;
		}
	}
		
	public static bool IsBallUnlocked(BallType type){
		// Only an exact 1 counts as unlocked; UnlockBall writes 1 and RelockBall writes 0.
		return Prefs.GetValue(GetSaveType(type)) == 1;
	}
	
	public static void UnlockBall(BallType type){
		Prefs.SetValue(GetSaveType(type), 1);
		// Unlocking also marks the ball's intro as shown, so HasBallIntroShown returns true for it
		// afterwards.
		SetBallIntroShown(type);
	}
	
	public static void RelockBall(BallType type){
		Prefs.SetValue(GetSaveType(type), 0);
	}
	
	public static int ReportCreditGain(ScoreType type, CAIDifficulty difficulty){
		int creditGain=0;
		// Only RoundVictory has a nonzero base, so every other score type adds 0 credits whatever
		// the modifiers are.
		switch(type){
		case ScoreType.NormalHit: creditGain = 0; break;
		case ScoreType.CenterHit: creditGain = 0; break;
		case ScoreType.SmallCurve: creditGain =0; break;
		case ScoreType.MediumCurve: creditGain =0; break;
		case ScoreType.HeavyCurve: creditGain =0; break;
		case ScoreType.RoundVictory: creditGain = 80; break;
		}
		// Worked example: base 80 with a skill mod of 1.5 and a round mod of 1.2 gives 80 × 1.5 ×
		// 1.2 = 144. The result is added to Credits.
		creditGain=Mathf.RoundToInt(creditGain*SkillCalc.creditModFromSkill()*difficulty.CreditModFromCurrentRound());
		Prefs.AddValue(SavedataType.Credits, creditGain);
		return creditGain;
	}
	
	public static void SpendCredits(int creditLoss){
		// Subtracts first and then clamps at 0, so overspending empties the balance instead of
		// leaving it negative; RefundCredits adds with no cap.
		Prefs.SubValue(SavedataType.Credits, creditLoss);
		if(Prefs.GetValue(SavedataType.Credits) < 0)
			Prefs.SetValue(SavedataType.Credits, 0);
	}
	
	public static void RefundCredits(int creditGain){
		Prefs.AddValue(SavedataType.Credits, creditGain);
	}
	
	public static int GetCredits(){
		return Prefs.GetValue(SavedataType.Credits);		
	}
	
	public static int GetCreditsHighscore(){
		return Prefs.GetValue(SavedataType.CreditsHighscore);
	}
	
	public static void UpdateCreditsHighscore(){
		// Raises the stored high score only when the current balance exceeds it, so it has to be
		// called after credits change for the record to follow.
		if(GetCredits() > GetCreditsHighscore())
			Prefs.SetValue(SavedataType.CreditsHighscore, GetCredits());
	}
	
	public static bool IsLeagueUnlocked(LeagueType type){
		// Minor counts as unlocked even if its flag was never written.
		if(type==LeagueType.Minor) return true;
		return Prefs.GetValue(GetSaveType(type)) == 1;		
	}
	
	public static bool IsLeagueUnlockable(LeagueType type){
		// Major is open from the start, and each later league needs the one before it to be
		// unlocked: Global after Major, Sector after Global, Galactic after Sector. Unlisted types
		// return true.
		switch(type){
		case LeagueType.Minor: return true;
		case LeagueType.Major: return true;
		case LeagueType.Global: return IsLeagueUnlocked(LeagueType.Major);
		case LeagueType.Sector: return IsLeagueUnlocked(LeagueType.Global);
		case LeagueType.Galactic: return IsLeagueUnlocked(LeagueType.Sector);
		}return true;
	}
	
	public static void UnlockLeague(LeagueType type){
		Prefs.SetValue(GetSaveType(type), 1);
	}
	
	public static int GetLeagueProgress(LeagueType league){
		return Prefs.GetValue(GetLeageProgressType(league));
	}
	
	public static void SetLeagueProgress( LeagueType league, int progress){
		// Progress only rises here: with 4 stored, passing 3 leaves 4, while passing 5 stores 5.
		// SetLeagueProgressForce writes any value, including a lower one.
		int currentProgress = Prefs.GetValue(GetLeageProgressType(league));
		if(progress > currentProgress)
			Prefs.SetValue(GetLeageProgressType(league), progress);	
		
	}
	
	public static void SetLeagueProgressForce( LeagueType league, int progress){
		Prefs.SetValue(GetLeageProgressType(league), progress);	
	}
	
	public static bool HasArclordShown(ArcType type){
		// Arc types without their own slot read as not shown, and SetArclordShown ignores them.
		switch(type){
		case ArcType.MinorLeague: return Prefs.GetValue(SavedataType.ArclordMinor) > 0;
		case ArcType.SectorLeague: return Prefs.GetValue(SavedataType.ArclordSector) > 0;
		case ArcType.HomeMenu: return Prefs.GetValue(SavedataType.ArclordMainMenu) > 0;
		}
		return false;
	}
	
	public static void SetArclordShown(ArcType type){
		switch(type){
		case ArcType.MinorLeague: Prefs.SetValue(SavedataType.ArclordMinor,1); break;
		case ArcType.SectorLeague: Prefs.SetValue(SavedataType.ArclordSector,1); break;
		case ArcType.HomeMenu: Prefs.SetValue(SavedataType.ArclordMainMenu,1); break;
		}
	}
	
	public static bool HasBallIntroShown(BallType type){
		// Standard and unlisted types always count as shown, and SetBallIntroShown stores nothing
		// for them.
		switch(type){
		case BallType.Standard: return true;
		case BallType.Clown: return Prefs.GetValue(SavedataType.BallIntroClown) > 0;
		case BallType.Bio: return Prefs.GetValue(SavedataType.BallIntroBio) > 0;
		case BallType.Power: return Prefs.GetValue(SavedataType.BallIntroPower) > 0;
		case BallType.EMP: return Prefs.GetValue(SavedataType.BallIntroEMP) > 0;
		case BallType.Nuclear: return Prefs.GetValue(SavedataType.BallIntroNuclear) > 0;
		}
		return true;
	}
	
	public static void SetBallIntroShown(BallType type){
		switch(type){
		case BallType.Clown: Prefs.SetValue(SavedataType.BallIntroClown,1); break;
		case BallType.Bio: Prefs.SetValue(SavedataType.BallIntroBio,1); break;
		case BallType.Power: Prefs.SetValue(SavedataType.BallIntroPower,1); break;
		case BallType.EMP: Prefs.SetValue(SavedataType.BallIntroEMP,1); break;
		case BallType.Nuclear: Prefs.SetValue(SavedataType.BallIntroNuclear,1); break;
		}
	}
	
	public static int GetMenuLaunchCount(){
		// Plain counters that only go up; nothing in this class resets or caps them.
		return Prefs.GetValue(SavedataType.PostGameMenuLaunchCount);
	}
	
	public static void AddMenuLaunchToCount(){
		Prefs.AddValue(SavedataType.PostGameMenuLaunchCount, 1);
	}
	
	public static int GetGameTipCounter(){
		return Prefs.GetValue(SavedataType.GameTipCounter);
	}
	
	public static void AddGameTipCounter(){
		Prefs.AddValue(SavedataType.GameTipCounter, 1);
	}
	
	public static int GetLaunchCount(){
		return Prefs.GetValue(SavedataType.LaunchCount);
	}
	
	public static void ReportLaunch(){
		Prefs.AddValue(SavedataType.LaunchCount,1);
	}
	
	public static bool HasFivestarBeenGiven(){
		// Any nonzero stored value counts as given.
		return Prefs.GetValue(SavedataType.FivestarGiven) == 0? false: true;
	}
	
	public static void ReportFivestarGiven(){
		Prefs.SetValue(SavedataType.FivestarGiven, 1);
	}
	
	public static bool HasInitialMessageBeenShown(){
		return Prefs.GetValue(SavedataType.InitialMessageShown) == 0? false: true;
	}
	
	public static void ReportInitialMessageShown(){
		Prefs.SetValue(SavedataType.InitialMessageShown, 1);
	}
	
	
	private static SavedataType GetSaveType(UpgradeType type){
		// The save slot names differ from the upgrade names (ClownAI is stored as BallClownFreq,
		// for example), so keep this mapping in step when either enum changes. Unlisted types fall
		// through to SavedataType.None.
		switch(type){
		case UpgradeType.ClownAI: return SavedataType.BallClownFreq;
		case UpgradeType.ClownThrusters: return SavedataType.BallClownSpeed;
		case UpgradeType.EMPMagnitude: return SavedataType.BallEMPPosition;
		case UpgradeType.EMPEffects: return SavedataType.BallEMPMotion;
		case UpgradeType.BioCorrosion: return SavedataType.BallBioEffect;
		case UpgradeType.BioReplication: return SavedataType.BallBioDuration;
		case UpgradeType.PowerThrusters: return SavedataType.BallPowerSpeed;
		case UpgradeType.PowerStun: return SavedataType.BallPowerCurve;
		case UpgradeType.NuclearCost: return SavedataType.BallNuclearCost;
		case UpgradeType.NuclearResist: return SavedataType.BallNuclearResist;
		case UpgradeType.PaddleSize: return SavedataType.PaddleSize;
		case UpgradeType.ReactionTime: return SavedataType.PaddleReaction;
		case UpgradeType.PaddleSpin: return SavedataType.PaddleSpin;
		case UpgradeType.Lives: return SavedataType.PaddleLives;
		case UpgradeType.CreditRate: return SavedataType.PaddleCreditRate;
		case UpgradeType.PaddleShields: return SavedataType.PaddleShields;
		default: return SavedataType.None;
		}
	}
	
	private static SavedataType GetSaveType(BallType type){
		// Standard has no unlock slot and, like any unlisted type, maps to SavedataType.None.
		switch(type){
		case BallType.Clown: return SavedataType.UnlockClown;
		case BallType.EMP: return SavedataType.UnlockEMP;
		case BallType.Bio: return SavedataType.UnlockBio;
		case BallType.Power: return SavedataType.UnlockPower;
		case BallType.Nuclear: return SavedataType.UnlockNuclear;
		}
		return SavedataType.None;
	}
	
	private static SavedataType GetSaveType(LeagueType type){
		if(type==LeagueType.Minor) return SavedataType.LeagueMinor;
		if(type==LeagueType.Major) return SavedataType.LeagueMajor;
		if(type==LeagueType.Global) return SavedataType.LeagueGlobal;
		if(type==LeagueType.Sector) return SavedataType.LeagueSector;
		if(type==LeagueType.Galactic) return SavedataType.LeagueGalactic;
		return SavedataType.None;
	}
	
	private static SavedataType GetLeageProgressType(LeagueType type){
		if(type==LeagueType.Minor) return SavedataType.LeagueMinorProgress;
		if(type==LeagueType.Major) return SavedataType.LeagueMajorProgress;
		if(type==LeagueType.Global) return SavedataType.LeagueGlobalProgress;
		if(type==LeagueType.Sector) return SavedataType.LeagueSectorProgress;
		if(type==LeagueType.Galactic) return SavedataType.LeagueGalacticProgress;
		return SavedataType.None;
	}
}
