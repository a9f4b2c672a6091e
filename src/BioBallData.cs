/*
 * Turns a team's bio corrosion and replication upgrade levels into bio ball stats. The player's
 * levels come from PlayerData and the opponent's from SkillCalc.enemy. Each stat starts at a base
 * value that level thresholds then scale or replace.
 */
using UnityEngine;

public class BioBallData
{
	public BioBallData(Team team)
	{
		if (team == Team.player)
		{
			Initialize(PlayerData.GetCurrentLevel(UpgradeType.BioCorrosion), PlayerData.GetCurrentLevel(UpgradeType.BioReplication));
		}
		else
		{
			Initialize(SkillCalc.enemy.bioCorrosion, SkillCalc.enemy.bioReplication);
		}
	}
	
	/// <summary>
	/// Multiplying thresholds stack, so corrosion level 3 gives 0.3 × 1.25 × 2.0 = 0.75 per second.
	/// Replacing thresholds let the highest level win, so corrosion 5 leaves maxCorrosion at 0.10,
	/// not 0.55.
	/// </summary>
	private void Initialize(int CorrosionLevel, int ReplicationLevel)
	{
		corrosionPerSecond = 0.3f;
		
		if (CorrosionLevel >= 1)
		{
			corrosionPerSecond *= 1.25f;
		}
		
		if (CorrosionLevel >= 3)
		{
			corrosionPerSecond *= 2.0f;
		}
		
		splortchRadius = 5.0f;
		
		if (CorrosionLevel >= 4)
		{
			splortchRadius = 8.0f;
		}
		
		maxCorrosion = 0.64f;
		
		if (CorrosionLevel >= 2)
		{
			maxCorrosion = 0.55f;
		}
		
		if (CorrosionLevel >= 5)
		{
			maxCorrosion = 0.10f;
		}

		
		// Replication only lowers recoveryRate, with stacked factors: level 5 gives 0.03 × 0.8 ×
		// 0.7 × 0.6 ≈ 0.0101.
		recoveryRate = 0.03f;
		
		if (ReplicationLevel >= 1)
		{
			recoveryRate *= 0.8f;
		}
		
		if (ReplicationLevel >= 3)
		{
			recoveryRate *= 0.7f;
		}
		
		if (ReplicationLevel >= 5)
		{
			recoveryRate *= 0.6f;
		}
		
		splortchDuration = 8.0f;
		
		if (ReplicationLevel >= 2)
		{
			splortchDuration = 18.0f;
		}
		
		if (ReplicationLevel >= 4)
		{
			splortchDuration = 36.0f;
		}
	}
	
	public float corrosionPerSecond { get; protected set; }
	public float maxCorrosion { get; protected set; }
	public float recoveryRate { get; protected set; }

	public float splortchRadius{ get; set; }
	public float splortchDuration{ get; set; }
}
