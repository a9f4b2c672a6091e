/*
 * Turns a team's EMP magnitude and effects upgrade levels into EMP ball stats, taking saved player
 * levels or the opponent's from SkillCalc.enemy. Effects levels switch single effects on and halve
 * two rates. Magnitude levels step maxControlsDuration and maxNavDistance down to 0 at level 5.
 */
using UnityEngine;

public class EMPBallData
{
	Team owner;
	
	public EMPBallData(Team team)
	{
		owner = team;

		if (team == Team.player)
		{
			Initialize(PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude), PlayerData.GetCurrentLevel(UpgradeType.EMPEffects));
		}
		else
		{
			Initialize(SkillCalc.enemy.EMPMagnitude, SkillCalc.enemy.EMPEffects);
		}
	}

	public float maxNavDistance { get; set; }
	public float maxControlsDuration { get; set; }
	
	public bool lostTurnOnScore { get; set; }
	public bool increasedErrorFrequency { get; set; }
	public float recoveryRate { get; set; }

	public float paddleResistance { get; set; }
	
	public float damagePerScore { get; set; }
	public float damagePerHit { get; set; }
	
	/// <summary>
	/// Each stat is set to its base first, and later threshold checks overwrite it, so only the
	/// highest level reached counts: magnitude 4 leaves maxControlsDuration at 0.15 and
	/// maxNavDistance at 0.3.
	/// </summary>
	private void Initialize(int MagnitudeLevel, int EffectsLevel)
	{
		increasedErrorFrequency = EffectsLevel >= 1;
		recoveryRate = EffectsLevel >= 3 ? 0.025f : 0.05f;
		paddleResistance = EffectsLevel >= 4 ? 0.5f : 1.0f;
		lostTurnOnScore = EffectsLevel >= 5;
		damagePerScore = 0.33f;
		damagePerHit = EffectsLevel >= 2 ? 0.05f : 0.0f;
		maxControlsDuration = 0.5f;
		
		if (MagnitudeLevel >= 2)
		{
			maxControlsDuration = 0.3f;
		}
		
		if (MagnitudeLevel >= 4)
		{
			maxControlsDuration = 0.15f;
		}
		
		if (MagnitudeLevel >= 5)
		{
			maxControlsDuration = 0.0f;
		}
		
		maxNavDistance = 1.0f;
		
		if (MagnitudeLevel >= 1)
		{
			maxNavDistance = 0.6f;
		}
		
		if (MagnitudeLevel >= 3)
		{
			maxNavDistance = 0.3f;
		}
		
		if (MagnitudeLevel >= 5)
		{
			maxNavDistance = 0.0f;
		}
	}
}
