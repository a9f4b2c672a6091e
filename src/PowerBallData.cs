/*
 * Turns a team's power thruster and stun upgrade levels into power ball stats. slowdownMod gives a
 * speed factor near the owner's end. The owner chosen in the constructor decides where the levels
 * come from and which travel direction slowdownMod treats as heading home.
 */
using UnityEngine;

public class PowerBallData
{
    private Team owner;

	public PowerBallData(Team team)
	{
		owner = team;

        if (team == Team.player)
        {
            Initialize(PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters), PlayerData.GetCurrentLevel(UpgradeType.PowerStun));
        }
        else
        {
            Initialize(SkillCalc.enemy.powerThrusters, SkillCalc.enemy.powerStun);
        }
	}
	
	/// <summary>
	/// speedMod multiplies at thruster levels 1, 2 and 4: level 4 gives 2.0 × 1.5³ = 6.75. Level 3
	/// adds no speed but switches on slowsDownForOwner. From stun level 2, stunTime doubles to 0.6
	/// and doubleStunAccuracyMod turns on.
	/// </summary>
	private void Initialize(int ThrusterLevel, int StunLevel)
	{
		speedMod = 2.0f;
		
		if (ThrusterLevel >= 1)
		{
			speedMod *= 1.5f;
		}
		
		if (ThrusterLevel >= 2)
		{
			speedMod *= 1.5f;
		}
		
		if (ThrusterLevel >= 4)
		{
			speedMod *= 1.5f;
		}
		
		stunTime = 0.3f;
		doubleStunAccuracyMod = false;
		
		if (StunLevel >= 2)
		{
			stunTime *= 2.0f;
			doubleStunAccuracyMod = true;
		}
		
		chanceOfStun = 0.0f;
		
		if (StunLevel >= 1)
		{
			chanceOfStun = 0.2f;
		}
		
		if (StunLevel >= 3)
		{
			chanceOfStun = 0.35f;
		}
		
		if (StunLevel >= 4)
		{
			chanceOfStun = 0.5f;
		}
		
		// Each maxed upgrade doubles livesToTake, so thruster 5 and stun 5 together take 4 lives.
		livesToTake = 1;
		
		if (ThrusterLevel >= 5)
		{
			livesToTake *= 2;
		}
		
		if (StunLevel >= 5)
		{
			livesToTake *= 2;
		}
		
		slowsDownForOwner = ThrusterLevel >= 3;
	}
	
	public float speedMod { get; set; }
	public float stunTime { get; set; }
	public float chanceOfStun { get; set; }
	public int livesToTake { get; set; }
	public bool slowsDownForOwner { get; set; }
	public bool doubleStunAccuracyMod { get; set; }
    
    /// <summary>
    /// Returns 1 unless slowsDownForOwner is on and the ball moves toward its owner: negative
    /// zMomentum for the player, positive for the enemy. In that case it passes tools.Scale a z
    /// window from 15 to 0.3 units before the owner's z, the values 1 and 0.1, and the ball's z
    /// position.
    /// </summary>
    public float slowdownMod(float zMomentum, float zPosition)
    {

        if(slowsDownForOwner && (owner == Team.player) && zMomentum < 0)
        {
            return tools.Scale(con.playerz + 15, con.playerz + 0.3f, 1, 0.1f, zPosition);
        }
        
        if(slowsDownForOwner && (owner == Team.enemy) && zMomentum > 0)
        {
            return tools.Scale(con.enemyz - 15, con.enemyz - 0.3f, 1, 0.1f, zPosition);
        }
        
        return 1f;
               
        
    }
}
