/*
 * Works out shop prices from the player's current levels read through PlayerData. Paddle-type
 * upgrades look up CostTable arrays by the level being bought. Each ball has one shared counter,
 * the sum of its two upgrade levels, so buying either upgrade raises the price of both. Downgrade
 * variants price the level below the current one. Ball derives a value from a ball's unlock price
 * plus the upgrade prices already paid.
 */
using UnityEngine;

public class PriceCalc 
{
	/// <summary>
	/// Prices the next level: at level 2 this returns the table entry at index 2, the cost of going
	/// from 2 to 3.
	/// </summary>
	public static int Upgrade(UpgradeType type)
	{
		int currentLevel = PlayerData.GetCurrentLevel(type);
		
		return UpgradeCost(type, currentLevel);
	}
	
	/// <summary>
	/// The index is the combined level: ClownAI 2 plus ClownThrusters 1 reads CostTable.Clown[3].
	/// Types without a case, such as Standard, keep level 0.
	/// </summary>
	public static int BallUpgrade(BallType type)
	{
		int currentLevel = 0;
		
		switch (type)
		{
		case BallType.Clown:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.ClownAI) + PlayerData.GetCurrentLevel(UpgradeType.ClownThrusters);
			break;
			
		case BallType.Bio:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.BioCorrosion) + PlayerData.GetCurrentLevel(UpgradeType.BioReplication);
		
			break;
			
