/// <summary>
/// Fills an AIProfile in place with randomized opponent settings that grow with the profile's
/// league and level. Build picks a league method from profile.league. Each league method first sets
/// the prelaunch fields, then fills priorityList with a fixed or random order, then runs one
/// per-level block that either draws stats from ranges or writes fixed values, and finally sets the
/// ball selection fields. DistributeBallPoints, IsOnPriorityList and RandomizeBallSelection all
/// read priorityList, so it must be filled before they run. Randomness comes from
/// UnityEngine.Random: its int Range excludes the upper bound, and its float Range includes both
/// ends.
/// </summary>
public class ProfileBuilder {

	/// <summary>
	/// Uses five independent if checks rather than else-if; no builder writes p.league, so at most
	/// one builder runs. A league value matching none of the five leaves the profile untouched. No
	/// builder resets the profile first. Any field a builder does not assign keeps whatever value
	/// the profile already held, and point spending increments from those prior values.
	/// </summary>
	public static void Build(AIProfile profile) {
		
		if(profile.league == LeagueType.Minor) {
			BuildAsMinor(profile);
		}

		if(profile.league == LeagueType.Major) {
			BuildAsMajor(profile);
		}

		if(profile.league == LeagueType.Global) {
			BuildAsGlobal(profile);
		}

		if(profile.league == LeagueType.Sector) {
			BuildAsSector(profile);
		}

		if(profile.league == LeagueType.Galactic) {
			BuildAsGalactic(profile);
		}
			
	}
	/// <summary>
	/// The Minor league uses a fixed priority list of Clown followed by five Standard slots, so
	/// point spending here can only raise the two clown upgrades. Levels 0 to 9 each have their own
	/// block. A level outside that range still gets prelaunch and priority values. Any level of 9
	/// or more takes the final else branch of the selection step, and a negative level takes the
	/// empty first branch.
	/// </summary>
	private static void BuildAsMinor(AIProfile p) {
		// Prelaunch
			p.preLaunchEnergy = UnityEngine.Random.Range(0f, 1f);
			// The low delay is the sum of two draws in [0, 1], so it lies in [0, 2]. The high
			// delay adds three more draws on top of it, so high is never below low and is at most
			// 5. Example: 0.7 + 0.4 gives low 1.1, then 0.2 + 0.9 + 0.5 + 1.1 gives high 2.7. The
			// next line reads the low value just written, so these two assignments must stay in
			// this order.
			p.preLaunchDelayLow = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayHigh = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + p.preLaunchDelayLow;
			p.preLaunchVerticalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchHorizontalMod = UnityEngine.Random.Range(0f, 1f);
			// Curve frequency is fixed at 0 in this league. The other leagues draw it from [0, 1],
			// [0.3, 1] and [0.7, 1], and Galactic fixes it at 1.
			p.preLaunchCurveFrequency = 0f;

		// Ball Priority
			SetBallPriority(p, 
				BallType.Clown,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard);

		// Levels 1 - 10
			if(p.level == 0) {
				// Levels 0 and 1 do not assign clownAI or clownThrusters, so those keep their
				// prior values.
				p.paddleSize = 0;
				p.paddleSpin = 0;
				p.reactionTime = 0;
				p.accuracyMag = 0f;
				p.accuracyFreq = 0f;
				p.speedMod = 0.1f;
				p.lives = 3;
			}
			if(p.level == 1) {
				p.paddleSize = 0;
				p.paddleSpin = 0;
				p.reactionTime = 0;
				p.accuracyMag = 1f;
				p.accuracyFreq = 1f;
				p.speedMod = 0.1f;
				// The int overload of Range excludes its upper bound, so Range(3, 4) can only
				// return 3, and lives is 3.
				p.lives = UnityEngine.Random.Range(3, 4);
			}
			if(p.level == 2) {
				// Levels 2 to 4 set both clown upgrades to 0 directly instead of spending points
				// on them.
				p.clownAI = 0;
				p.clownThrusters = 0;
				p.paddleSize = 0;
				p.paddleSpin = 0;
				p.reactionTime = 0;
				p.accuracyMag = 2f;
				p.accuracyFreq = 2f;
				p.speedMod = 0.13f;
				p.lives = 4;
			}
			if(p.level == 3) {
				p.clownAI = 0;
				p.clownThrusters = 0;
				// Range(0, 1) returns only 0, so paddleSize is 0 + 0 = 0. Lives is 3 or 4 from
				// Range(3, 5).
				p.paddleSize = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
				p.paddleSpin = 0;
				p.reactionTime = 0;
				p.accuracyMag = 3f;
				p.accuracyFreq = 3f;
				p.speedMod = 0.165f;
				p.lives = UnityEngine.Random.Range(3, 5);
			}
			if(p.level == 4) {
				p.clownAI = 0;
				p.clownThrusters = 0;
				// Each Range(0, 2) yields 0 or 1, so paddleSize is 0 to 2, while paddleSpin stays
				// 0 because both of its draws are Range(0, 1).
				p.paddleSize = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2);
				p.paddleSpin = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
				p.reactionTime = 0;
				// The float draws include both ends, so each accuracy sum lies in [0.25, 0.4].
				p.accuracyMag = UnityEngine.Random.Range(0.125f, 0.20f) + UnityEngine.Random.Range(0.125f, 0.20f);
				p.accuracyFreq = UnityEngine.Random.Range(0.125f, 0.20f) + UnityEngine.Random.Range(0.125f, 0.20f);
				p.speedMod = 0.2f;
				p.lives = UnityEngine.Random.Range(4, 6);
			}
			if(p.level == 5) {
				// Range(0, 1) gives 0 points, so the spending loop does not run and the clown
				// fields keep their prior values.
				DistributeBallPoints(p, UnityEngine.Random.Range(0, 1));
				p.paddleSize = UnityEngine.Random.Range(0, 3) + UnityEngine.Random.Range(0, 3);
				p.paddleSpin = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
				p.reactionTime = 0;
				// Range(2, 3) returns 2, so accuracyMag and accuracyFreq are both exactly 4.
				p.accuracyMag = UnityEngine.Random.Range(2, 3) + UnityEngine.Random.Range(2, 3);
				p.accuracyFreq = UnityEngine.Random.Range(2, 3) + UnityEngine.Random.Range(2, 3);
				p.speedMod = UnityEngine.Random.Range(0.3f, 0.45f);
				p.lives = UnityEngine.Random.Range(4, 6);
			}
			if(p.level == 6) {
				// Levels 6, 7 and 8 spend 0 to 1, 0 to 2 and 0 to 3 points. With Clown in slot 0
				// and Standard in slot 1, only clownAI and clownThrusters can receive them.
				DistributeBallPoints(p, UnityEngine.Random.Range(0, 2));
				p.paddleSize = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(0, 4);
				// Range(1, 2) is 1, so paddleSpin is exactly 2. paddleSize is 1 or 2 plus 0 to 3,
				// giving 1 to 5.
				p.paddleSpin = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
				p.reactionTime = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
				p.accuracyMag = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
				p.accuracyFreq = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
				p.speedMod = UnityEngine.Random.Range(0.15f, 0.25f) + UnityEngine.Random.Range(0.15f, 0.25f);
				p.lives = UnityEngine.Random.Range(4, 7);
			}
			if(p.level == 7) {
				DistributeBallPoints(p, UnityEngine.Random.Range(0, 3));
				// paddleSize sums two draws of 1 to 3, giving 2 to 6. paddleSpin and reactionTime
				// each come to 1 + 0 = 1.
				p.paddleSize = UnityEngine.Random.Range(1, 4) + UnityEngine.Random.Range(1, 4);
				p.paddleSpin = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 1);
				p.reactionTime = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 1);
				// Each accuracy value is 2 or 3 plus 3 or 4, so 5 to 7.
				p.accuracyMag = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(3, 5);
				p.accuracyFreq = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(3, 5);
				p.speedMod = UnityEngine.Random.Range(0.15f, 0.3f) + UnityEngine.Random.Range(0.15f, 0.3f);
				p.lives = UnityEngine.Random.Range(4, 8);
			}
			if(p.level == 8) {
				DistributeBallPoints(p, UnityEngine.Random.Range(0, 4));
				// paddleSize is 2 or 3 plus 1 to 4, giving 3 to 7. reactionTime, two lines below,
				// is 1 or 2.
				p.paddleSize = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(1, 5);
				p.paddleSpin = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 1);
				p.reactionTime = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 2);
				// Both single-value draws give 3 + 4, so each accuracy value is exactly 7.
				p.accuracyMag = UnityEngine.Random.Range(3, 4) + UnityEngine.Random.Range(4, 5);
				p.accuracyFreq = UnityEngine.Random.Range(3, 4) + UnityEngine.Random.Range(4, 5);
				p.speedMod = UnityEngine.Random.Range(0.2f, 0.35f) + UnityEngine.Random.Range(0.2f, 0.35f);
				p.lives = UnityEngine.Random.Range(4, 9);
			}
			if(p.level == 9) {
				// Level 9 writes every stat and upgrade directly instead of drawing ranges or
				// spending points. The bio upgrades are zeroed even though the selection step
				// below puts Bio first on the list.
				p.clownAI = 3;
				p.clownThrusters = 4;
				p.bioReplication = 0;
				p.bioCorrosion = 0;
				p.paddleSize = 7;
				p.paddleSpin = 2;
				p.reactionTime = 3;
				p.accuracyMag = 7f;
				p.accuracyFreq = 7f;
				p.speedMod = 0.6f;
				p.lives = 9;
				p.bioAvoidBuffer = 1f;
				p.bioAvoidSpeed = 1f;
			}

		// Weighted level handling
			if(p.level < 2) {

			} else if(p.level < 4) {
				// Levels 2 and 3 get selClownStartServes = 1, since Range(1, 2) returns only 1.
				p.selClownStartServes = UnityEngine.Random.Range(1, 2);
			} else if(p.level < 9) {
				// Levels 4 to 8 set exactly one of three clown selection fields, each with about a
				// one-in-three chance. Example: a draw of 0.5 falls in [0.333, 0.666) and sets
				// selClownRandomChance somewhere in [0.1, 0.4].
				float newRandom = UnityEngine.Random.Range(0f, 1f);
				if(newRandom < 0.333f) {
					p.selClownStartServes = UnityEngine.Random.Range(1, 2);
				} else if(newRandom < 0.666f) {
					p.selClownRandomChance = UnityEngine.Random.Range(0.1f, 0.4f);
				} else {
					// selClownRemainingLives is 1 or 2 from Range(1, 3).
					p.selClownRemainingLives = UnityEngine.Random.Range(1, 3);
				}

			} else {
				// Any level of 9 or more replaces the fixed list with Bio first and Clown second.
				// This happens after the level block has run, so the new order plays no part in
				// point spending within this method.
				SetBallPriority(p, 
					BallType.Bio,
					BallType.Clown,
					BallType.Standard,
					BallType.Standard,
					BallType.Standard,
					BallType.Standard);
				// Only these three selection fields get fixed values here. Other selection fields
				// keep what they held.
				p.selBioMaxSplortchCount = 1;
				p.selBioStartServes = 3;
				p.selClownRandomChance = 1f;
			}
	}

	/// <summary>
	/// The Major league draws the priority list at random from types up to Bio. Levels 7 and 8
	/// redraw it up to Power before spending points. Levels 0 to 8 each spend a random number of
	/// points and draw stats from ranges that rise with level, while level 9 writes fixed values.
	/// Selection chances for levels below 9 are scaled by 0.7.
	/// </summary>
	private static void BuildAsMajor(AIProfile p) {
		// Prelaunch
			p.preLaunchEnergy = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayLow = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayHigh = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + p.preLaunchDelayLow;
			p.preLaunchVerticalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchHorizontalMod = UnityEngine.Random.Range(0f, 1f);
			// Unlike Minor, curve frequency here is drawn from the full range [0, 1].
			p.preLaunchCurveFrequency = UnityEngine.Random.Range(0f, 1f);

		// Ball Priority
			RandomizeBallPriority(p, BallType.Bio);

		// DistributeBallPoints reads slots 0 and 1 and checks list membership, so the random list
		// drawn above must already be in place. Level 0 spends 1 to 5 points.
		if(p.level == 0) {
			DistributeBallPoints(p, UnityEngine.Random.Range(1, 6));
			p.paddleSize = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(0, 4);
			p.paddleSpin = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
			p.reactionTime = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
			p.accuracyMag = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
			p.accuracyFreq = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
			// Each Range(0, 1) returns 0, so paddleShields is 0 at levels 0 and 1.
			p.paddleShields = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
			p.speedMod = UnityEngine.Random.Range(0.15f, 0.25f) + UnityEngine.Random.Range(0.15f, 0.25f);
			// Range(3, 6) gives 3 to 5, plus 1 with an 80 percent chance, so lives is 3 to 6.
			p.lives = UnityEngine.Random.Range(3, 6) + (UnityEngine.Random.Range(0f, 1f) < 0.8f? 1 : 0);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.0f, 0.2f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.0f, 0.2f);
		}
		if(p.level == 1) {
			DistributeBallPoints(p, UnityEngine.Random.Range(2, 7));
			p.paddleSize = UnityEngine.Random.Range(1, 4) + UnityEngine.Random.Range(0, 4);
			p.paddleSpin = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 2);
			p.reactionTime = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 1);
			p.accuracyMag = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 2);
			p.accuracyFreq = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 2);
			p.paddleShields = UnityEngine.Random.Range(0, 1) + UnityEngine.Random.Range(0, 1);
			p.speedMod = UnityEngine.Random.Range(0.15f, 0.3f) + UnityEngine.Random.Range(0.15f, 0.3f);
			// Lives is 3 to 6. The bio avoid values lie in [0, 0.3], and their ceiling rises by
			// 0.1 at level 2 and by 0.05 per level after that.
			p.lives = UnityEngine.Random.Range(3, 7);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.0f, 0.3f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.0f, 0.3f);
		}
		if(p.level == 2) {
			DistributeBallPoints(p, UnityEngine.Random.Range(3, 9));
			p.paddleSize = UnityEngine.Random.Range(1, 4) + UnityEngine.Random.Range(0, 4);
			p.paddleSpin = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 3);
			p.reactionTime = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 1);
			p.accuracyMag = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 2);
			p.accuracyFreq = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 2);
			// paddleShields is 0 or 1 here.
			p.paddleShields = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 1);
			p.speedMod = UnityEngine.Random.Range(0.2f, 0.3f) + UnityEngine.Random.Range(0.2f, 0.35f);
			// The added Range(0, 1) is 0, so lives stays 3 to 6.
			p.lives = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(0, 1);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.0f, 0.4f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.0f, 0.4f);
		}
		if(p.level == 3) {
			DistributeBallPoints(p, UnityEngine.Random.Range(4, 10));
			p.paddleSize = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(1, 4);
			p.paddleSpin = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(1, 3);
			p.reactionTime = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(0, 3);
			p.accuracyMag = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(2, 3);
			p.accuracyFreq = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(2, 3);
			// Both draws are Range(1, 2), so paddleShields is exactly 2.
			p.paddleShields = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(1, 2);
			p.speedMod = UnityEngine.Random.Range(0.2f, 0.4f) + UnityEngine.Random.Range(0.2f, 0.4f);
			// Lives is 3 plus 1 to 4, giving 4 to 7.
			p.lives = UnityEngine.Random.Range(3, 4) + UnityEngine.Random.Range(1, 5);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.05f, 0.45f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.05f, 0.45f);
		}
		if(p.level == 4) {
			DistributeBallPoints(p, UnityEngine.Random.Range(4, 11));
			p.paddleSize = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(2, 5);
			p.paddleSpin = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(2, 4);
			p.reactionTime = UnityEngine.Random.Range(1, 3) + UnityEngine.Random.Range(1, 4);
			p.accuracyMag = UnityEngine.Random.Range(1, 4) + UnityEngine.Random.Range(2, 4);
			p.accuracyFreq = UnityEngine.Random.Range(1, 4) + UnityEngine.Random.Range(2, 4);
			// paddleShields is exactly 2 + 1 = 3.
			p.paddleShields = UnityEngine.Random.Range(2, 3) + UnityEngine.Random.Range(1, 2);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.2f, 0.4f);
			// Lives is 2 to 6 plus 1 to 4, giving 3 to 10.
			p.lives = UnityEngine.Random.Range(2, 7) + UnityEngine.Random.Range(1, 5);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.1f, 0.5f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.1f, 0.5f);
		}
		if(p.level == 5) {
			DistributeBallPoints(p, UnityEngine.Random.Range(5, 13));
			p.paddleSize = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(3, 6);
			p.paddleSpin = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(3, 5);
			p.reactionTime = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(1, 4);
			p.accuracyMag = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(3, 4);
			p.accuracyFreq = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(3, 4);
			p.paddleShields = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(1, 3);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.4f);
			// Lives is 1 to 6 plus 1 to 5, giving 2 to 11.
			p.lives = UnityEngine.Random.Range(1, 7) + UnityEngine.Random.Range(1, 6);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.15f, 0.55f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.15f, 0.55f);
		}
		if(p.level == 6) {
			DistributeBallPoints(p, UnityEngine.Random.Range(5, 14));
			p.paddleSize = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 6);
			p.paddleSpin = UnityEngine.Random.Range(3, 5) + UnityEngine.Random.Range(3, 5);
			p.reactionTime = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(2, 5);
			p.accuracyMag = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(3, 5);
			p.accuracyFreq = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(3, 5);
			p.paddleShields = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(1, 4);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			// Lives is 1 to 6 plus 1 to 6, giving 2 to 12.
			p.lives = UnityEngine.Random.Range(1, 7) + UnityEngine.Random.Range(1, 7);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.2f, 0.6f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.2f, 0.6f);
		}
		if(p.level == 7) {
			// Levels 7 and 8 discard the list drawn up to Bio and draw a new one up to Power. The
			// points spent on the next line can therefore reach the power upgrades whenever Power
			// lands on the new list.
			RandomizeBallPriority(p, BallType.Power);
			DistributeBallPoints(p, UnityEngine.Random.Range(6, 16));
			p.paddleSize = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 7);
			p.paddleSpin = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 6);
			p.reactionTime = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(2, 6);
			p.accuracyMag = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(3, 6);
			p.accuracyFreq = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(3, 6);
			p.paddleShields = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(1, 5);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			// Lives is 0 to 6 plus 1 to 7, giving 1 to 13.
			p.lives = UnityEngine.Random.Range(0, 7) + UnityEngine.Random.Range(1, 8);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.25f, 0.65f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.25f, 0.65f);
		}
		if(p.level == 8) {
			RandomizeBallPriority(p, BallType.Power);
			DistributeBallPoints(p, UnityEngine.Random.Range(7, 17));
			p.paddleSize = UnityEngine.Random.Range(3, 8) + UnityEngine.Random.Range(3, 8);
			p.paddleSpin = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 6);
			p.reactionTime = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(2, 6);
			p.accuracyMag = UnityEngine.Random.Range(2, 7) + UnityEngine.Random.Range(3, 6);
			p.accuracyFreq = UnityEngine.Random.Range(2, 7) + UnityEngine.Random.Range(3, 6);
			p.paddleShields = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(1, 6);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			p.lives = UnityEngine.Random.Range(0, 7) + UnityEngine.Random.Range(1, 8);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.3f, 0.7f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.3f, 0.7f);
		}
		if(p.level == 9) {
			// Level 9 skips point spending and writes every upgrade directly, including both power
			// upgrades at 1.
			p.clownAI = 5;
			p.clownThrusters = 5;
			p.bioCorrosion = 4;
			p.bioReplication = 3;
			p.powerStun = 1;
			p.powerThrusters = 1;
			p.paddleSize = 13;
			p.paddleSpin = 10;
			p.reactionTime = 10;
			p.accuracyMag = 11f;
			p.accuracyFreq = 11f;
			p.speedMod = 0.8f;
			p.lives = 13;
			p.bioAvoidBuffer = 0.7f;
			p.bioAvoidSpeed = 0.7f;
		}

		// Levels below 9, including negative ones, randomize the selection fields with chances
		// capped at 0.7. Level 9 and above get a fixed list of Bio, Power and Clown, with Standard
		// in the remaining slots.
		if(p.level < 9) {
			RandomizeBallSelection(p, 0.7f);
		} else {
			SetBallPriority(p, 
				BallType.Bio,
				BallType.Power,
				BallType.Clown,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard);

			// These are fixed selection values for the top level. Selection fields not named here
			// keep their prior values.
			p.selBioMaxSplortchCount = 2;
			p.selBioStartServes = 3;
			p.selClownRandomChance = 1f;

			p.selPowerRandomChance = 0.5f;
			p.selPowerRemainingLives = 4;
		}
	}	

	/// <summary>
	/// The Global league draws the priority list up to Power. Point totals start at 5 to 13 at
	/// level 0 and rise with level. Selection chances below level 9 use a factor of 1, so they are
	/// not scaled down.
	/// </summary>
	private static void BuildAsGlobal(AIProfile p) {
		// Prelaunch
			p.preLaunchEnergy = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayLow = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayHigh = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + p.preLaunchDelayLow;
			p.preLaunchVerticalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchHorizontalMod = UnityEngine.Random.Range(0f, 1f);
			// Curve frequency has a floor of 0.3 here.
			p.preLaunchCurveFrequency = UnityEngine.Random.Range(0.3f, 1f);

		// Ball Priority
			RandomizeBallPriority(p, BallType.Power);

		if(p.level == 0) {
			// Point totals can exceed what the listed types can absorb, because each upgrade stops
			// at 5. If only one type is listed, at most 10 points can land, and the rest are left
			// unspent once the spending loop's guard runs out.
			DistributeBallPoints(p, UnityEngine.Random.Range(5, 14));
			p.paddleSize = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 6);
			p.paddleSpin = UnityEngine.Random.Range(3, 5) + UnityEngine.Random.Range(3, 5);
			p.reactionTime = UnityEngine.Random.Range(2, 4) + UnityEngine.Random.Range(2, 5);
			p.accuracyMag = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(3, 5);
			p.accuracyFreq = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(3, 5);
			p.paddleShields = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(1, 4);
			p.speedMod = UnityEngine.Random.Range(0.3f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			// Lives is 2 to 6 plus 2 to 6, giving 4 to 12.
			p.lives = UnityEngine.Random.Range(2, 7) + UnityEngine.Random.Range(2, 7);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.1f, 0.5f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.1f, 0.5f);
		}
		if(p.level == 1) {
			DistributeBallPoints(p, UnityEngine.Random.Range(6, 15));
			p.paddleSize = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 7);
			p.paddleSpin = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 6);
			p.reactionTime = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(2, 5);
			p.accuracyMag = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 5);
			p.accuracyFreq = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 5);
			p.paddleShields = UnityEngine.Random.Range(2, 5) + UnityEngine.Random.Range(2, 5);
			p.speedMod = UnityEngine.Random.Range(0.35f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			// Lives is 2 to 7 plus 2 to 7, giving 4 to 14.
			p.lives = UnityEngine.Random.Range(2, 8) + UnityEngine.Random.Range(2, 8);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.15f, 0.55f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.15f, 0.55f);
		}
		if(p.level == 2) {
			DistributeBallPoints(p, UnityEngine.Random.Range(7, 16));
			p.paddleSize = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 7);
			p.paddleSpin = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 7);
			p.reactionTime = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(3, 7);
			p.accuracyMag = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 5);
			p.accuracyFreq = UnityEngine.Random.Range(3, 6) + UnityEngine.Random.Range(3, 5);
			p.paddleShields = UnityEngine.Random.Range(2, 6) + UnityEngine.Random.Range(2, 6);
			p.speedMod = UnityEngine.Random.Range(0.35f, 0.5f) + UnityEngine.Random.Range(0.3f, 0.5f);
			// Lives is 2 to 8 plus 2 to 7, giving 4 to 15.
			p.lives = UnityEngine.Random.Range(2, 9) + UnityEngine.Random.Range(2, 8);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.2f, 0.6f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.2f, 0.6f);
		}
		if(p.level == 3) {
			DistributeBallPoints(p, UnityEngine.Random.Range(8, 17));
			p.paddleSize = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 7);
			p.paddleSpin = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 7);
			p.reactionTime = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 7);
			p.accuracyMag = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 5);
			p.accuracyFreq = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 5);
			p.paddleShields = UnityEngine.Random.Range(3, 7) + UnityEngine.Random.Range(2, 6);
			p.speedMod = UnityEngine.Random.Range(0.35f, 0.5f) + UnityEngine.Random.Range(0.35f, 0.5f);
			p.lives = UnityEngine.Random.Range(2, 9) + UnityEngine.Random.Range(2, 9);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.25f, 0.65f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.25f, 0.65f);
		}
		if(p.level == 4) {
			DistributeBallPoints(p, UnityEngine.Random.Range(9, 18));
			p.paddleSize = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 8);
			p.paddleSpin = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 8);
			p.reactionTime = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 8);
			p.accuracyMag = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 6);
			p.accuracyFreq = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 6);
			p.paddleShields = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(3, 6);
			// speedMod sums [0.375, 0.5] and [0.35, 0.5], so it lies in [0.725, 1.0].
			p.speedMod = UnityEngine.Random.Range(0.375f, 0.5f) + UnityEngine.Random.Range(0.35f, 0.5f);
			// Lives is 2 to 9 plus 2 to 8, giving 4 to 17.
			p.lives = UnityEngine.Random.Range(2, 10) + UnityEngine.Random.Range(2, 9);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.3f, 0.7f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.3f, 0.7f);
		}
		if(p.level == 5) {
			DistributeBallPoints(p, UnityEngine.Random.Range(10, 19));
			p.paddleSize = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.paddleSpin = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.reactionTime = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.accuracyMag = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.accuracyFreq = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.paddleShields = UnityEngine.Random.Range(4, 8) + UnityEngine.Random.Range(4, 9);
			p.speedMod = UnityEngine.Random.Range(0.375f, 0.5f) + UnityEngine.Random.Range(0.375f, 0.5f);
			// Lives is 2 to 9 twice, giving 4 to 18. From here on, every level in this league and
			// the next tops out at 18 lives.
			p.lives = UnityEngine.Random.Range(2, 10) + UnityEngine.Random.Range(2, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.35f, 0.75f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.35f, 0.75f);
		}
		if(p.level == 6) {
			DistributeBallPoints(p, UnityEngine.Random.Range(11, 21));
			p.paddleSize = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleSpin = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.reactionTime = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyMag = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyFreq = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleShields = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.speedMod = UnityEngine.Random.Range(0.4f, 0.5f) + UnityEngine.Random.Range(0.375f, 0.5f);
			// Lives is 3 to 9 plus 2 to 9, giving 5 to 18.
			p.lives = UnityEngine.Random.Range(3, 10) + UnityEngine.Random.Range(2, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.4f, 0.8f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.4f, 0.8f);
		}
		if(p.level == 7) {
			DistributeBallPoints(p, UnityEngine.Random.Range(12, 22));
			p.paddleSize = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleSpin = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.reactionTime = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyMag = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyFreq = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleShields = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(4, 9);
			p.speedMod = UnityEngine.Random.Range(0.4f, 0.5f) + UnityEngine.Random.Range(0.4f, 0.5f);
			// Lives is 3 to 9 twice, giving 6 to 18.
			p.lives = UnityEngine.Random.Range(3, 10) + UnityEngine.Random.Range(3, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.45f, 0.85f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.45f, 0.85f);
		}
		if(p.level == 8) {
			DistributeBallPoints(p, UnityEngine.Random.Range(13, 23));
			p.paddleSize = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.paddleSpin = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.reactionTime = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.accuracyMag = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.accuracyFreq = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.paddleShields = UnityEngine.Random.Range(5, 9) + UnityEngine.Random.Range(5, 9);
			p.speedMod = UnityEngine.Random.Range(0.4f, 0.5f) + UnityEngine.Random.Range(0.425f, 0.5f);
			// Lives is 3 to 9 plus 4 to 9, giving 7 to 18.
			p.lives = UnityEngine.Random.Range(3, 10) + UnityEngine.Random.Range(4, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.5f, 0.9f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.5f, 0.9f);
		}
		// Level 9 writes the EMP and clown upgrades directly. No bio or power upgrade is assigned
		// here.
		if(p.level == 9) {
			p.clownAI = 5;
			p.clownThrusters = 5;
			p.EMPEffects = 2;
			p.EMPMagnitude = 2;
			p.paddleSize = 15;
			p.paddleSpin = 16;
			p.reactionTime = 15;
			p.accuracyMag = 14f;
			p.accuracyFreq = 14f;
			p.speedMod = 1.5f;
			p.lives = 15;
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
			// The bio avoid fields are assigned twice. The later pair wins, leaving both at 0.9.
			p.bioAvoidBuffer = 0.9f;
			p.bioAvoidSpeed = 0.9f;
		}

		// Below level 9, selection chances use the full factor of 1. At 9 or more the list becomes
		// EMP then Clown, with Standard in the other four slots.
		if(p.level < 9) {
			RandomizeBallSelection(p, 1f);
		} else {
			SetBallPriority(p, 
				BallType.EMP,
				BallType.Clown,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard);

			// These are fixed selection values for the top level. Other selection fields keep
			// their prior values.
			p.selEMPMaxFactor = 0.5f;
			p.selClownRandomChance = 1f;
		}
	}

	/// <summary>
	/// The Sector league draws the priority list up to EMP. Points range from 11 to 20 at level 0
	/// up to 18 to 27 at level 8. Each stat is the sum of two int draws whose lower bounds climb
	/// toward 9, so the spread narrows as the level rises.
	/// </summary>
	private static void BuildAsSector(AIProfile p) {
		// Prelaunch
			p.preLaunchEnergy = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayLow = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayHigh = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + p.preLaunchDelayLow;
			p.preLaunchVerticalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchHorizontalMod = UnityEngine.Random.Range(0f, 1f);
			// Curve frequency is drawn from [0.7, 1].
			p.preLaunchCurveFrequency = UnityEngine.Random.Range(0.7f, 1f);

		// Ball Priority
			RandomizeBallPriority(p, BallType.EMP);

		if(p.level == 0) {
			// Level 0 here spends the same 11 to 20 points as Global level 6.
			DistributeBallPoints(p, UnityEngine.Random.Range(11, 21));
			p.paddleSize = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleSpin = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.reactionTime = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyMag = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.accuracyFreq = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.paddleShields = UnityEngine.Random.Range(4, 9) + UnityEngine.Random.Range(4, 9);
			p.speedMod = UnityEngine.Random.Range(0.4f, 0.5f) + UnityEngine.Random.Range(0.375f, 0.5f);
			// Lives is 3 to 9 plus 2 to 9, giving 5 to 18.
			p.lives = UnityEngine.Random.Range(3, 10) + UnityEngine.Random.Range(2, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.3f, 0.8f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.3f, 0.8f);
		}
		if(p.level == 1) {
			DistributeBallPoints(p, UnityEngine.Random.Range(12, 22));
			p.paddleSize = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.paddleSpin = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.reactionTime = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.accuracyMag = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.accuracyFreq = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.paddleShields = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 9);
			p.speedMod = UnityEngine.Random.Range(0.4f, 0.5f) + UnityEngine.Random.Range(0.4f, 0.5f);
			// Lives is 3 to 9 twice, giving 6 to 18.
			p.lives = UnityEngine.Random.Range(3, 10) + UnityEngine.Random.Range(3, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.35f, 0.85f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.35f, 0.85f);
		}
		if(p.level == 2) {
			DistributeBallPoints(p, UnityEngine.Random.Range(13, 23));
			p.paddleSize = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.paddleSpin = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.reactionTime = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.accuracyMag = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.accuracyFreq = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.paddleShields = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(4, 10);
			p.speedMod = UnityEngine.Random.Range(0.425f, 0.5f) + UnityEngine.Random.Range(0.4f, 0.5f);
			// Lives is 4 to 9 plus 3 to 9, giving 7 to 18.
			p.lives = UnityEngine.Random.Range(4, 10) + UnityEngine.Random.Range(3, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.4f, 0.9f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.4f, 0.9f);
		}
		if(p.level == 3) {
			DistributeBallPoints(p, UnityEngine.Random.Range(14, 24));
			p.paddleSize = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.paddleSpin = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.reactionTime = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.accuracyMag = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.accuracyFreq = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.paddleShields = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.speedMod = UnityEngine.Random.Range(0.425f, 0.5f) + UnityEngine.Random.Range(0.425f, 0.5f);
			// Lives is 5 to 9 plus 4 to 9, giving 9 to 18.
			p.lives = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(4, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.45f, 0.95f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.45f, 0.95f);
		}
		if(p.level == 4) {
			// Level 4 spends the same 14 to 23 points as level 3.
			DistributeBallPoints(p, UnityEngine.Random.Range(14, 24));
			p.paddleSize = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.paddleSpin = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.reactionTime = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.accuracyMag = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.accuracyFreq = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.paddleShields = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.speedMod = UnityEngine.Random.Range(0.45f, 0.5f) + UnityEngine.Random.Range(0.425f, 0.5f);
			// Lives is 5 to 9 twice, giving 10 to 18.
			p.lives = UnityEngine.Random.Range(5, 10) + UnityEngine.Random.Range(5, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.5f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.5f, 1f);
		}
		if(p.level == 5) {
			DistributeBallPoints(p, UnityEngine.Random.Range(15, 25));
			p.paddleSize = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.paddleSpin = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.reactionTime = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.accuracyMag = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.accuracyFreq = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.paddleShields = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.speedMod = UnityEngine.Random.Range(0.45f, 0.5f) + UnityEngine.Random.Range(0.45f, 0.5f);
			// Lives is 6 to 9 plus 5 to 9, giving 11 to 18.
			p.lives = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(5, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.6f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.6f, 1f);
		}
		if(p.level == 6) {
			DistributeBallPoints(p, UnityEngine.Random.Range(16, 26));
			p.paddleSize = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleSpin = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.reactionTime = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyMag = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyFreq = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleShields = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.speedMod = UnityEngine.Random.Range(0.45f, 0.5f) + UnityEngine.Random.Range(0.475f, 0.5f);
			// Lives is 6 to 9 twice, giving 12 to 18.
			p.lives = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.7f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.7f, 1f);
		}
		if(p.level == 7) {
			DistributeBallPoints(p, UnityEngine.Random.Range(17, 27));
			p.paddleSize = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleSpin = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.reactionTime = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyMag = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyFreq = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleShields = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.speedMod = UnityEngine.Random.Range(0.475f, 0.5f) + UnityEngine.Random.Range(0.475f, 0.5f);
			// Lives is 7 to 9 plus 6 to 9, giving 13 to 18.
			p.lives = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.8f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.8f, 1f);
		}
		if(p.level == 8) {
			DistributeBallPoints(p, UnityEngine.Random.Range(18, 28));
			p.paddleSize = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleSpin = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.reactionTime = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyMag = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyFreq = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleShields = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			// Range(0.5f, 0.5f) returns 0.5, so speedMod lies in [0.975, 1.0].
			p.speedMod = UnityEngine.Random.Range(0.475f, 0.5f) + UnityEngine.Random.Range(0.5f, 0.5f);
			// Lives is 7 to 9 twice, giving 14 to 18.
			p.lives = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.9f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.9f, 1f);
		}
		if(p.level == 9) {
			// Level 9 writes the power, EMP and bio upgrades directly. The clown and nuclear
			// fields are not touched.
			p.powerStun = 5;
			p.powerThrusters = 5;
			p.EMPEffects = 4;
			p.EMPMagnitude = 3;
			p.bioCorrosion = 5;
			p.bioReplication = 5;
			p.paddleSize = 17;
			p.paddleSpin = 17;
			p.reactionTime = 17;
			p.accuracyMag = 17f;
			p.accuracyFreq = 17f;
			p.speedMod = 1.5f;
			p.lives = 18;
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}

		if(p.level < 9) {
			RandomizeBallSelection(p, 1f);
		} else {
			// Below level 9, selection chances use a factor of 1. At 9 or more the list is fixed
			// to Bio, EMP and Power, with Standard filling the rest.
			SetBallPriority(p, 
				BallType.Bio,
				BallType.EMP,
				BallType.Power,
				BallType.Standard,
				BallType.Standard,
				BallType.Standard);

			p.selBioStartServes = 3;
			p.selEMPMaxFactor = 0.3f;
			p.selPowerRandomChance = 1f;
		}
	}		
	/// <summary>
	/// The Galactic league draws the priority list up to Nuclear and fixes curve frequency at 1.
	/// From level 3 on, speedMod is a fixed 1, and the stat draws collapse toward fixed values
	/// until level 8 sets them all to 20.
	/// </summary>
	private static void BuildAsGalactic(AIProfile p) {
		// Prelaunch
			p.preLaunchEnergy = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayLow = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f);
			p.preLaunchDelayHigh = UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + UnityEngine.Random.Range(0f, 1f) + p.preLaunchDelayLow;
			p.preLaunchVerticalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchHorizontalMod = UnityEngine.Random.Range(0f, 1f);
			p.preLaunchCurveFrequency = 1f;

		// Ball Priority
			RandomizeBallPriority(p, BallType.Nuclear);

		if(p.level == 0) {
			// Level 0 spends 16 to 25 points, and the total rises by one per level.
			DistributeBallPoints(p, UnityEngine.Random.Range(16, 26));
			p.paddleSize = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleSpin = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.reactionTime = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyMag = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyFreq = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleShields = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.speedMod = UnityEngine.Random.Range(0.45f, 0.5f) + UnityEngine.Random.Range(0.475f, 0.5f);
			// Lives is 6 to 9 twice, giving 12 to 18.
			p.lives = UnityEngine.Random.Range(6, 10) + UnityEngine.Random.Range(6, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.6f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.6f, 1f);
		}
		if(p.level == 1) {
			DistributeBallPoints(p, UnityEngine.Random.Range(17, 27));
			p.paddleSize = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleSpin = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.reactionTime = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyMag = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.accuracyFreq = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.paddleShields = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.speedMod = UnityEngine.Random.Range(0.475f, 0.5f) + UnityEngine.Random.Range(0.475f, 0.5f);
			p.lives = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(6, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.7f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.7f, 1f);
		}
		if(p.level == 2) {
			DistributeBallPoints(p, UnityEngine.Random.Range(18, 28));
			p.paddleSize = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleSpin = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.reactionTime = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyMag = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyFreq = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleShields = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			// The second draw is fixed at 0.5, so speedMod lies in [0.975, 1.0].
			p.speedMod = UnityEngine.Random.Range(0.475f, 0.5f) + UnityEngine.Random.Range(0.5f, 0.5f);
			p.lives = UnityEngine.Random.Range(7, 10) + UnityEngine.Random.Range(7, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.8f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.8f, 1f);
		}
		if(p.level == 3) {
			DistributeBallPoints(p, UnityEngine.Random.Range(19, 29));
			p.paddleSize = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleSpin = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.reactionTime = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyMag = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.accuracyFreq = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.paddleShields = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.speedMod = 1f;
			// Range(8, 10) gives 8 or 9 and Range(7, 10) gives 7 to 9, so lives is 15 to 18.
			p.lives = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(7, 10);
			p.bioAvoidBuffer = UnityEngine.Random.Range(0.9f, 1f);
			p.bioAvoidSpeed = UnityEngine.Random.Range(0.9f, 1f);
		}
		if(p.level == 4) {
			DistributeBallPoints(p, UnityEngine.Random.Range(20, 30));
			p.paddleSize = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.paddleSpin = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.reactionTime = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.accuracyMag = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.accuracyFreq = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.paddleShields = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.speedMod = 1f;
			// Lives is 8 or 9 twice, giving 16 to 18.
			p.lives = UnityEngine.Random.Range(8, 10) + UnityEngine.Random.Range(8, 10);
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}
		if(p.level == 5) {
			DistributeBallPoints(p, UnityEngine.Random.Range(21, 31));
			// Range(9, 10) is 9, so each stat is 9 plus 8 or 9, which is 17 or 18.
			p.paddleSize = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.paddleSpin = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.reactionTime = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.accuracyMag = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.accuracyFreq = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.paddleShields = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.speedMod = 1f;
			p.lives = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(8, 10);
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}
		if(p.level == 6) {
			DistributeBallPoints(p, UnityEngine.Random.Range(22, 32));
			// Both draws return 9, so every stat here is exactly 18.
			p.paddleSize = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.paddleSpin = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.reactionTime = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.accuracyMag = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.accuracyFreq = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.paddleShields = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.speedMod = 1f;
			p.lives = UnityEngine.Random.Range(9, 10) + UnityEngine.Random.Range(9, 10);
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}
		if(p.level == 7) {
			DistributeBallPoints(p, UnityEngine.Random.Range(23, 33));
			// Each stat and lives is 10 + 9 = 19. Only the point total stays random.
			p.paddleSize = 10 + UnityEngine.Random.Range(9, 10);
			p.paddleSpin = 10 + UnityEngine.Random.Range(9, 10);
			p.reactionTime = 10 + UnityEngine.Random.Range(9, 10);
			p.accuracyMag = 10 + UnityEngine.Random.Range(9, 10);
			p.accuracyFreq = 10 + UnityEngine.Random.Range(9, 10);
			p.paddleShields = 10 + UnityEngine.Random.Range(9, 10);
			p.speedMod = 1f;
			p.lives = 10 + UnityEngine.Random.Range(9, 10);
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}
		if(p.level == 8) {
			DistributeBallPoints(p, UnityEngine.Random.Range(24, 34));
			// Level 8 fixes every stat at 20 but does not assign bioAvoidBuffer or bioAvoidSpeed,
			// so those keep their prior values.
			p.paddleSize = 20;
			p.paddleSpin = 20;
			p.reactionTime = 20;
			p.accuracyMag = 20f;
			p.accuracyFreq = 20f;
			p.paddleShields = 20;
			p.speedMod = 1f;
			p.lives = 20;
		}
		if(p.level == 9) {
			p.clownAI = 5;
			p.clownThrusters = 5;
			p.bioCorrosion = 5;
			p.bioReplication = 5;
			// nuclearResist is written as 6 here, above the cap of 5 that point spending applies.
			// nuclearCost is assigned only on this line in this class.
			p.nuclearResist = 6;
			p.nuclearCost = 5;
			p.paddleSize = 20;
			p.paddleSpin = 20;
			p.reactionTime = 20;
			p.accuracyMag = 20f;
			p.accuracyFreq = 20f;
			p.paddleShields = 20;
			p.speedMod = 1.5f;
			p.lives = 20;
			p.bioAvoidBuffer = 1f;
			p.bioAvoidSpeed = 1f;
		}

		if(p.level < 9) {
			RandomizeBallSelection(p, 1f);
		} else {
			// Nuclear fills four slots. IsOnPriorityList only tests presence, so the repeats
			// change nothing there, and slot order only steers DistributeBallPoints, which this
			// branch does not reach.
			SetBallPriority(p, 
				BallType.Nuclear,
				BallType.Bio,
				BallType.EMP,
				BallType.Nuclear,
				BallType.Nuclear,
				BallType.Nuclear);

			p.selBioMaxSplortchCount = 1;
			p.selBioStartServes = 3;
			p.selEMPRandomChance = 0.4f;
			p.selNuclearLastSaveChance = 1f;
			p.selNuclearRandomChance = 0.4f;
		}
	}

	/// <summary>
	/// Replaces priorityList with a new six-slot array in the given order, and any omitted argument
	/// defaults to Standard. Slots 0 and 1 steer DistributeBallPoints, while every slot counts for
	/// IsOnPriorityList and therefore for which upgrades and selection fields can be set.
	/// </summary>
	private static void SetBallPriority(AIProfile p, 
		BallType type0 = BallType.Standard,
		BallType type1 = BallType.Standard,
		BallType type2 = BallType.Standard,
		BallType type3 = BallType.Standard,
		BallType type4 = BallType.Standard,
		BallType type5 = BallType.Standard) {

			p.priorityList = new BallType[6];
			p.priorityList[0] = type0;
			p.priorityList[1] = type1;
			p.priorityList[2] = type2;
			p.priorityList[3] = type3;
			p.priorityList[4] = type4;
			p.priorityList[5] = type5;
	}

	/// <summary>
	/// Builds a fresh six-slot list by drawing enum values from 0 up to (int)maxType inclusive.
	/// Slots beyond the number filled keep the enum's zero value from the new array.
	/// </summary>
	private static void RandomizeBallPriority(AIProfile p, BallType maxType) {
		p.priorityList = new BallType[6];

		// The cast ties this method to BallType's numbering. Only types whose value is at most
		// maxType's can ever be drawn.
		int maxBallTypeCount = (int) maxType;
		int priorityTypeCount = maxBallTypeCount;
		// Half the time the fill count is (int)maxType itself, and otherwise a uniform pick from 1
		// to (int)maxType. Example: if (int)maxType were 3, half the time three slots are filled,
		// and otherwise one, two or three.
		if(UnityEngine.Random.Range(0f, 1f) < 0.5f) {
			priorityTypeCount = UnityEngine.Random.Range(1, maxBallTypeCount + 1);
		}

		for(int i = 0; i < priorityTypeCount; i++) {
			bool isDuplicateType = false;
			int checkCount = 0;
			// Each slot gets at most 100 attempts. If the last attempt is still a duplicate, that
			// duplicate stays in the slot. If it is a rejected 0, the slot keeps its previous
			// value.
			do {
				isDuplicateType = false;
				checkCount++;

				// A draw of 0 is rejected 95 percent of the time and redrawn without touching the
				// slot, so the zero value only occasionally lands in a filled slot.
				int intType = UnityEngine.Random.Range(0, maxBallTypeCount + 1);
				if(intType == 0 && UnityEngine.Random.value < 0.95f) {
					isDuplicateType = true;
				} else {
					p.priorityList[i] = (BallType) intType;
					// The new value is compared with every earlier slot. A match marks it as a
					// duplicate and forces another attempt for the same slot.
					for(int j = 0; j < i; j++) {
						if(p.priorityList[i] == p.priorityList[j]) {
							isDuplicateType = true;
						}
					}
				}
			} while(isDuplicateType && checkCount < 100);
		}
	}

	/// <summary>
	/// Spends ballPoints one at a time on upgrade fields capped at 5, with slots 0 and 1 of
	/// priorityList biasing the draws, so priorityList must be set first. An upgrade rises only if
	/// its ball type appears somewhere on the list. Fields are incremented from their current
	/// values, not reset. A total of zero or below skips the loop.
	/// </summary>
	private static void DistributeBallPoints(AIProfile p, int ballPoints) {
		BallType primaryType = p.priorityList[0];
		BallType secondaryType = p.priorityList[1];

		// The check counter caps the loop at 10000 draws. That is what ends it when no point can
		// be placed, for example when every listed upgrade is already at 5 or the list holds only
		// Standard.
		int check = 0;
		while(ballPoints > 0 && check < 10000) {
			check++;

			// Draws 0 to 11. Values 0 to 8 map to single upgrades. Values 9 to 11 are redirected
			// toward a priority type, 11 to the secondary one, but only when slot 0 is not Standard.
			int type = UnityEngine.Random.Range(0, 12);
			// When slot 0 is Standard there is no redirect, and a draw of 9 to 11 matches no check
			// below, so that iteration spends nothing. The same happens when the chosen priority
			// type matches none of the five checks.
			if(type > 8 && primaryType != BallType.Standard) {
				BallType priorityType = (type == 11)? secondaryType : primaryType;
				// Example: slot 0 is Clown and slot 1 is Standard. A draw of 11 picks Standard,
				// matches nothing, and spends no point. A draw of 9 or 10 becomes 0 or 1 and
				// raises clownAI or clownThrusters.
				if(priorityType == BallType.Clown) {
					type = UnityEngine.Random.Range(0, 2);
				}
				if(priorityType == BallType.Bio) {
					type = UnityEngine.Random.Range(2, 4);
				}
				if(priorityType == BallType.Power) {
					type = UnityEngine.Random.Range(4, 6);
				}
				if(priorityType == BallType.EMP) {
					type = UnityEngine.Random.Range(6, 8);
				}
				if(priorityType == BallType.Nuclear) {
					type = 8;
				}
			}

			// Each of the nine checks handles a single type value, so one iteration spends at most
			// one point. Example: type 0 with Clown listed and clownAI at 4 raises it to 5 and
			// uses a point, and later draws for clownAI are wasted iterations.
			if(type == 0 && IsOnPriorityList(p, BallType.Clown) && p.clownAI < 5) {
				ballPoints--;
				p.clownAI ++;
			}
			if(type == 1 && IsOnPriorityList(p, BallType.Clown) && p.clownThrusters < 5) {
				ballPoints--;
				p.clownThrusters ++;
			}

			if(type == 2 && IsOnPriorityList(p, BallType.Bio) && p.bioCorrosion < 5) {
				ballPoints--;
				p.bioCorrosion ++;
			}
			if(type == 3 && IsOnPriorityList(p, BallType.Bio) && p.bioReplication < 5) {
				ballPoints--;
				p.bioReplication ++;
			}

			if(type == 4 && IsOnPriorityList(p, BallType.Power) && p.powerStun < 5) {
				ballPoints--;
				p.powerStun ++;
			}
			if(type == 5 && IsOnPriorityList(p, BallType.Power) && p.powerThrusters < 5) {
				ballPoints--;
				p.powerThrusters ++;
			}

			if(type == 6 && IsOnPriorityList(p, BallType.EMP) && p.EMPEffects < 5) {
				ballPoints--;
				p.EMPEffects ++;
			}
			if(type == 7 && IsOnPriorityList(p, BallType.EMP) && p.EMPMagnitude < 5) {
				ballPoints--;
				p.EMPMagnitude ++;
			}

			// Nuclear has only one upgrade here, so type 8 raises nuclearResist alone and
			// nuclearCost is never changed by spending.
			if(type == 8 && IsOnPriorityList(p, BallType.Nuclear) && p.nuclearResist < 5) {
				ballPoints--;
				p.nuclearResist ++;
			}
		}
	}

	/// <summary>
	/// Scans all six slots for the type, and duplicates make no difference. priorityList must be
	/// non-null, and each builder fills it before any call that reaches this method.
	/// </summary>
	private static bool IsOnPriorityList(AIProfile p, BallType type) {
		for(int i = 0; i < p.priorityList.Length; i++) {
			if(p.priorityList[i] == type) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sets selection fields only for ball types present on priorityList, so absent types keep
	/// their prior selection values. Each present type takes one random bucket of settings, and
	/// every drawn chance is multiplied by randomFactor. A factor of 0.7 therefore caps those
	/// chances at 0.7, while a factor of 1 leaves them in [0, 1].
	/// </summary>
	private static void RandomizeBallSelection(AIProfile p, float randomFactor) {
		if(IsOnPriorityList(p, BallType.Standard)) {
			p.selStandardRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
		}

		if(IsOnPriorityList(p, BallType.Clown)) {
			// Clown takes one of five equal buckets: remaining lives alone, start serves alone, a
			// random chance alone, or lives or serves paired with a smaller chance of 0.1 to 0.5
			// times the factor.
			float newRandom = UnityEngine.Random.Range(0f, 1f);
			if(newRandom < 0.2f) {
				p.selClownRemainingLives = UnityEngine.Random.Range(1, 3);
			} else if(newRandom < 0.4f) {
				// Range(1, 2) is 1, so start serves is 1 or 2.
				p.selClownStartServes = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 2);
			} else if(newRandom < 0.6f) {
				p.selClownRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else if(newRandom < 0.8f) {
				p.selClownRemainingLives = UnityEngine.Random.Range(1, 3);
				p.selClownRandomChance = UnityEngine.Random.Range(0.1f, 0.5f) * randomFactor;
			} else {
				p.selClownStartServes = UnityEngine.Random.Range(1, 2) + UnityEngine.Random.Range(0, 2);
				p.selClownRandomChance = UnityEngine.Random.Range(0.1f, 0.5f) * randomFactor;
			}
		}

		if(IsOnPriorityList(p, BallType.Bio)) {
			// Bio uses the same five-bucket pattern. Bio start serves is only ever 1, since
			// Range(1, 2) returns only 1.
			float newRandom = UnityEngine.Random.Range(0f, 1f);
			if(newRandom < 0.2f) {
				p.selBioStartServes = UnityEngine.Random.Range(1, 2);
			} else if(newRandom < 0.4f) {
				// The max count is 1, or 2 with a 20 percent chance.
				p.selBioMaxSplortchCount = UnityEngine.Random.Range(1, 2) + ((UnityEngine.Random.Range(0f, 1f) < 0.2f)? 1 : 0);
			} else if(newRandom < 0.6f) {
				p.selBioRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else if(newRandom < 0.8f) {
				p.selBioMaxSplortchCount = UnityEngine.Random.Range(1, 2) + ((UnityEngine.Random.Range(0f, 1f) < 0.2f)? 1 : 0);
				p.selBioRandomChance = UnityEngine.Random.Range(0.01f, 0.5f) * randomFactor;
			} else {
				p.selBioStartServes = UnityEngine.Random.Range(1, 2);
				p.selBioRandomChance = UnityEngine.Random.Range(0.01f, 0.5f) * randomFactor;
			}
		}

		if(IsOnPriorityList(p, BallType.Power)) {
			float newRandom = UnityEngine.Random.Range(0f, 1f);
			// Power takes either a scaled random chance or remaining lives of 1 to 4, each with
			// probability one half.
			if(newRandom < 0.5f) {
				p.selPowerRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else { 
				p.selPowerRemainingLives = UnityEngine.Random.Range(1, 5);
			}
		}

		if(IsOnPriorityList(p, BallType.EMP)) {
			// EMP takes one of five equal buckets built from a random chance, start serves of 1 to
			// 4, and a max factor in [0, 0.9] times the factor.
			float newRandom = UnityEngine.Random.Range(0f, 1f);
			if(newRandom < 0.2f) {
				p.selEMPRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else if(newRandom < 0.4f) {
				p.selEMPStartServes = UnityEngine.Random.Range(1, 5);
			} else if(newRandom < 0.6f) {
				p.selEMPMaxFactor = UnityEngine.Random.Range(0f, 0.9f) * randomFactor;
			} else if(newRandom < 0.8f) {
				p.selEMPStartServes = UnityEngine.Random.Range(1, 5);
				p.selEMPRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else {
				// This bucket draws the max factor without randomFactor, so it spans [0, 0.9]
				// whatever factor is passed.
				p.selEMPMaxFactor = UnityEngine.Random.Range(0f, 0.9f);
				p.selEMPRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			}
		}

		if(IsOnPriorityList(p, BallType.Nuclear)) {
			// Nuclear draws a scaled random chance 20 percent of the time and sets the random
			// chance to 1 another 30 percent. The remaining 50 percent sets only the last-save
			// chance, in [0.6, 1] times the factor.
			float newRandom = UnityEngine.Random.Range(0f, 1f);
			if(newRandom < 0.2f) {
				p.selNuclearRandomChance = UnityEngine.Random.Range(0f, 1f) * randomFactor;
			} else if(newRandom < 0.5f) {
				p.selNuclearRandomChance = 1f;
			} else {
				p.selNuclearLastSaveChance = UnityEngine.Random.Range(0.6f, 1f) * randomFactor;
			}
		}
	}
}
