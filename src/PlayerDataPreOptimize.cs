/*
 * Keeps the player's progress in PlayerPrefs as integer keys: upgrade levels, ball and league
 * unlock flags, league progress and a credits balance. Each public method maps its enum argument
 * to a key through a private Get...String helper. It then reads or writes that key directly or
 * through AddValue, SubValue or SetValue. Unwritten keys read as 0, so a new profile starts at
 * level 0 with everything locked and no credits, except Lives, which is seeded with 3.
 */
using System;
using UnityEngine;

public class PlayerDataPreOptimize
{
	/// <summary>
	/// Deletes every upgrade, ball, league and league-progress key. It writes credits as 0 rather
	/// than deleting the key. The next GetCurrentLevel(Lives) call recreates the lives key at 3.
	/// </summary>
	public static void ResetAll()
	{
		foreach (UpgradeType name in Enum.GetValues(typeof(UpgradeType)))
		{
			PlayerPrefs.DeleteKey(GetUpgradeString(name));
		}
		foreach (BallType name in Enum.GetValues(typeof(BallType)))
		{
			PlayerPrefs.DeleteKey(GetBallString(name));
		}
		foreach (LeagueType name in Enum.GetValues(typeof(LeagueType)))
		{
			PlayerPrefs.DeleteKey(GetLeagueString(name));
			PlayerPrefs.DeleteKey(GetLeagueString(name) + "Progress");
		}
		PlayerPrefs.DeleteKey(GetUpgradeString(UpgradeType.Lives));
		
		SetValue("credits", 0);
	}
	
	public static void Upgrade(UpgradeType type)
	{
		AddValue(GetUpgradeString(type), 1);
	}
	
	/// <summary>
	/// Lives is written as 3 on its first read, so a fresh profile has three lives. Every other
	/// type reads 0 until Upgrade adds to it.
	/// </summary>
	public static int GetCurrentLevel(UpgradeType type)
	{ 
		if (type == UpgradeType.Lives &&
		    !PlayerPrefs.HasKey(GetUpgradeString(type)))
		{
			PlayerPrefs.SetInt(GetUpgradeString(type), 3);
		}
		
		return PlayerPrefs.GetInt(GetUpgradeString(type));
	}
	
	public static bool IsBallUnlocked(BallType type)
	{
		return PlayerPrefs.GetInt(GetBallString(type)) == 1;
	}
	
	public static void UnlockBall(BallType type)
	{
		PlayerPrefs.SetInt(GetBallString(type), 1);
	}
	
	/// <summary>
	/// Any type not listed keeps 0. The base is scaled by the credit-rate skill and the round
	/// modifier, then rounded. A HeavyCurve at CreditRate level 2 (1.21) with a round modifier of 1
	/// gives round(95 × 1.21) = 115 credits.
	/// </summary>
	public static int ReportCreditGain(ScoreType type, CAIDifficulty difficulty)
	{
		int gain = 0;
		if (type == ScoreType.NormalHit)
		{
			gain = 21;
		}
		if (type == ScoreType.CenterHit)
		{
			gain = 11;
		}
		if (type == ScoreType.SmallCurve)
		{
			gain = 13;
		}
		if (type == ScoreType.MediumCurve)
		{
			gain = 34;
		}
		if (type == ScoreType.HeavyCurve)
		{
			gain = 95;
		}
		if (type == ScoreType.RoundVictory)
		{
			gain = 200;
		}
		
		gain = Mathf.RoundToInt(gain * SkillCalc.creditModFromSkill() * difficulty.CreditModFromCurrentRound());
		
		AddValue("credits", gain);
		return gain;
	}
	
	/// <summary>
	/// Credits are clamped at zero: spending 50 from 30 first stores -20, then resets it to 0.
	/// </summary>
	public static void SpendCredits(int creditLoss)
	{
		SubValue("credits", creditLoss);

		if (PlayerPrefs.GetInt("credits") < 0)
		{
			SetValue("credits", 0);
		}
	}
	
	public static int GetCredits()
	{
		return PlayerPrefs.GetInt("credits");
	}
	
	/// <summary>
	/// The Minor league is open whatever its stored flag says.
	/// </summary>
	public static bool IsLeagueUnlocked(LeagueType type)
	{
		if (type == LeagueType.Minor)
		{
			return true;
		}
		
		return PlayerPrefs.GetInt(GetLeagueString(type)) == 1;
	}
	
	public static void UnlockLeague(LeagueType type)
	{
		PlayerPrefs.SetInt(GetLeagueString(type), 1);
	}
	
	public static int GetLeagueProgress(LeagueType league)
	{
		return PlayerPrefs.GetInt(GetLeagueString(league) + "Progress");
	}
	
	/// <summary>
	/// Progress only grows: a value at or below the stored one is ignored.
	/// </summary>
	public static void SetLeagueProgress(LeagueType league, int progress)
	{
		int currentProg = GetLeagueProgress(league); 
		if (progress > currentProg)
			PlayerPrefs.SetInt(GetLeagueString(league) + "Progress", progress);
	}
	
	/// <summary>
	/// Missing keys read as 0, so the first AddValue on a key simply stores the amount.
	/// </summary>
	private static void AddValue(string key, int amount)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
	}
	
	private static void SubValue(string key, int amount)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) - amount);
	}
	
	private static void SetValue(string key, int amount)
	{
		PlayerPrefs.SetInt(key, amount);
	}
	
	/// <summary>
	/// Types without a case map to an empty-string key.
	/// </summary>
	private static string GetUpgradeString(UpgradeType type)
	{
		switch (type)
		{
		case UpgradeType.ClownAI:
			return "clownFreq";
			
		case UpgradeType.ClownThrusters:
			return "clownSpeed";
			
		case UpgradeType.EMPMagnitude:
			return "empHit";
			
		case UpgradeType.EMPEffects:
			return "empVictory";
			
		case UpgradeType.BioCorrosion:
			return "bioEffect";
			
		case UpgradeType.BioReplication:
			return "bioDuration";
			
		case UpgradeType.PowerThrusters:
			return "powerSpeed";
			
		case UpgradeType.PowerStun:
			return "powerCurve";
			
		case UpgradeType.NuclearCost:
			return "nuclearCost";
			
		case UpgradeType.NuclearResist:
			return "nuclearResist";
			
		case UpgradeType.PaddleSize:
			return "paddleSize";
			
		case UpgradeType.ReactionTime:
			return "reactionTime";
			
		case UpgradeType.PaddleSpin:
			return "paddleSpin";
			
		case UpgradeType.Lives:
			return "lives";
			
		case UpgradeType.CreditRate:
			return "creditRate";
		}
		
		return string.Empty;
	}
	
	private static string GetBallString(BallType type)
	{
		switch (type)
		{
		case BallType.Clown:
			return "clownUnlocked";
			
		case BallType.EMP:
			return "empUnlocked";
			
		case BallType.Bio:
			return "bioUnlocked";
			
		case BallType.Power:
			return "powerUnlocked";
			
		case BallType.Nuclear:
			return "nuclearUnlocked";
		}
		
		return string.Empty;
	}
	
	private static string GetLeagueString(LeagueType type)
	{
		if (type == LeagueType.Minor)
		{
			return "minorLeague";
		}
		else if (type == LeagueType.Major)
		{
			return "majorLeague";
		}
		else if (type == LeagueType.Global)
		{
			return "globalLeague";
		}
		else if (type == LeagueType.Sector)
		{
			return "sectorLeague";
		}
		else if (type == LeagueType.Galactic)
		{
			return "galacticLeague";
		}
		
		return string.Empty;
	}
}
