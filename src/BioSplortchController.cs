/*
 * Runs a fixed pool of BioSplortch hazards plus a parallel pool of reflected copies: StartSplortch
 * claims a slot in both, StopAll stops both, and the queries scan only the main pool for active
 * entries (timer above zero). Those queries total corrosion on a paddle, steer a position away
 * from non-player hazards, or count player-side ones. Both arrays share indexes, so
 * SplortchReflect needs at least as many entries as Splortch.
 */
using UnityEngine;

public class BioSplortchController : MonoBehaviour {
	public GameObject[] Splortch;
	public GameObject[] SplortchReflect;
	private LogicController logic;
	// Use this for initialization
	void Start () {
		logic = GameObject.Find("GameLogic").GetComponent<LogicController> ();
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Takes the first slot whose timer is zero or below; if all are running it reuses the one with
	/// the smallest remaining timer, e.g. timers 2, 0.5, 3 pick slot 1.
	/// </summary>
	public void StartSplortch(Team team, float x, float y, BioBallData data) {
		int splortchIndex = 0; //activate the oldest in the queue slot
		float oldTime = 10000; // if all are queued, use this value to store the longest-waiting Splortch
		int freshSlot = -1; //-1 means there was no fresh slot, so queue up a Splortch to start when their time is up
		for (int i = 0; i < Splortch.Length; i++) {
			BioSplortch splortch = Splortch[i].GetComponent<BioSplortch>();
			if (splortch.timer > 0) {
				if (splortch.timer < oldTime) {
					oldTime = splortch.timer;
					splortchIndex = i;
				}
			}
			else {
				freshSlot = i;
				break;
			}
		}
		if (freshSlot == -1) {freshSlot = splortchIndex;}
		Splortch[freshSlot].GetComponent<BioSplortch>().Activate(team, x, y, data.splortchRadius, data.splortchDuration);
		if (team == Team.player) {
			float reflectX;
			float reflectionFactor = 8f;
			// Mirrors x across ±8: x = 3 gives 16 - 3 = 13, x = -3 gives -8 - 5 = -13; x of
			// exactly 0 takes the negative branch and gives -16.
			if (x > 0) { reflectX = (reflectionFactor - x) + reflectionFactor; }
			else { reflectX = -reflectionFactor - (x + reflectionFactor); }
			SplortchReflect[freshSlot].GetComponent<BioSplortch>().Activate(team, reflectX, y, data.splortchRadius, data.splortchDuration);
		}
		else {
			// Non-player splortches still take the matching reflection slot, placed at x 1000.
			SplortchReflect[freshSlot].GetComponent<BioSplortch>().Activate(team, 1000, y, data.splortchRadius, data.splortchDuration);
		}
	}

	public void StopAll() {
		for (int i = 0; i < Splortch.Length; i++) {
			Splortch[i].GetComponent<BioSplortch>().Stop();
			SplortchReflect[i].GetComponent<BioSplortch>().Stop();
		}
	}

	/// <summary>
	/// Adds corrosionRate once per active splortch of the team whose centre is within a third of
	/// its radius of the paddle's edge, after shifting enemy x by 40; e.g. radius 3, paddleRadius
	/// 2, centre distance 1.8 gives 0.8 &lt; 1, so it counts.
	/// </summary>
	public float GetSplortchEffect(Team team, float paddleX, float paddleY, float paddleRadius, float corrosionRate) {
		float effect = 0;
		for (int i = 0; i < Splortch.Length; i++) {
			BioSplortch sp = Splortch[i].GetComponent<BioSplortch>();
			if (sp.curTeam == team && sp.timer > 0) {
				float spX = team == Team.enemy? sp.transform.position.x - 40f : sp.transform.position.x;
				float distance = tools.Dist(spX, sp.transform.position.y, paddleX, paddleY) - (paddleRadius * 0.5f);
				if (distance < sp.radius / 3f) { //outer 2/3rds of the radius don't function
					effect += corrosionRate;
				}
			}
		}
		return effect;
	}

	/// <summary>
	/// Moves moveLerpFactor of the way toward idealPosition, then, for each active non-player
	/// splortch within cautionBuffer of that point, replaces it with the point cautionBuffer away
	/// from the splortch on the same line; splortches run in array order, so a later push can undo
	/// an earlier one.
	/// </summary>
	public Vector2 GetSplortchAvoidPosition(Vector2 curPosition, Vector2 idealPosition, float paddleRadius, float cautionBuffer, float fastestLerp, float moveLerpFactor) {
		Vector2 desiredPosition = Vector2.Lerp (curPosition, idealPosition, moveLerpFactor); //start with a preliminary new Position initial amount of progress towards ideal
		for (int i = 0; i < Splortch.Length; i++) {
			BioSplortch sp = Splortch[i].GetComponent<BioSplortch>();
			if (sp.curTeam != Team.player && sp.timer > 0) {
				float spX = sp.transform.position.x - 40f;
				float spY = sp.transform.position.y;
				float reach = (sp.radius + (paddleRadius * 0.5f));
				float buffer = cautionBuffer;
				float distance = tools.Dist(spX, spY, desiredPosition.x, desiredPosition.y);
				if (distance < buffer) {
					float pushFraction = Mathf.Lerp(fastestLerp, 0, distance / buffer );
					pushFraction = 1f;
					Vector2 direction = new Vector2(desiredPosition.x - spX, desiredPosition.y-spY); //get difference between hazard and parent position
					direction.Normalize();
					direction.x *= buffer;
					direction.y *= buffer;
					desiredPosition = new Vector2(Mathf.Lerp(spX, spX + direction.x, pushFraction), Mathf.Lerp(spY, spY + direction.y, pushFraction));
				}
			}
		}
		// Keeps only the direction of the avoided point: the step from curPosition is rescaled to
		// the original distance to idealPosition, then averaged halfway with idealPosition.
		float idealDist = tools.Dist(curPosition.x, curPosition.y, idealPosition.x, idealPosition.y);
		Vector2 newDirection = new Vector2(desiredPosition.x - curPosition.x, desiredPosition.y - curPosition.y);
		newDirection.Normalize();
		newDirection.x *= idealDist;
		newDirection.y *= idealDist;
		Vector2 newDesirePosition = new Vector2(curPosition.x + newDirection.x, curPosition.y + newDirection.y);
		newDesirePosition = Vector2.Lerp(idealPosition, newDesirePosition, 0.5f);
		Debug.DrawLine(new Vector3(curPosition.x, curPosition.y, con.enemyz),new Vector3(newDesirePosition.x, newDesirePosition.y, con.enemyz), Color.red);
		Debug.DrawLine(new Vector3(curPosition.x, curPosition.y, con.enemyz), new Vector3(idealPosition.x, idealPosition.y, con.enemyz), Color.blue);
		return newDesirePosition;
	}



	public int ActivePlayersideSplortches() {
		int sum = 0;
		for (int i = 0; i < Splortch.Length; i++) {
			BioSplortch s = Splortch[i].GetComponent<BioSplortch>();
			if (s.timer > 0 && s.curTeam == Team.player) {
				sum++;
			}
			
		}
		return sum;
	}
	
}
