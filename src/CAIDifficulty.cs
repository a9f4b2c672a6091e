/*
 * Turns a league and match number into one difficulty fraction, lerpRating, and derives AI tuning
 * from it. SetLevel must run first. Before that call, lerpRating is 0, which is the easiest
 * setting. Special-ball and credit rules read tournament and match directly.
 */
using UnityEngine;

public class CAIDifficulty {
	private float rating = 1;
	private float lerpRating;
	public int match;
	public LeagueType tournament;

	public void SetLevel(LeagueType tournament_, int match_) {
		tournament = tournament_;
		match = match_;
		// Counts matches across leagues at ten per league, then adds a step per match that grows
		// every ten matches. Example: a league cast to 1 and match 3 give 13 steps, so 10×1 +
		// 3×1.3 = 13.9 and lerpRating ≈ 0.154. After 51 steps the rating is 92, and InverseLerp
		// clamps the fraction to 1.
		float fullMatch = ((int) tournament * 10) + match;
		rating = 0;
		for(int i = 0; i < fullMatch; i++) {
			if (i < 10) { rating+=1; }
			if (i> 9 && i < 20) { rating+=1.3f; }
			if (i> 19 && i < 30) { rating+=1.6f; }
			if (i> 29 && i < 40) { rating+=2; }
			if (i> 39) { rating+=3; }
		}
		lerpRating = Mathf.InverseLerp(0, 90, rating);
	}

	public float BallStartingSpeed() {
		return Mathf.Lerp(7.5f, 80, lerpRating);
	}

	public float BallAcceleration() {
		return BallStartingSpeed() / 380f;
	}

	public float EnemyAccuracy() {
		return Mathf.Lerp(0.005f, 0, lerpRating);
	}

	public float EnemyCurveFrequency() {
		// The middle lerp applies only to the league directly above 0 up to Major; higher
		// leagues are pinned to 1.
		if (tournament == LeagueType.Minor) { return 0f; }
		if (tournament > LeagueType.Major) { return 1f; }
		return Mathf.Lerp(0.1f, 2f, lerpRating);
	}

	public bool ShouldEnemyThrowCurve() {
		return false;
	}

	public bool CanEnemyThrowSpecialBall(BallType ballType) {
		if (ballType == BallType.Clown) {
			return tournament > LeagueType.Minor;
		}
		if (ballType == BallType.EMP) {
			return tournament > LeagueType.Minor;
		}
		if (ballType == BallType.Bio) {
			return tournament > LeagueType.Major;
		}
		if (ballType == BallType.Power) {
			return tournament > LeagueType.Global;
		}
		if (ballType == BallType.Nuclear) {
			return tournament > LeagueType.Global && match > 5;
		}
		return true;
	}

	public float CreditModFromCurrentRound() {
		// Example: match 2 in a league cast to 1 gives (1.111 + 1) × 4 ≈ 8.44.
		float result = ((match * 0.5555f) + 1);
		result *= Mathf.Pow(4, (int)tournament);
		return result;
	}

}
