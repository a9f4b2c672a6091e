/*
 * Spins an object each frame while the LogicController on GameLogic reports Running and is either
 * unpaused or paused for a new ball. Randomize picks per-axis speeds in degrees per second from a
 * SpinType. SetSpin sets them directly. TriggerSlowMotion scales whatever speeds are current.
 */
using UnityEngine;

public class Spinner : MonoBehaviour{
	private float xSpeed, ySpeed, zSpeed;
	
	private SpinType type;
	
	private LogicController gameLogic;
	
	private float multiplier = 1.0f;
	
	private bool useWorldForAll = true;


	
	// Use this for initialization
	void Start () {
		// Needs an active object named GameLogic with a LogicController, or the lookup throws.
		gameLogic = GameObject.Find("GameLogic").GetComponent<LogicController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(gameLogic.gameState == GameState.Running){
			if(gameLogic.paused == false || gameLogic.newBallPaused == true){

				float xAngle					= xSpeed * Time.deltaTime;
				float yAngle					= ySpeed * Time.deltaTime;
				float zAngle					= zSpeed * Time.deltaTime;

				if(type == SpinType.Launched){
					xAngle						*= multiplier;
					yAngle						*= multiplier;
					zAngle						*= multiplier;
				}


				// Rotations go z, then x, then y. In randomized mode z and x turn about local
				// axes, while y always turns about the world axis.
				if(useWorldForAll){
					transform.Rotate(0.0f, 0.0f, zAngle, Space.World);
					transform.Rotate(xAngle, 0.0f, 0.0f, Space.World);
					transform.Rotate(0.0f, yAngle, 0.0f, Space.World);
				}else{
					transform.Rotate(0.0f, 0.0f, zAngle, Space.Self);
					transform.Rotate(xAngle, 0.0f, 0.0f, Space.Self);
					transform.Rotate(0.0f, yAngle, 0.0f, Space.World);
				}


			}
		}
	}
	

	
	/// <summary>
	/// Randomize switches to local z and x axes; SetSpin switches back to world axes.
	/// </summary>
	public void Randomize(SpinType spinType){

		type = spinType;

		useWorldForAll = false;
		
		// z takes the sign of x and the magnitudes sum to 360, e.g. x -100 gives z -260 and x 150
		// gives z 210.
		if(type == SpinType.PreLaunch){
			xSpeed = Random.Range(-360.0f, 360.0f);
			if(xSpeed < 0.0f){
				zSpeed = -360.0f - xSpeed;
			}else{
				zSpeed = 360.0f - xSpeed;
			}

			ySpeed = 70.0f;
		}
		
		if(type == SpinType.SlowFlat){
			xSpeed = 0.0f;
			ySpeed = -30.0f;
			zSpeed = 0.0f;
		}
		
		if(type == SpinType.Launched){

			xSpeed = Random.Range(-360.0f, 360.0f);
			zSpeed = Random.Range(-360.0f, 360.0f);

			ySpeed = 70.0f;
		}
		
		if(type == SpinType.Sticky){
			xSpeed = 0.0f;
			ySpeed = 0.0f;
			zSpeed = 0.0f;
		}

	}

	public void SetSpin(Vector3 newSpin){
		xSpeed = newSpin.x;
		ySpeed = newSpin.y;
		zSpeed = newSpin.z;

		useWorldForAll = true;
	}

	/// <summary>
	/// Each call multiplies again, so two calls apply con.slowMotionSpeed squared.
	/// </summary>
	public void TriggerSlowMotion(){
		xSpeed *= con.slowMotionSpeed;
		ySpeed *= con.slowMotionSpeed;
		zSpeed *= con.slowMotionSpeed;
	}
}
