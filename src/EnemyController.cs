/*
 * Drives the computer-controlled paddle. Update runs only while the game is running and unpaused,
 * and then calls four steps in order: movement, the death fade, the hit-highlight fade and the
 * status effects. When it is the enemy's serve, the paddle drifts to a random spot or a curveball
 * spot and launches the ball once the ball is close enough. In play it chases a delayed,
 * extrapolated ball position, pushed off by an error vector that grows with ball speed and with
 * EMP, bio, power and clown impairments. Reset, Hit, Die, SelectBall and the launch and damage
 * methods change shared factor, timer and launch fields that the per-frame steps read, so Start
 * must run first to cache every scene object used here.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	/// <summary>
	/// Extra multiplier on movement speed in GetMoveLerpFactor; during play UpdateIdealPosition
	/// overwrites it with the desperation factor, which lies in [0, 1].
	/// </summary>
	private float positionLerpSpeedMod = 1;
	
	private BallController ball;
	private LogicController gameLogic;
	
    private GameObject paddleSprites;
	private GameObject paddleAll;
    private GameObject paddleAllArc;
    private GameObject paddleEyes;
    private GameObject paddleEyesLit;
    private GameObject paddleCenter;
	private GameObject paddleBottomLeft;
	private GameObject paddleBottomRight;
	private GameObject paddleTopLeft;
	private GameObject paddleTopRight;
	
	private GameObject paddleSpritesLit;
	private GameObject paddleCenterLit;
	private GameObject paddleBottomLeftLit;
	private GameObject paddleBottomRightLit;
	private GameObject paddleTopLeftLit;
	private GameObject paddleTopLeftLitArc;
	private GameObject paddleTopRightLit;
    private GameObject paddleTopRightLitArc;

    private ParticleSystem bioMass;

    private ParticleController particles;
    private EMPShockController empShock;

	private BioSplortchController splortcher;

	public Vector2 position;
    public Vector2 lastDelta;

	public Color primaryColor = new Color(0, 0.83f, 1, 1);

	/// <summary>
	/// originalRadius is the base size; radius is recomputed each frame as originalRadius times the
	/// enemy paddle-size modifier, and it feeds the serve reach tests and the sprite scale.
	/// </summary>
	public float originalRadius = 2;
    public float radius = 2;

    private bool isVisible = true;

    /// <summary>
    /// dyingAlpha multiplies the paddle and biomass alpha; Die sets it to 2, UpdateDying fades it
    /// toward 0, and it returns to 1 whenever the paddle is not dying.
    /// </summary>
    private bool isDying = false;
    private float dyingAlpha = 1;

    /// <summary>
    /// 1 means unaffected and lower values mean more impaired; bioFactor drops from splortch
    /// corrosion, empFactor drops through EMPDamage, and both creep back toward 1 during play.
    /// </summary>
    public float bioFactor = 1;
    public float empFactor = 1;
    /// <summary>
    /// Derived every frame in UpdateMiscFactors from AdjustedEMPFactor; empPositionFactor sets how
    /// often and how hard EMP jolts are.
    /// </summary>
    private float empMotionFactor = 1;
    private float empPositionFactor = 1;

    /// <summary>
    /// When empFlickerTimer goes below 0 flickeredOut is rolled again; while flickeredOut is true
    /// the paddle does not move and is drawn at half alpha.
    /// </summary>
    private float empFlickerTimer = 0;
    private bool flickeredOut = false;

    /// <summary>
    /// Positive means stunned and unable to move; it is counted down in UpdateMiscFactors and set
    /// by a power-ball stun in Hit.
    /// </summary>
    private float stunTimer = -1;

    /// <summary>
    /// Timers at or below 0 are idle; when a timer runs out, its accuracy modifier goes back to 1.
    /// </summary>
    private float empReducedAccuracyTimer = -1;
    private float empAccuracyMod = 1;

    /// <summary>
    /// A one-frame displacement added to position in UpdatePosition and cleared right after it is
    /// applied.
    /// </summary>
    private Vector2 empOffset = new Vector2(0, 0);

    private float clownReducedAccuracyTimer = -1;
    private float clownAccuracyMod = 1;

    private float powerAccuracyMod = 1;

    /// <summary>
    /// idealPosition is the target the paddle eases toward; timeToCollisionMod is a smoothed copy
    /// of timeToCollision that is used for the desperation and splortch-avoid decisions.
    /// </summary>
    private Vector2 idealPosition;
    private Vector2 idealPositionError;
    private float idealPositionErrorAngle = 0;
    private float actualPositionErrorAngle = 0;
    private float errorMagnitude = 0;
    private float idealPositionErrorMagnitude = 0;
    private float timeToCollision = 0;
    private float timeToCollisionMod = 0;

    /// <summary>
    /// Serve state: launchTimer counts down to a serve attempt, launchPosition is the spot the
    /// paddle drifts to before serving, and launchingFromInvisible adds extra delay to the first
    /// serve after a Reset.
    /// </summary>
    private float launchTimer = 0;
    private Vector2 launchPosition = new Vector2(0, 0);
    private bool launchingFromInvisible;

    private CurveLaunchStage curveLaunchStage = CurveLaunchStage.NotLaunching;
    private float timeSinceStartedCurveballLaunchPrep;

    /// <summary>
    /// UpdateIdealPosition has a case only for Follow; in other modes idealPosition keeps whatever
    /// SetAIMode set.
    /// </summary>
    private AIMode aiMode = AIMode.Follow;
	
    private bool isArcMode = false;

    /// <summary>
    /// arcFlashTimer is set to 1 by FlashArclord and counts down to 0; arcFlashCountdown starts at
    /// 2 seconds and counts only during PreLaunch or InPlay, and it triggers the league flash once
    /// it drops below zero.
    /// </summary>
    private float arcFlashTimer = 0;
    private float arcFlashCountdown = 2;

    public int numberOfServes = 0;

    /// <summary>
    /// currentAccuracyMod eases toward idealAccuracyMod, which is rolled again on every Hit.
    /// </summary>
    private float currentAccuracyMod = 0;
    private float idealAccuracyMod = 0;

    /// <summary>
    /// The active values ease 10% per frame toward the ideal values, which are rolled again now and
    /// then around the skill settings.
    /// </summary>
    private float activeBioAvoidBuffer = 0.5f;
    private float activeBioAvoidSpeed = 0.5f;
    private float idealBioAvoidBuffer = 0.5f;
    private float idealBioAvoidSpeed = 0.5f;

    //Change this array its size with caution. If enemy's skill receive an update that will more than double their delay, then it's time to up this number
    Vector2[] posMemory = new Vector2[256];
    /// <summary>
    /// posMemoryTime holds the time each matching posMemory entry was stored; posMemorySlot is the
    /// next index to write and wraps back to 0.
    /// </summary>
    float[] posMemoryTime = new float[256];
    int posMemorySlot = 0;

    /// <summary>
    /// Recomputed every frame by UpdateReactionTime as the skill delay scaled by a slowly drifting
    /// offset.
    /// </summary>
    float reactionTime = 0.2f;
    float reactionTimeOffset = 0;

    /// <summary>
    /// Follow mode pushes extrapolated ball positions into this and reads back the position for the
    /// current reaction time.
    /// </summary>
    PositionMemory mem = new PositionMemory();

    /// <summary>
    /// Alpha of each lit quadrant overlay; Hit sets one of them to con.paddleMaxAlpha, and
    /// UpdateLitAlpha fades them back to 0.
    /// </summary>
    float alphaCenter = 0;
    float alphaBottomLeft = 0;
    float alphaBottomRight = 0;
    float alphaTopLeft = 0;
    float alphaTopRight = 0;

    void Start() {
        // The objects are looked up by scene name once; every per-frame method assumes these
        // references are present.
        ball = GameObject.Find("Ball").GetComponent<BallController>();
        gameLogic = GameObject.Find("GameLogic").GetComponent<LogicController>();

        paddleSprites = GameObject.Find("EPaddleSprites");
		paddleAll = GameObject.Find("EPaddleAll");
        paddleAllArc = GameObject.Find("EPaddleArc");
        paddleEyes = GameObject.Find("EPaddleEyes");
        paddleEyesLit = GameObject.Find("EPaddleEyesLit");
        paddleCenter = GameObject.Find("EPaddleCenter");
		paddleBottomLeft = GameObject.Find("EPaddleBottomLeft");
		paddleBottomRight = GameObject.Find("EPaddleBottomRight");
		paddleTopLeft = GameObject.Find("EPaddleTopLeft");
		paddleTopRight = GameObject.Find("EPaddleTopRight");

		paddleSpritesLit = GameObject.Find("EPaddleSpritesLit");
		paddleCenterLit = GameObject.Find("EPaddleCenterLit");
		paddleBottomLeftLit = GameObject.Find("EPaddleBottomLeftLit");
		paddleBottomRightLit = GameObject.Find("EPaddleBottomRightLit");
		paddleTopLeftLit = GameObject.Find("EPaddleTopLeftLit");
		paddleTopLeftLitArc = GameObject.Find("EPaddleTopLeftLitArc");
		paddleTopRightLit = GameObject.Find("EPaddleTopRightLit");
        paddleTopRightLitArc = GameObject.Find("EPaddleTopRightLitArc");

        position = new Vector2(0, 0);

        for (int i = 0; i < posMemory.Length; i++) {
            posMemory[i] = new Vector2(0, 0);
        }
        
        bioMass = GameObject.Find("BiomassEnemy").GetComponent<ParticleSystem>();
        // Biomass particles stay off until bio corrosion drops AdjustedBioFactor below 0.95.
        bioMass.enableEmission = false;

        particles = GameObject.Find("VictoryParticles").GetComponent<ParticleController>();
        empShock = GameObject.Find("EMPShockEnemyPaddle").GetComponent<EMPShockController>();

		splortcher = GameObject.Find ("BioSplortches").GetComponent<BioSplortchController>();
	}
	
	// Update is called once per frame
	
	void Update () {
        // UpdateDying runs before UpdateLitAlpha so that alphas forced by a death fade are drawn
        // in the same frame.
        if (gameLogic.gameState == GameState.Running && !gameLogic.paused) {
            UpdatePosition();
            UpdateDying();
            UpdateLitAlpha();
            UpdateMiscFactors();
        }
	}
	
	/// <summary>
	/// Clears all impairments and puts the paddle at a random spot within ±3.5 by ±2.5.
	/// idealPosition is set to the same spot so the paddle does not slide on the first frame.
	/// </summary>
	public void Reset () {
        position = new Vector2(0, 0);
        mem.Reset();

        empFactor = 1;
        empMotionFactor = 1;
        empPositionFactor = 1;

        bioFactor = 1;

        clownAccuracyMod = 1;
        empAccuracyMod = 1;
        powerAccuracyMod = 1;

        empOffset.x = 0;
        empOffset.y = 0;

		float randomx = Random.Range(-3.5f, 3.5f);
        float randomy = Random.Range(-2.5f, 2.5f);
        
        position.x = randomx;
        position.y = randomy;
        
        idealPosition.x = randomx;
        idealPosition.y = randomy;
        
        errorMagnitude = 0;
        actualPositionErrorAngle = 0;
        idealPositionErrorMagnitude = 0;
        idealPositionErrorAngle = 0;

        launchPosition.x = 0;
        launchPosition.y = 0;

        arcFlashCountdown = 2;

        numberOfServes = 0;

        // If the enemy serves next, PrepareLaunchStrat will add 1 to 1.5 seconds to the first
        // serve delay.
        if (gameLogic.turn == Team.enemy) {
            launchingFromInvisible = true;
        }
    }
	
    private void UpdatePreLaunch() {

		//Random mood-change event. Triggered here so that it will lower the chance of a random mood change event the longer the player takes to serve.
		if (Random.Range(0.0f, 1.0f) < SkillCalc.enemy.preLaunchEnergy * Time.deltaTime && curveLaunchStage == CurveLaunchStage.NotLaunching) {
            ChangeLaunchStrat();
		}

        // playerDist is the distance from the ball to the paddle centre in the XY plane.
        float playerDist = tools.Dist(ball.position.x, ball.position.y, position.x, position.y);
		
        // Curveball wind-up: once the paddle is within 0.2 of the prep spot, or after 0.5 seconds,
        // the target is mirrored through the origin. For example (3, 1) becomes (-3, -1), so the
        // paddle sweeps across the ball.
        if (curveLaunchStage == CurveLaunchStage.MovingToLaunchPrep) {
            timeSinceStartedCurveballLaunchPrep += Time.deltaTime;
            if (tools.Dist(position.x, position.y, launchPosition.x, launchPosition.y) < 0.2f || timeSinceStartedCurveballLaunchPrep > 0.5f) {
                launchPosition.x = -launchPosition.x;
                launchPosition.y = -launchPosition.y;
                curveLaunchStage = CurveLaunchStage.MovingToLaunch;
            }
        }

        Vector2 lastPosition = new Vector2(position.x, position.y);

        // A flickered-out paddle holds still, but the clamping, the transform update and the
        // launch checks below still run.
        if (!flickeredOut) {
            position.x = tools.Lerp(position.x, launchPosition.x, GetMoveLerpFactor());
            position.y = tools.Lerp(position.y, launchPosition.y, GetMoveLerpFactor());
        }

        // Keeps the paddle inside the court bounds of ±7 on x and ±4 on y.
        if (position.x > 7f) {
            position.x = 7f;
        }
        if (position.x < -7f) {
            position.x = -7f;
        }
        if (position.y > 4f) {
            position.y = 4f;
        }
        if (position.y < -4f) {
            position.y = -4f;
        }

        tset.PosX(transform, position.x);
        tset.PosY(transform, position.y);

        lastDelta.x = position.x - lastPosition.x;
        lastDelta.y = position.y - lastPosition.y;

        // When the timer expires the paddle serves if the ball is within radius*0.5+0.35 (1.35 for
        // radius 2); otherwise it rolls a new delay and spot. After a serve the timer is set to
        // 10, which stops a second launch this serve.
        launchTimer -= Time.deltaTime;

		if (launchTimer < 0) {

            // A successful curveball roll sets launchTimer to 5 and changes the stage, so the
            // normal serve check below is skipped.
            TrySetLaunchStratToCurveBall();

            if (curveLaunchStage == CurveLaunchStage.NotLaunching) {
                if (playerDist < (radius * 0.5f + 0.35f)) {
                    ball.Launch();
                    launchTimer = 10;
                }
                else {
                    launchTimer = Random.Range(SkillCalc.enemy.preLaunchDelayLow, SkillCalc.enemy.preLaunchDelayHigh);
                    ChangeLaunchStrat();
                }
            }
		}

        // During the sweep the paddle launches only when the ball is within radius*0.5 (1.0 for
        // radius 2), with no 0.35 margin, and this ends the curveball stage.
        if (curveLaunchStage == CurveLaunchStage.MovingToLaunch) {
            timeSinceStartedCurveballLaunchPrep += Time.deltaTime;
            if (playerDist < (radius * 0.5f)) {
                ball.Launch();
                launchTimer = 10;
                curveLaunchStage = CurveLaunchStage.NotLaunching;
            }
        }
	}

    private void UpdatePosition() {
        // On the enemy's serve only the pre-launch logic runs; the normal following code is
        // skipped.
        if (ball.gameState == PlayState.PreLaunch && gameLogic.turn == Team.enemy) {
            UpdatePreLaunch();
            return;
        }

        // While flickered out or stunned the paddle is frozen: the transform, the position memory
        // and lastDelta all keep their previous values.
        if (flickeredOut || stunTimer > 0) {
            return;
        }

        Vector2 lastPosition = new Vector2(position.x, position.y);

        UpdateIdealPosition();

        // After a player score the target still updates, but the paddle and its transform stay
        // where they are.
        if (ball.gameState == PlayState.PlayerScore) {
            return;
        }

        // During PreGame and the player's PreLaunch the position is not changed, but the transform
        // and the memory are still written below.
        if (ball.gameState != PlayState.PreGame && ball.gameState != PlayState.PreLaunch) {

            // Per-axis jolt chance per frame is deltaTime × ballspeedMod × (1 − empPositionFactor)
            // × 10. At 60 fps, with the speed modifier at 1 and empPositionFactor at 0.8, this is
            // about 3.3%. With increasedErrorFrequency either of the two rolls triggers a jolt.
            if (empPositionFactor < 1) {
                bool sendErrorX = Random.Range(0.0f, 1.0f) < (Time.deltaTime * SkillCalc.ballspeedMod() * (1f - empPositionFactor) * 10);
                bool sendErrorY = Random.Range(0.0f, 1.0f) < (Time.deltaTime * SkillCalc.ballspeedMod() * (1f - empPositionFactor) * 10);
                if (gameLogic.playerEMPBall.increasedErrorFrequency ? (sendErrorX || sendErrorY) : sendErrorX) {
                    // Jolts happen only while the ball's z is more than 4 below con.enemyz.
                    if (ball.position.z < con.enemyz - 4) {
                        // The jolt has a random direction and a length uniform in [0, strength].
                        // strength blends from 5 toward 2 as empPositionFactor rises. The jolt
                        // also blanks EMP accuracy for half a second.
                        empOffset.x = Random.Range(-1f, 1f);
                        empOffset.y = Random.Range(-1f, 1f);
                        empOffset.Normalize();
                        float strength = tools.Lerp(5, 2, empPositionFactor);
                        float offsetFactor = Random.Range(0, strength);
                        empOffset.x *= offsetFactor;
                        empOffset.y *= offsetFactor;
                        empAccuracyMod = 0;
                        empReducedAccuracyTimer = 0.5f;
                    }
                }
            }

            Vector2 lerpedPosition = new Vector2();

            // The paddle moves a fixed fraction of the remaining distance each frame, so it slows
            // as it nears the target.
            lerpedPosition.x = tools.Lerp(position.x, idealPosition.x, GetMoveLerpFactor());
            lerpedPosition.y = tools.Lerp(position.y, idealPosition.y, GetMoveLerpFactor());

            Vector2 posChange = new Vector2(lerpedPosition.x - position.x, lerpedPosition.y - position.y);

            // The jolt is added once and cleared at once, so it moves the paddle a single time and
            // does not keep pushing it.
            position += posChange + empOffset;

            empOffset.x = empOffset.y = 0;

            if (position.x > 7f) {
                position.x = 7f;
            }
            if (position.x < -7f) {
                position.x = -7f;
            }
            if (position.y > 4f) {
                position.y = 4f;
            }
            if (position.y < -4f) {
                position.y = -4f;
            }
        }

        float x = position.x;

        // An invisible paddle is drawn 1000 units off to the side, while position keeps the real
        // value for logic.
        if (!isVisible) {
            x += 1000;
        }

        tset.PosX(transform, x);
        tset.PosY(transform, position.y);

        // The ball's XY position is stored; its z is dropped by the Vector2 conversion.
        postPositionToMemory(ball.position);

        lastDelta.x = position.x - lastPosition.x;
        lastDelta.y = position.y - lastPosition.y;
	}

    //Lerp between 40% and 100% based on biofactor
    float GetMoveLerpFactor() {
        float normalSpeed = Mathf.Lerp(0.4f, 1, tools.bioLerpConversion(AdjustedBioFactor()));
        // With every modifier at 1 the paddle covers 40% of the gap per frame; at the slowest bio
        // speed, where normalSpeed is 0.4, it covers 16%.
        float lerpFactor = 0.4f * SkillCalc.ballspeedMod() * SkillCalc.enemy.speedMod * positionLerpSpeedMod * normalSpeed;
		return lerpFactor;
	}

    private void UpdateIdealPosition() {

        // Follow mode extrapolates the ball reactionTime ahead and then recalls the stored value
        // for that same delay, so the target reflects a slightly stale prediction.
        UpdateReactionTime();

		switch (aiMode) {
			case AIMode.Follow:

                Vector2 extrapolatedPos = ball.GetBallXYInTime(reactionTime);

                mem.Push(extrapolatedPos);

                idealPosition = mem.rememberPosition(reactionTime);
                
                float zDistToEnemy = con.enemyz - ball.position.z;
                float zDistFromPlayer = ball.position.z - con.playerz;
                float zTotalDist = con.enemyz - con.playerz;

                float actualDist = 0;

                // If the ball is heading toward the enemy (momentum.z > 0), the distance left is
                // the gap to the enemy plane. Otherwise it is the distance back to the player plus
                // the full court.
                if (ball.momentum.z > 0) {
                    actualDist = Mathf.Abs(zDistToEnemy);
                }
                else {
                    actualDist = Mathf.Abs(zDistFromPlayer) + Mathf.Abs(zTotalDist);
                }
                
                // If momentum.z is 0 this is a division by zero; the desperation step below is
                // skipped in that case.
                timeToCollision = actualDist / Mathf.Abs(ball.momentum.z);

                if (ball.gameState == PlayState.InPlay) {

                    // Eases 5% per frame toward the new estimate so that sudden changes in ball
                    // speed do not jerk the paddle.
                    timeToCollisionMod = Mathf.Lerp(timeToCollisionMod, timeToCollision, 0.05f);
                    
                    // Maps time to impact to a value in [0, 1]: 0.5 s or less gives 1, and 4 s or
                    // more gives 0. For example, 2 s gives (3.5 − 1.5) / 3.5 ≈ 0.57. The target is
                    // pulled toward the centre and movement slows while the ball is far away.
                    float desperationFactor = timeToCollisionMod;

                    if (ball.momentum.z != 0) {
                        desperationFactor -= 0.5f;
                        desperationFactor = Mathf.Max(desperationFactor, 0);
                        desperationFactor = 3.5f - desperationFactor;
                        desperationFactor = Mathf.Max(desperationFactor, 0);
                        desperationFactor /= 3.5f;

                        idealPosition *= desperationFactor;
                        positionLerpSpeedMod = desperationFactor;
                    }

                    // Splortch avoidance is used only when more than half a second is left,
                    // leaving the final moments for reaching the ball.
                    if (timeToCollisionMod > 0.5f) {
					    idealPosition = splortcher.GetSplortchAvoidPosition(position, idealPosition, radius, activeBioAvoidBuffer, activeBioAvoidSpeed, GetMoveLerpFactor());
				    }

                    activeBioAvoidBuffer = tools.Lerp(activeBioAvoidBuffer, idealBioAvoidBuffer, 0.1f);
                    activeBioAvoidSpeed = tools.Lerp(activeBioAvoidSpeed, idealBioAvoidSpeed, 0.1f);

                    // About 5% of frames roll new avoid targets within ±50% of the skill values.
                    if (Random.Range(0.0f, 1.0f) < 0.05f) {
                        float avoidBuffer = SkillCalc.enemy.bioAvoidBuffer;
                        float avoidSpeed = SkillCalc.enemy.bioAvoidSpeed;
                        idealBioAvoidBuffer = Random.Range(avoidBuffer * 0.5f, avoidBuffer * 1.5f);
                        idealBioAvoidSpeed = Random.Range(avoidSpeed * 0.5f, avoidSpeed * 1.5f);
                    }
                }

                currentAccuracyMod = tools.Lerp(currentAccuracyMod, idealAccuracyMod, 0.05f);

                Vector2 ballMomXY = new Vector2(ball.momentum.x, ball.momentum.y);
                Vector2 ballPosXY = new Vector2(ball.position.x, ball.position.y);

                // The base error is the product of four factors: z speed /20, XY speed /20, (20 −
                // z) /12 and distance from centre /5. For example, z speed 20, XY speed 10, z 8
                // and position (3, 4) give 1 × 0.5 × 1 × 1 = 0.5.
                float ballZTotal = Mathf.Abs(ball.momentum.z/20);
                float ballMomTotal = ballMomXY.magnitude/20;

                float ballZModInverse = (20 - ball.position.z) / 12;
                float ballPosTotal = ballPosXY.magnitude / 5;

                float finalMod = ballZModInverse * ballPosTotal * ballZTotal * ballMomTotal;

                // The error jumps up at once to a higher finalMod but decays only 1% per frame, so
                // a hard shot keeps the paddle inaccurate for a while.
                errorMagnitude = tools.Lerp(errorMagnitude, finalMod, 0.01f);
                errorMagnitude = Mathf.Max(errorMagnitude, finalMod);
                // impairment is 1 minus the mean of four modifiers, where 1 means unimpaired. A
                // power hit (0.4) with the rest at 1 gives 1 − 3.4 × 0.25 = 0.15.
                float impairment = 1 - (powerAccuracyMod + empAccuracyMod + clownAccuracyMod + bioFactor) * 0.25f;
                impairment = Mathf.Clamp(impairment, 0, 1);
                float correctedError = errorMagnitude * (currentAccuracyMod + SkillCalc.enemy.CalcAccuracyFactor() * impairment);

                // The error direction takes a random walk, and the angle actually used trails it
                // at 2% per frame, so the offset drifts smoothly instead of jittering.
                idealPositionErrorAngle += Random.Range(0.2f, -0.2f);
                actualPositionErrorAngle = tools.Lerp(actualPositionErrorAngle, idealPositionErrorAngle, 0.02f);

                Vector2 idealPositionErrorMod = new Vector2(Mathf.Cos(actualPositionErrorAngle) * correctedError, Mathf.Sin(actualPositionErrorAngle) * correctedError);

                // The error vector is scaled by 10 before being added, so a correctedError of 0.1
                // shifts the target by 1 unit.
                idealPositionErrorMod.x *= 10;
                idealPositionErrorMod.y *= 10;

                idealPosition += idealPositionErrorMod;
                
				break;
		}
	}
	
	private void SetAIMode(AIMode newMode) {
		aiMode = newMode;
		// Centered aims at the court centre and Apathy freezes the target at the current spot;
		// other modes leave idealPosition unchanged.
		switch (aiMode) {
			case AIMode.Centered:
				idealPosition = new Vector2(0, 0);
				break;
			case AIMode.Apathy:
				idealPosition.x = position.x;
				idealPosition.y = position.y;
				break;
		}
	}

    private void UpdateLitAlpha() {
        // Each quadrant glow loses 3% of its alpha per frame.
        float alphaDecayCoef = 0.03f;

        alphaCenter = tools.Lerp(alphaCenter, 0, alphaDecayCoef);
        alphaBottomLeft = tools.Lerp(alphaBottomLeft, 0, alphaDecayCoef);
        alphaBottomRight = tools.Lerp(alphaBottomRight, 0, alphaDecayCoef);
        alphaTopLeft = tools.Lerp(alphaTopLeft, 0, alphaDecayCoef);
        alphaTopRight = tools.Lerp(alphaTopRight, 0, alphaDecayCoef);

		// Paddle colour blends from green, when the bio factor is fully impaired, to blue, when it
		// is unaffected.
		Color current = Color.Lerp(swatch.paddleGreen, swatch.paddleBlue, AdjustedBioFactor());

        current.a = alphaCenter;
		paddleCenterLit.renderer.material.SetColor("_Color", current);

		current.a = alphaBottomLeft;
		paddleBottomLeftLit.renderer.material.SetColor("_Color", current);
		
		current.a = alphaBottomRight;
		paddleBottomRightLit.renderer.material.SetColor("_Color", current);
		
		current.a = alphaTopLeft;
		paddleTopLeftLit.renderer.material.SetColor("_Color", current);
		paddleTopLeftLitArc.renderer.material.SetColor("_Color", current);
		
		current.a = alphaTopRight;
		paddleTopRightLit.renderer.material.SetColor("_Color", current);
		paddleTopRightLitArc.renderer.material.SetColor("_Color", current);

        // The base body alpha follows the death fade and is halved while flickered out.
        current.a = 1 * dyingAlpha;

        if (flickeredOut) {
            current.a *= 0.5f;
        }

        // During an arclord flash arcFlashTimer is subtracted from the normal body and added to
        // the arc body and eyes, crossfading the two looks. Outside arc mode the arc parts are
        // visible only during a flash.
        paddleAll.renderer.material.SetColor("_Color", swatch.alphaSet(current, current.a - arcFlashTimer));

        if (!isArcMode) {
            current.a = 0;
        }
        
        paddleAllArc.renderer.material.SetColor("_Color", swatch.alphaSet(current, current.a + arcFlashTimer));
        paddleEyes.renderer.material.SetColor("_Color", swatch.alphaSet(Color.red, current.a + arcFlashTimer));

        // The lit eyes glow as bright as the brightest quadrant.
        float lightAlpha = Mathf.Max(alphaCenter, Mathf.Max(alphaBottomLeft, Mathf.Max(alphaBottomRight, Mathf.Max(alphaTopLeft, Mathf.Max(alphaTopRight)))));
        paddleEyesLit.renderer.material.SetColor("_Color", swatch.alphaSet(Color.red, lightAlpha + arcFlashTimer));
    }
    
    public void Hit(Vector2 location) { 

        // Within 0.25 of the centre the centre glows; otherwise x picks the left or right side and
        // y picks the bottom or top. A hit at (−0.5, +0.3) from the centre lights the top-left
        // quadrant.
        float hitDistance = tools.Dist(location.x, location.y, position.x, position.y);
        
        if (hitDistance < 0.25f) {
            alphaCenter = con.paddleMaxAlpha;
        }
        else if (location.x < position.x) {
			if (location.y < position.y) {
				alphaBottomLeft = con.paddleMaxAlpha;
			}
			else {
				alphaTopLeft = con.paddleMaxAlpha;
			}
        }
        else {
			if (location.y < position.y) {
				alphaBottomRight = con.paddleMaxAlpha;
			}
			else {
				alphaTopRight = con.paddleMaxAlpha;
			}
        }
		
		idealPositionError.x = 0;
		idealPositionError.y = 0;
		// A hit jerks the error direction by up to ±π, so the aiming mistake changes after each
		// return.
		idealPositionErrorAngle += Random.Range(3.14159f, -3.14159f);

        // By default the paddle gets no extra accuracy bonus. With the skill's frequency chance,
        // it gets a random value up to the skill's accuracy factor.
        idealAccuracyMod = 0;

        if (Random.Range(0.0f, 1.0f) < SkillCalc.enemy.CalcAccuracyFrequency()) {
            idealAccuracyMod = Random.Range(0, SkillCalc.enemy.CalcAccuracyFactor());
        }
        
        if (ball.type == BallType.EMP && gameLogic.turn == Team.player) {
            EMPDamage(gameLogic.playerEMPBall.damagePerHit);
        }

        // A power ball cuts the modifier to 0.4. A stun halves it to 0.2, and
        // doubleStunAccuracyMod halves it again to 0.1. The stun chance is scaled by the enemy
        // paddle's resistance modifier.
        powerAccuracyMod = 1;

        if (ball.type == BallType.Power) {
            powerAccuracyMod *= 0.4f;
            if (gameLogic.turn == Team.player && Random.Range(0.0f, 1.0f) < gameLogic.playerPowerBall.chanceOfStun * SkillCalc.paddleResistanceMod(Team.enemy)) {
                stunTimer = gameLogic.playerPowerBall.stunTime;
                powerAccuracyMod *= 0.5f;
                if (gameLogic.playerPowerBall.doubleStunAccuracyMod) {
                    powerAccuracyMod *= 0.5f;
                }
            }
        }
    }

    /// <summary>
    /// Scans from the next write slot to the end, then from the start. It returns the first stored
    /// position newer than now minus reactionTime, or the live ball position if none is new enough.
    /// </summary>
    Vector2 rememberPosition(float reactionTime) {
        for (int i = posMemorySlot; i < posMemory.Length; i++) {
            if (posMemoryTime[i] > Time.timeSinceLevelLoad - reactionTime) {
                return posMemory[i];
            }
        }
        for (int i = 0; i < posMemory.Length; i++) {
            if (posMemoryTime[i] > Time.timeSinceLevelLoad - reactionTime) {
                return posMemory[i];
            }
        }
        return ball.position;
    }
	
	private void postPositionToMemory(Vector2 pos) {
        // Ring buffer write: it overwrites the oldest slot and wraps after 256 entries.
        posMemory[posMemorySlot] = pos;
        posMemoryTime[posMemorySlot] = Time.timeSinceLevelLoad;

		posMemorySlot++;
		if (posMemorySlot == posMemory.Length) {
			posMemorySlot = 0;
		}
	}

    private void UpdateMiscFactors() {
        // The stun wears off faster with a faster game speed and is stretched by the power ball's
        // slowdown modifier.
        stunTimer -= Time.deltaTime * SkillCalc.ballspeedMod() / gameLogic.playerPowerBall.slowdownMod(ball.momentum.z, ball.position.z);

        // Bio impairment recovers only while the ball is in play and is capped at 1.
        if (bioFactor < 1 && ball.gameState == PlayState.InPlay) {
            bioFactor += gameLogic.playerBioBall.recoveryRate * Time.deltaTime * SkillCalc.ballspeedMod();
            if (bioFactor > 1) {
                bioFactor = 1;
            }
        }

        if (ball.gameState == PlayState.InPlay) {
            // Corrosion from splortches under the paddle is subtracted, and maxCorrosion is then
            // used as the lower bound.
            float change = splortcher.GetSplortchEffect(Team.enemy, position.x, position.y, radius, gameLogic.playerBioBall.corrosionPerSecond) * Time.deltaTime * SkillCalc.ballspeedMod();
            bioFactor -= change;
            bioFactor = Mathf.Max(bioFactor, gameLogic.playerBioBall.maxCorrosion);
        }

        // Biomass particles get more opaque as the bio impairment grows and stop emitting at an
        // AdjustedBioFactor of 0.95 or above.
        bioMass.startColor = new Color(0.375f, 0.168f, 0f, (1 - AdjustedBioFactor()) * dyingAlpha);
        bioMass.enableEmission = AdjustedBioFactor() < 0.95f;

        // At full EMP effect (adjusted factor 0) these take the ball's max values; at no effect
        // they are 1.
        empMotionFactor = Mathf.Lerp(gameLogic.playerEMPBall.maxControlsDuration, 1, AdjustedEMPFactor());
        empPositionFactor = Mathf.Lerp(gameLogic.playerEMPBall.maxNavDistance, 1, AdjustedEMPFactor());

        // Every 0.03 s the flicker is rolled again with probability 1 − recoveryProgress. At
        // empMotionFactor 0 this is 50%, or 75% with the two-roll increasedErrorFrequency. A
        // further roll can hold the flicker for an extra 0.2–0.6 s.
        if (empFlickerTimer < 0) {
            float recoveryProgress = Mathf.Lerp(0.5f, 1, empMotionFactor);

            empFlickerTimer += 0.03f;

            if (gameLogic.playerEMPBall.increasedErrorFrequency) {
                flickeredOut = Random.Range(0.0f, 1.0f) > recoveryProgress || Random.Range(0.0f, 1.0f) > recoveryProgress;
            }
            else {
                flickeredOut = Random.Range(0.0f, 1.0f) > recoveryProgress;
            }

            if (flickeredOut && Random.Range(0.0f, 1.0f) > recoveryProgress) {
                empFlickerTimer += Random.Range(0.1f, 0.3f) + Random.Range(0.1f, 0.3f);
            }
        }
        else {
            empFlickerTimer -= Time.deltaTime;
        }

        // Sparks (7% per frame) and shocks (1% per frame) appear only while flickered out. Each
        // also needs a roll above the combined recovery coefficient, so they fade out as the
        // paddle recovers.
        if (empMotionFactor * empPositionFactor < 1) {

            float recoveryCoefficient = empMotionFactor * empPositionFactor;

            if (flickeredOut && Random.Range(0.0f, 1.0f) < 0.07f && Random.Range(0.0f, 1.0f) > recoveryCoefficient) {
                float randomAngleRad = Random.Range(0, 6.283f);
                particles.TriggerEMPSparks(new Vector3(position.x + 40, position.y, 2.5f));
            }

            if (flickeredOut && Random.Range(0.0f, 1.0f) < 0.01f && Random.Range(0.0f, 1.0f) > recoveryCoefficient) {
                float randomAngleRad = Random.Range(0, 6.283f);
                empShock.TriggerSingle(position.x + 40, position.y, 2.499f);
            }
        }

        if (empFactor < 1 && ball.gameState == PlayState.InPlay) {
            empFactor += gameLogic.playerEMPBall.recoveryRate * Time.deltaTime * SkillCalc.ballspeedMod();
            if (empFactor > 1) {
                empFactor = 1;
            }
        }

        // When the timer runs out the EMP accuracy penalty ends; the -1 idle value is never
        // counted down.
        if (empReducedAccuracyTimer > 0) {
            empReducedAccuracyTimer -= Time.deltaTime * SkillCalc.ballspeedMod();
            if (empReducedAccuracyTimer <= 0) {
                empAccuracyMod = 1;
            }
        }

        if (clownReducedAccuracyTimer > 0) {
            clownReducedAccuracyTimer -= Time.deltaTime * SkillCalc.ballspeedMod();
            if (clownReducedAccuracyTimer <= 0) {
                clownAccuracyMod = 1;
            }
        }

        // Size modifiers apply live, and both sprite sets are scaled to the current radius.
        radius = originalRadius * SkillCalc.paddleSizeMod(Team.enemy);
			
		tset.ScaleAll(paddleSprites, radius);
        tset.ScaleAll(paddleSpritesLit, radius);

        UpdateArclordFlash();
    }
	
	public void SetVisible(bool visible) {

        isVisible = visible;
    }

    public void Die() {
        isDying = true;
        // Starting at 2 makes the paddle flare brighter before the 10%-per-frame fade in
        // UpdateDying.
        dyingAlpha = 2;
    }

    public void UnDie() {
        // The next UpdateDying call puts dyingAlpha back to 1.
        isDying = false;
    }

    private void UpdateDying() {
        if (isDying) {
            dyingAlpha = tools.Lerp(dyingAlpha, 0, 0.1f);

            // While dying, every quadrant glow follows the fading alpha.
            alphaCenter = dyingAlpha;
            alphaBottomLeft = dyingAlpha;
            alphaBottomRight = dyingAlpha;
            alphaTopLeft = dyingAlpha;
            alphaTopRight = dyingAlpha;
        }
        else {
            dyingAlpha = 1;
        }
    }

    public void PrepareLaunchStrat() {
        float angleRadians = Random.Range(0, 2 * Mathf.PI);
        // A uniform length makes spots near the centre more likely than spots near the edge of the
        // disc of size radius.
        float length = Random.Range(0, radius);

        launchPosition = new Vector2(Mathf.Cos(angleRadians) * length, Mathf.Sin(angleRadians) * length);

        launchTimer = Random.Range(SkillCalc.enemy.preLaunchDelayLow, SkillCalc.enemy.preLaunchDelayHigh);

        // The first serve after a Reset gets 1–1.5 s extra. The flag is then cleared, so only that
        // serve is delayed.
        if (launchingFromInvisible) {
            launchTimer += Random.Range(1f, 1.5f);
        }

        launchingFromInvisible = false;

        curveLaunchStage = CurveLaunchStage.NotLaunching;
    }

    public void ChangeLaunchStrat() {
		
		// Cancels any curveball under way before a new plain launch spot is picked, which may in
		// turn become a curveball.
		curveLaunchStage = CurveLaunchStage.NotLaunching;
		
        float angleRadians = Random.Range(0, 2 * Mathf.PI);
        float length = Random.Range(0, radius);

        launchPosition = new Vector2(Mathf.Cos(angleRadians) * length, Mathf.Sin(angleRadians) * length);

        TrySetLaunchStratToCurveBall();
    }

    public void TrySetLaunchStratToCurveBall() {
        if (Random.Range(0f, 1f) > SkillCalc.enemy.preLaunchCurveFrequency) {
            return;
        }

        float playerDist = tools.Dist(ball.position.x, ball.position.y, position.x, position.y);
		
        // Only when the ball is within serving reach does it pick a prep spot 1.5–3 radii out (3–6
        // units for radius 2), scaled per axis. The 5-second timer and the stage change hold off
        // the normal serve.
        if (playerDist < (radius * 0.5f + 0.35f)) {
            float angleRadians = Random.Range(0, 2 * Mathf.PI);
            float length = radius * Random.Range(1.5f, 3f);
            launchPosition = new Vector2(Mathf.Cos(angleRadians) * length * SkillCalc.enemy.preLaunchHorizontalMod, Mathf.Sin(angleRadians) * length * SkillCalc.enemy.preLaunchVerticalMod);
            launchTimer = 5;
            curveLaunchStage = CurveLaunchStage.MovingToLaunchPrep;
            timeSinceStartedCurveballLaunchPrep = 0;
        }
    }

    public void SelectBall() {

        BallType type = BallType.Standard;

        type = SkillCalc.enemy.getBall(gameLogic);

        ball.SetBallType(type);

        // numberOfServes counts each serve; Reset sets it back to 0.
        numberOfServes++;
    }

    public void EMPDamage(float damage) {
        empFactor -= damage;
        // Clamped at 0, the full-effect end of the range.
        empFactor = Mathf.Max(0, empFactor);
    }

    void UpdateReactionTime() {
        // The offset drifts 1% per frame toward a fresh random target in ±5. With a base delay of
        // 0.2 and an offset of 0.5, reactionTime becomes 0.3.
        reactionTimeOffset = Mathf.Lerp(reactionTimeOffset, Random.Range(-5f, 5f), 0.01f);
        reactionTime = SkillCalc.enemyReactionDelay();
        reactionTime += reactionTimeOffset * reactionTime;
    }

    public void EMPScoreDamageIfAppropriate() {
        // Only an EMP ball shot by the player damages the paddle on a score.
        if (gameLogic.turn == Team.player && ball.type == BallType.EMP) {
            EMPDamage(gameLogic.playerEMPBall.damagePerScore);
        }
    }

    public void ReportClownBallCurveOrColorChange() {
        // With the player's random-colour clown ball, accuracy is halved for one second of
        // game-speed-scaled time.
        if (gameLogic.turn == Team.player && gameLogic.playerClownBall.colorChangeRandom) {
            clownAccuracyMod = 0.5f;
            clownReducedAccuracyTimer = 1f;
        }
    }

    public float AdjustedBioFactor() {
        // Resistance scales the impairment, not the factor: bioFactor 0.6 with resistance 0.5
        // gives 1 − 0.4 × 0.5 = 0.8.
        return 1 - (1 - bioFactor) * SkillCalc.paddleResistanceMod(Team.enemy);
    }

    public float AdjustedEMPFactor() {
        // Same as the bio version, but also scaled by the enemy EMP ball's paddleResistance.
        return 1 - (1 - empFactor) * SkillCalc.paddleResistanceMod(Team.enemy) * gameLogic.enemyEMPBall.paddleResistance;
    }

    public void SetArclordMode(bool isArclordMode) {

        isArcMode = isArclordMode;

        // Arc mode swaps the body and the top overlays to their arc versions and shows the eyes;
        // normal mode does the reverse.
        if (isArcMode) {
            paddleAll.renderer.enabled = false;
            paddleAllArc.renderer.enabled = true;
            paddleTopLeftLit.renderer.enabled = false;
            paddleTopLeftLitArc.renderer.enabled = true;
            paddleTopRightLit.renderer.enabled = false;
            paddleTopRightLitArc.renderer.enabled = true;
            paddleEyes.renderer.enabled = true;
            paddleEyesLit.renderer.enabled = true;
        }
        else {
            paddleAll.renderer.enabled = true;
            paddleAllArc.renderer.enabled = false;
            paddleTopLeftLit.renderer.enabled = true;
            paddleTopLeftLitArc.renderer.enabled = false;
            paddleTopRightLit.renderer.enabled = true;
            paddleTopRightLitArc.renderer.enabled = false;
            paddleEyes.renderer.enabled = false;
            paddleEyesLit.renderer.enabled = false;
        }
    }

    public void FlashArclord() {
        // Both looks are enabled so that UpdateLitAlpha can crossfade them while arcFlashTimer
        // counts down.
        arcFlashTimer = 1;
        paddleAll.renderer.enabled = true;
        paddleAllArc.renderer.enabled = true;
        paddleTopLeftLit.renderer.enabled = true;
        paddleTopLeftLitArc.renderer.enabled = true;
        paddleTopRightLit.renderer.enabled = true;
        paddleTopRightLitArc.renderer.enabled = true;
        paddleEyes.renderer.enabled = true;
        paddleEyesLit.renderer.enabled = true;
    }

    public void UpdateArclordFlash() {
        float lastTimer = arcFlashTimer;
        arcFlashTimer -= Time.deltaTime;

        // On the frame the flash ends, the renderers go back to the set for the current mode.
        if (arcFlashTimer <= 0 && lastTimer > 0) {
            SetArclordMode(isArcMode);
        }

        arcFlashTimer = Mathf.Max(arcFlashTimer, 0);

        float lastCountdown = arcFlashCountdown;

        if (ball.gameState == PlayState.PreLaunch || ball.gameState == PlayState.InPlay) {
            arcFlashCountdown -= Time.deltaTime;
        }

        // Fires only on the frame the countdown crosses zero; Reset sets it back to 2. In match 9
        // of the Minor or Sector league it flashes once, and the flash is recorded in PlayerData
        // so it is never shown again.
        if (arcFlashCountdown < 0 && lastCountdown >= 0) {
            if (gameLogic.difficulty.tournament == LeagueType.Minor &&
                gameLogic.difficulty.match == 9 &&
                !PlayerData.HasArclordShown(ArcType.MinorLeague)) {
                FlashArclord();
                PlayerData.SetArclordShown(ArcType.MinorLeague);
            }
            if (gameLogic.difficulty.tournament == LeagueType.Sector &&
                gameLogic.difficulty.match == 9 &&
                !PlayerData.HasArclordShown(ArcType.SectorLeague)) {
                FlashArclord();
                PlayerData.SetArclordShown(ArcType.SectorLeague);
            }
        }
    }
}
