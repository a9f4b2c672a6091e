/*
 * Turns a team's nuclear cost and defense levels into cost and protection settings, then rolls
 * protection in NuclearProtection. The owner stored by the constructor decides whether a roll uses
 * selfProtection or enemyProtection.
 */
using UnityEngine;

public class NuclearBallData
{
	private Team owner;
	
	public NuclearBallData(Team team)
	{
		owner = team;

		if (team == Team.player)
		{
            Initialize(PlayerData.GetCurrentLevel(UpgradeType.NuclearCost), PlayerData.GetCurrentLevel(UpgradeType.NuclearResist));
		}
		else
		{
			Initialize(SkillCalc.enemy.nuclearCost, SkillCalc.enemy.nuclearResist);
		}
	}
	
	public float costMod { get; set; }
	public bool moneyBackIfLost { get; set; }

	public float selfProtection { get; set; }
	public float enemyProtection { get; set; }
	public bool noLivesLostWhenProtected { get; set; }
	
	/// <summary>
	/// Replacing thresholds mean the highest level wins: cost 4 gives costMod 0.25. enemyProtection
	/// needs defense level 5 or 6, and reaches 1.0 only at 6.
	/// </summary>
	private void Initialize(int CostLevel, int DefensesLevel)
	{
		costMod = 1.0f;
		
		if (CostLevel >= 1)
		{
			costMod = 0.75f;
		}
		
		if (CostLevel >= 3)
		{
			costMod = 0.5f;
		}
		
		if (CostLevel >= 4)
		{
			costMod = 0.25f;
		}
		
		if (CostLevel >= 5)
		{
			costMod = 0.0f;
		}
		
		moneyBackIfLost = CostLevel >= 2;
		
		selfProtection = 0.0f;
		
		if (DefensesLevel >= 1)
		{
			selfProtection = 0.33f;
		}
		
		if (DefensesLevel >= 2)
		{
			selfProtection = 0.66f;
		}
		
		if (DefensesLevel >= 4)
		{
			selfProtection = 1.0f;
		}
		
		enemyProtection = 0.0f;
		
		if (DefensesLevel >= 5)
		{
			enemyProtection = 0.33f;
		}
		
		if (DefensesLevel >= 6)
		{
			enemyProtection = 1.0f;
		}
		
		noLivesLostWhenProtected = DefensesLevel >= 3;
	}
	
	/// <summary>
	/// With selfProtection 0.66, a roll of 0.5 returns true and 0.7 false. A protection of 0 always
	/// returns false, since the roll is never below 0.
	/// </summary>
	public bool NuclearProtection(Team turn)
	{
		float percent = Random.Range(0f, 1f);
		
		if (owner == turn)
		{
			return (percent < selfProtection);
		}
		else
		{
			return (percent < enemyProtection);
		}
	}
}