		case BallType.Power:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters) + PlayerData.GetCurrentLevel(UpgradeType.PowerStun);

			break;
			
		case BallType.EMP:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.EMPEffects) + PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude);
		
			break;
			
		case BallType.Nuclear:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.NuclearResist) + PlayerData.GetCurrentLevel(UpgradeType.NuclearCost);
			break;
		}
		
		return BallUpgradeCost(type, currentLevel);
	}
	
	/// <summary>
	/// Maps each ball upgrade to its ball, so both upgrades of one ball quote the same price.
	/// Non-ball upgrades return 0.
	/// </summary>
	public static int BallUpgrade(UpgradeType type)
	{
		switch (type)
		{
			case UpgradeType.ClownAI:
			return BallUpgrade(BallType.Clown);
			
			case UpgradeType.ClownThrusters:
			return BallUpgrade(BallType.Clown);
			
			case UpgradeType.BioCorrosion:
			return BallUpgrade(BallType.Bio);
			
			case UpgradeType.BioReplication:
			return BallUpgrade(BallType.Bio);
			
			case UpgradeType.PowerThrusters:
			return BallUpgrade(BallType.Power);
			
			case UpgradeType.PowerStun:
			return BallUpgrade(BallType.Power);
			
			case UpgradeType.EMPEffects:
			return BallUpgrade(BallType.EMP);
			
			case UpgradeType.EMPMagnitude:
			return BallUpgrade(BallType.EMP);
			
			case UpgradeType.NuclearResist:
			return BallUpgrade(BallType.Nuclear);
			
			case UpgradeType.NuclearCost:
			return BallUpgrade(BallType.Nuclear);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Returns the price paid for the current level, the entry one below it. At level 0 nothing was
	/// bought, so it returns 0.
	/// </summary>
	public static int Downgrade(UpgradeType type)
	{
		int currentLevel = PlayerData.GetCurrentLevel(type);
		
		if (currentLevel > 0)
		{
			return UpgradeCost(type, currentLevel - 1);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Uses the same combined-level counter as BallUpgrade, one step lower. A combined level of 0
	/// returns 0.
	/// </summary>
	public static int BallDowngrade(BallType type)
	{
		int currentLevel = 0;
		
		switch (type)
		{
		case BallType.Clown:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.ClownAI) + PlayerData.GetCurrentLevel(UpgradeType.ClownThrusters);
			break;
			
		case BallType.Bio:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.BioCorrosion) + PlayerData.GetCurrentLevel(UpgradeType.BioReplication);
			
			break;
			
		case BallType.Power:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters) + PlayerData.GetCurrentLevel(UpgradeType.PowerStun);
			
			break;
			
		case BallType.EMP:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.EMPEffects) + PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude);
			
			break;
			
		case BallType.Nuclear:
			currentLevel = PlayerData.GetCurrentLevel(UpgradeType.NuclearResist) + PlayerData.GetCurrentLevel(UpgradeType.NuclearCost);
			break;
		}
		
		if (currentLevel > 0)
		{
			return BallUpgradeCost(type, currentLevel - 1);
		}
		
		return 0;
	}
	
	public static int BallDowngrade(UpgradeType type)
	{
		switch (type)
		{
		case UpgradeType.ClownAI:
			return BallDowngrade(BallType.Clown);
			
		case UpgradeType.ClownThrusters:
			return BallDowngrade(BallType.Clown);
			
		case UpgradeType.BioCorrosion:
			return BallDowngrade(BallType.Bio);
			
		case UpgradeType.BioReplication:
			return BallDowngrade(BallType.Bio);
			
		case UpgradeType.PowerThrusters:
			return BallDowngrade(BallType.Power);
			
		case UpgradeType.PowerStun:
			return BallDowngrade(BallType.Power);
			
		case UpgradeType.EMPEffects:
			return BallDowngrade(BallType.EMP);
			
		case UpgradeType.EMPMagnitude:
			return BallDowngrade(BallType.EMP);
			
		case UpgradeType.NuclearResist:
			return BallDowngrade(BallType.Nuclear);
			
		case UpgradeType.NuclearCost:
			return BallDowngrade(BallType.Nuclear);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Fixed unlock prices, each five times the previous one up to EMP. Standard and unlisted types
	/// cost 0.
	/// </summary>
	public static int BallUnlock(BallType type)
	{
		if (type == BallType.Clown)
		{
			return 1000;
		}
		else if (type == BallType.Bio)
		{
			return 5000;
		}
		else if (type == BallType.Power)
		{
			return 25000;
		}
		else if (type == BallType.EMP)
		{
			return 125000;
		}
		else if (type == BallType.Nuclear)
		{
			return 1000000;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Minor has no case and costs 0, which matches IsLeagueUnlocked treating it as always open.
	/// </summary>
	public static int LeagueUnlock(LeagueType type)
	{
		if (type == LeagueType.Major)
		{
			return 5000;
		}
		else if (type == LeagueType.Global)
		{
			return 20000;
		}
		else if (type == LeagueType.Sector)
		{
			return 100000;
		}
		else if (type == LeagueType.Galactic)
		{
			return 500000;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Standard is free. Nuclear skips the table loop and returns early. Every other ball sums its
	/// unlock price and paid upgrades, then takes a small fraction of that sum.
	/// </summary>
	public static int Ball(BallType type)
	{
		int totalUpgrades = 0;
		int unlockCost = BallUnlock(type);
		
		if (type == BallType.Standard)
		{
			return 0;
		}
		
		if (type == BallType.Clown)
		{
			totalUpgrades = PlayerData.GetCurrentLevel(UpgradeType.ClownAI) + PlayerData.GetCurrentLevel(UpgradeType.ClownThrusters);
		}
		if (type == BallType.Bio)
		{
			totalUpgrades = PlayerData.GetCurrentLevel(UpgradeType.BioCorrosion) + PlayerData.GetCurrentLevel(UpgradeType.BioReplication);
		}
		if (type == BallType.Power)
		{
			totalUpgrades = PlayerData.GetCurrentLevel(UpgradeType.PowerStun) + PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters);
		}
		if (type == BallType.EMP)
		{
			totalUpgrades = PlayerData.GetCurrentLevel(UpgradeType.EMPEffects) + PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude);
		}
		// Nuclear uses 100000 plus 20000 × 3^resistLevel, scaled by the same cost discount steps
		// as NuclearBallData. Resist 1 with cost 3 gives (100000 + 60000) × 0.5 = 80000.
		if (type == BallType.Nuclear)
		{
			int nuclearCostLevel = PlayerData.GetCurrentLevel(UpgradeType.NuclearCost);
			float initial = 100000.0f;
			float undiscountedValue = initial + GetBallUpgradeCurveFactor(PlayerData.GetCurrentLevel(UpgradeType.NuclearResist)) * 20000.0f;
			float discountByCost = 1.0f;
			if (nuclearCostLevel >= 1)
			{
				discountByCost = 0.75f;
			}
			if (nuclearCostLevel >= 3)
			{
				discountByCost = 0.5f;
			}
			if (nuclearCostLevel >= 4)
			{
				discountByCost = 0.25f;
			}
			if (nuclearCostLevel >= 5)
			{
				discountByCost = 0.0f;
			}
			return Mathf.RoundToInt(undiscountedValue * discountByCost);
		}
		// Adds every upgrade price paid so far, table indexes 0 to totalUpgrades − 1, onto the
		// unlock price.
		int upgradeTotal = unlockCost;
		
		for (int i = 0; i < totalUpgrades; i++)
		{
			upgradeTotal += BallUpgradeCost(type, i);
		}
		
		// The fraction is 0.001 × (11 − upgrades), with upgrades capped at 9. It runs from 1.1%
		// with none to 0.2% with 9 or more. An unlocked Clown with no upgrades gives round(1000 ×
		// 0.011) = 11.
		int cappedUpgrades = Mathf.Min(9, totalUpgrades);
		return Mathf.RoundToInt(upgradeTotal * (0.001f * (11 - cappedUpgrades)));
	}
	
	
	/// <summary>
	/// Level indexes straight into the table, so it must be below that array's length. Upgrade
	/// types without a case cost 0.
	/// </summary>
	private static int UpgradeCost(UpgradeType type, int Level)
	{
		switch (type)
		{
		case UpgradeType.PaddleSpin:
			return CostTable.PaddleSpin[Level];
			
		case UpgradeType.ReactionTime:
			return CostTable.ReactionTime[Level];
			
		case UpgradeType.PaddleSize:
			return CostTable.PaddleSize[Level];
			
		case UpgradeType.PaddleShields:
			return CostTable.PaddleShields[Level];
			
		case UpgradeType.Lives:
			return CostTable.PaddleLives[Level];
			
		case UpgradeType.CreditRate:
			return CostTable.CreditRate[Level];
		}
		
		return 0;
	}
	
	/// <summary>
	/// As in UpgradeCost, Level must be a valid index into the ball's CostTable array. Standard and
	/// unlisted types cost 0.
	/// </summary>
	private static int BallUpgradeCost(BallType type, int Level)
	{
		switch (type)
		{
		case BallType.Clown:
			return CostTable.Clown[Level];
			
		case BallType.Bio:
			return CostTable.Bio[Level];
			
		case BallType.Power:
			return CostTable.Power[Level];
			
		case BallType.EMP:
			return CostTable.EMP[Level];
			
		case BallType.Nuclear:
			return CostTable.Nuclear[Level];
		}
		
		return 0;
	}
	
	/// <summary>
	/// Gives 3^level, so resist level 2 gives 9.
	/// </summary>
	private static float GetBallUpgradeCurveFactor(int currentLevel)
	{
		return 1.0f * Mathf.Pow(3.0f, currentLevel);
	}
	
	private static float GetPaddleUpgradeCurveFactor(int currentLevel)
	{
		return 1.0f * Mathf.Pow(1.55f, currentLevel);
	}
}
