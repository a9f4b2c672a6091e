/*
 * Turns a team's clown AI and thruster upgrade levels into clown ball behaviour flags and curve
 * settings, reading saved player levels or the opponent's profile in SkillCalc.enemy. Each AI
 * level from 1 to 5 switches on one more flag, while thruster levels scale frequency and curve.
 */
using UnityEngine;

public class ClownBallData
{
    public ClownBallData(Team ballTeam)
    {
		team = ballTeam;

		if (team == Team.player)
		{
			Initialize(PlayerData.GetCurrentLevel(UpgradeType.ClownAI), PlayerData.GetCurrentLevel(UpgradeType.ClownThrusters));
		}
		else
		{
			Initialize(SkillCalc.enemy.clownAI, SkillCalc.enemy.clownThrusters);
		}
    }

	private Team team;
	
	private void Initialize(int AILevel, int ThrusterLevel)
	{
		// doesntTriggerForAlly is true at every level, including 0.
		doesntTriggerForAlly = true;
		dodgesPaddle = AILevel >= 1;
		straightensOutForAlly = AILevel >= 2;
		multipleCurvesPerApproach = AILevel >= 3;
		colorChangeRandom = AILevel >= 4;
		lastSecondCurves = AILevel >= 5;
		
		extraCurve = ThrusterLevel >= 4;
		
		// Thruster multipliers stack: level 5 gives 0.026666 × 2.0 × 2.5 ≈ 0.13333.
		frequency = 0.026666f;
		
		if (ThrusterLevel >= 2)
		{
			frequency *= 2.0f;
		}
		
		if (ThrusterLevel >= 5)
		{
			frequency *= 2.5f;
		}
		
		// Thruster level 3 or more gives 1.0 × 1.3 × 2.0 = 2.6; extraCurve is separately enabled
		// from level 4.
		curve = 1.0f;
		
		if (ThrusterLevel >= 1)
		{
			curve *= 1.3f;
		}
		
		if (ThrusterLevel >= 3)
		{
			curve *= 2.0f;
		}
	}
	
	public float frequency { get; protected set; }
	public float curve { get; protected set; }
	public bool doesntTriggerForAlly { get; protected set; }
	public bool dodgesPaddle { get; protected set; }
	public bool straightensOutForAlly { get; protected set; }
	public bool multipleCurvesPerApproach { get; protected set; }
	public bool lastSecondCurves { get; protected set; }
	public bool colorChangeRandom { get; protected set; }
	public bool extraCurve { get; protected set; }
}
