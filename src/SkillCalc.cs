/*
 * Holds the opponent's AIProfile in the static enemy field and turns player or enemy upgrade
 * levels into gameplay modifiers. Most methods take the player's saved level through PlayerData or
 * the matching field on enemy, then apply a power curve, linear step, integer formula or lookup.
 * SetEnemySkills replaces enemy, which the ball data classes also read. Until it is called, enemy
 * is the Minor league, match 0 profile.
 */
using UnityEngine;

public class SkillCalc 
{
    public static AIProfile enemy = new AIProfile(LeagueType.Minor, 0);

    // power ball skill calculation
    public static float powerSpeedModifier(Team turn)
    {
        // Grows 10% per level from 1.4: PowerThrusters level 3 gives 1.4 × 1.1³ ≈ 1.863.
        if (turn == Team.player)
            return 1.4f * Mathf.Pow(1.1f, PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters));
        else
            return 1.4f * Mathf.Pow(1.1f, enemy.powerThrusters);
    }
    /// <summary>
    /// Grows 20% per PowerStun level: level 2 gives 1.44.
    /// </summary>
    public static float powerCurveModifier(Team turn)
    {
        if (turn == Team.player)
            return Mathf.Pow(1.2f, PlayerData.GetCurrentLevel(UpgradeType.PowerStun));
        else
            return Mathf.Pow(1.2f, enemy.powerStun);
    }

    
    // emp ball skill calculation
    public static float empPosition(Team paddleHit, Team turn)
    {
        // Returns 0 when the hit paddle belongs to the team whose turn it is. Otherwise the level
        // comes from the other side, for example the player's magnitude when the enemy paddle was
        // hit.
        if (turn == paddleHit) 
            return 0f;
        
        int levels = 0;
        if (paddleHit == Team.enemy)
            levels = PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude);
        else
			levels = enemy.EMPMagnitude;

		return empDamage(levels);
    }

	public static float empMotion(Team paddleHit, Team turn)
	{
		if (turn == paddleHit) 
			return 0f;
		
		int levels = 0;
		if (paddleHit == Team.enemy)
			levels = PlayerData.GetCurrentLevel(UpgradeType.EMPEffects);
		else
			levels = enemy.EMPEffects;

		
		return empDamage(levels);
	}

	/// <summary>
	/// Lookup for levels 0 to 10. Any other value, including a negative one, gives 0. Level 2 gives
	/// 0.0625.
	/// </summary>
	private static float empDamage (int levels)
	{
		switch (levels)
		{
		case 0: 	return 0.04f;
		case 1: 	return 0.05f;
		case 2: 	return 0.0625f;
		case 3: 	return 0.0833f;
		case 4: 	return 0.1f;
		case 5:		return 0.125f;
		case 6:		return 0.166f;
		case 7:		return 0.25f;
		case 8:		return 0.33f;
		case 9:		return 0.5f;
		case 10:	return 1f;
		}
		return 0f;
	}

    /// <summary>
    /// Counts only when the ball heads away from the side whose turn it is. At EMPMagnitude 2, a
    /// player hit gives 0.02 × 1.44 = 0.0288.
    /// </summary>
    public static float empHit(BallMoveType dir, Team turn)
    {
        if (dir == BallMoveType.towardEnemy && turn == Team.player)
        {
			return 0.02f * Mathf.Pow(1.2f, PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude));
        }
        else if (dir == BallMoveType.towardPlayer && turn == Team.enemy)
        {
			return 0.02f * Mathf.Pow(1.2f, enemy.EMPMagnitude);
        }
        return 0f;
    }

    // nuclear ball skill calculations
    public static int nuclearCost()
    {
        // Base 10000 shrinks 10% per level: level 3 gives round(10000 × 0.729) = 7290.
        return Mathf.RoundToInt(10000f * Mathf.Pow(0.9f, PlayerData.GetCurrentLevel(UpgradeType.NuclearCost)));
    }

    /// <summary>
    /// Only a ball heading to the player can be protected, using the player's resist level whatever
    /// the turn. At level 0, mod is 1 and the roll never exceeds it.
    /// </summary>
    public static bool  nuclearProtection(BallMoveType dir,Team turn)
    {
        
        if (dir == BallMoveType.towardPlayer)
        {
            float mod = Mathf.Pow(0.8f, PlayerData.GetCurrentLevel(UpgradeType.NuclearResist));
            return Random.Range(0f,1f) > mod;
        }
        else
        {
            return false;
        }
    }


    //ball accuracy / misc

    public static int lives(Team turn)
    {
        if (turn == Team.player)
            return PlayerData.GetCurrentLevel(UpgradeType.Lives);
        else
			return enemy.lives;
    }
    
    // ball and reaction modifiers
    public static float creditModFromSkill()
    {
        // CreditRate level 2 gives 1.21, the factor ReportCreditGain applies.
        return Mathf.Pow(1.1f,PlayerData.GetCurrentLevel(UpgradeType.CreditRate));
    }
    
    
    /// <summary>
    /// Integer division makes the per-level step grow every 4 levels: level 3 gives 3 × 1 × 0.01 =
    /// 0.03, and level 4 gives 4 × 2 × 0.01 = 0.08.
    /// </summary>
    public static float paddleSpinMod(Team team)
    {
        int spinLevel = 0;
        
        if (team == Team.player)
        {
            spinLevel = PlayerData.GetCurrentLevel(UpgradeType.PaddleSpin);
        }
        else
        {
            spinLevel = enemy.paddleSpin;
        }
        
        
        return spinLevel * (spinLevel / 4 + 1) * 0.01f;
    }
    
    public static float paddleSizeMod(Team team)
    {
        int sizeLevel = 0;
        
        if (team == Team.player)
        {
            sizeLevel = PlayerData.GetCurrentLevel(UpgradeType.PaddleSize);
        }
        else
        {
            sizeLevel = enemy.paddleSize;
        }
        
        // Adds 2% paddle size per level: level 5 gives 1.1.
        return 1f + 0.02f * sizeLevel;
        
    }
    
    public static float paddleResistanceMod(Team team)
    {
        int shieldLevel = 0;
        
        if (team == Team.player)
        {
            shieldLevel = PlayerData.GetCurrentLevel(UpgradeType.PaddleShields);
        }
        else
        {
            shieldLevel = enemy.paddleShields;
        }
        
        // Each shield level removes 3.5%: level 10 gives 0.65.
        return 1f - 0.035f * shieldLevel;
        
    }
    
    public static float ballspeedMod()
    {
        // Reads only the player's ReactionTime, whatever team plays: level 2 gives 0.93² = 0.8649.
        return Mathf.Pow(0.93f,PlayerData.GetCurrentLevel(UpgradeType.ReactionTime));
    }
    
    public static float enemySpeedMod()
    {
        return 1f;
    }
    
    public static float enemyReactionDelay()
    {
        // Clamped at 0 from reaction level 20, so the delay falls from 0.31 at level 0 to a floor
        // of 0.01. Level 10 gives 0.5 × 0.3 + 0.01 = 0.16.
        float delaySubtraction = (1f - 0.05f * enemy.reactionTime);
        delaySubtraction = Mathf.Max(0f, delaySubtraction);
        return delaySubtraction * 0.3f + 0.01f;
    }


	public static void SetEnemySkills(LeagueType league, int match)
	{ 
		enemy = new AIProfile(league, match);
	}
}
