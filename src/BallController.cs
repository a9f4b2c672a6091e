/*
 * Moves a ball along z between the player's paddle plane (con.playerz) and the enemy's
 * (con.enemyz), and bounces it off side walls in x and y. The ball's logical position and momentum
 * live in fields, and the transform is only written from them at the end of each frame. While the
 * logic controller reports Running, Update integrates motion, resolves wall and paddle collisions,
 * then animates color and clown-ball behavior, eases the new-ball display offset, and redraws the
 * ball, its four shadows and its sprites. A paddle hit reflects and speeds up z and sets curve
 * from paddle motion. A miss reports the score once, guarded by pastPlayer and pastEnemy until
 * Reset clears them.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

	/// <summary>
	/// Positive z moves toward the enemy and negative z toward the player, as the hit and launch
	/// code shows; it is converted to distance only through GetBallAxisDelta.
	/// </summary>
	public Vector3 momentum=new Vector3(0.0f,0.0f,0.0f); //0
	/// <summary>
	/// The ball's logical position; the drawn position is this plus newBallPositionOffset.
	/// </summary>
	public Vector3 position = new Vector3(0.0f, 0.0f, 4.0f); //1

	/// <summary>
	/// UpdateMaterialData reads indices 0 to 4 and 8, so a shorter array throws when those ball
	/// types are drawn.
	/// </summary>
	public Material[] ballMaterials = new Material[con.ballCount]; //3
	/// <summary>
	/// Subtracted from x and y momentum each frame while InPlay. It is replaced, not accumulated,
	/// by paddle hits and by clown-ball logic.
	/// </summary>
	public Vector2 curve = new Vector2(0.0f, 0.0f); //4
	/// <summary>
	/// Only InPlay runs at normal time scale and applies curve; other states use
	/// con.slowMotionSpeed in GetBallAxisDelta.
	/// </summary>
	public PlayState gameState = PlayState.PreGame;
	
	/// <summary>
	/// Visual offset only, applied in ResetTransform; collisions and prediction ignore it.
	/// </summary>
	private Vector3 newBallPositionOffset = new Vector3();
	
	private Color currentColor = Color.white;
	/// <summary>
	/// Color most recently picked by RandomizeClownColor, shown while the ball is a clown ball.
	/// </summary>
	private Color colorRandomColor = new Color();
	
	public BallType type = BallType.EMP;
	
	//sounds chosen for the current ball type:
	private SoundType WallSound = SoundType.BallHitWall;
	private SoundType PlayerSound = SoundType.BallHitPlayer;
	private SoundType EnemySound = SoundType.BallHitEnemy;
	
	//cached compnent references:
	private PaddleController playerPaddle;
	private EnemyController enemyPaddle;
	private LogicController gameLogic;
	private GameObject shadowTop;
	private GameObject shadowBottom;
	private GameObject shadowLeft;
	private GameObject shadowRight;
	private GameObject ballPipelineSprite1;
	private GameObject ballPipelineSprite2;
	private GameObject ballOriginal;
	private Spinner spinner;
	private GameObject newBallAnchor;
	private BioSplortchController splortcher;
	
	//for materials:
	private float colorElapsed;
	/// <summary>
	/// colorInterval counts down to the next color target, colorOffsetValue is the animated offset
	/// and colorIdealValue is the target it eases toward.
	/// </summary>
	private float colorInterval;
	private float colorOffsetValue;
	private float colorIdealValue;
	
	private ParticleController particles;
	
	private Interface ui;
	
	private bool clownBallHasCurved; //Only one curve per approach allowed for clown ball
	
	public float tempMod = 1.0f;
	
	/// <summary>
	/// Every lookup is by exact scene object name; a missing object makes the chained GetComponent
	/// call throw, and every later method depends on these cached references.
	/// </summary>
	private void Start () {
		//cache component references:
		playerPaddle = GameObject.Find( "Paddle" ).GetComponent<PaddleController>();
		enemyPaddle = GameObject.Find( "EnemyPaddle" ).GetComponent<EnemyController>();
		gameLogic = GameObject.Find( "GameLogic" ).GetComponent<LogicController>();
		
		shadowTop = GameObject.Find( "ShadowTop" );
		shadowBottom = GameObject.Find( "ShadowBottom" );
		shadowLeft = GameObject.Find( "ShadowLeft" );
		shadowRight = GameObject.Find( "ShadowRight" );
		
		ballPipelineSprite1 = GameObject.Find( "FirstSprite" );
		ballPipelineSprite2 = GameObject.Find( "SecondSprite" );
		
		ballOriginal = GameObject.Find( "Original Sphere" );
		spinner = ballOriginal.GetComponent<Spinner>();
		
		newBallAnchor = GameObject.Find( "NewBallAnchor" );
		splortcher = GameObject.Find( "BioSplortches" ).GetComponent<BioSplortchController>();
		particles = GameObject.Find("VictoryParticles").GetComponent<ParticleController>();
		ui = GameObject.Find( "Interface" ).GetComponent<Interface>();
	}
	
	/// <summary>
	/// When paused but on the new-ball screen, motion and collisions are skipped while color and
	/// display offset keep animating, so the ball can ease toward its anchor. Collisions run after
	/// the move so the ball is clamped before ResetTransform draws it.
	/// </summary>
	private void Update() {
		if (gameLogic.gameState == GameState.Running){
			if (!gameLogic.paused || gameLogic.newBallPaused){
				//Only update the ball's Momentum and world position if the game isn't apused:
				if (!gameLogic.paused){
					UpdateMomentum();
					UpdateSideCollision();
					UpdateEndCollision();
				}
				UpdateMaterialData();
				UpdateClownBall();
				UpdateForNewBallScreen();
				
				ResetTransform();
			}
		}
	}
	
	/// <summary>
	/// Each bounce clamps the ball onto the wall, so the next frame does not trigger again, and
	/// reverses that axis keeping 95 percent of it; momentum.x 10 past the right wall becomes -9.5.
	/// Sound and shake fire only while InPlay.
	/// </summary>
	private void UpdateSideCollision(){
		float endCoeff = 0.95f;
		
		
		if (position.x > con.wallx){
			position.x=con.wallx;
			momentum.x=-momentum.x * endCoeff;
			
			if (gameState == PlayState.InPlay){
				aud.Play(WallSound);
				DoCameraShake(0.1f, momentum.x);
			}
		}
		if (position.x < -con.wallx){
			position.x=-con.wallx;
			momentum.x=-momentum.x * endCoeff;
			
			if (gameState == PlayState.InPlay){
				aud.Play(WallSound);
				DoCameraShake(0.1f, momentum.x);
			}
		}
		if (position.y > con.wally){
			position.y = con.wally;
			momentum.y=-momentum.y * endCoeff;
			
			if (gameState == PlayState.InPlay){
				aud.Play(WallSound);
				DoCameraShake(0.1f, momentum.y);
			}
		}
		if (position.y < -con.wally){
			position.y=-con.wally;
			momentum.y=-momentum.y * endCoeff;
			
			if (gameState == PlayState.InPlay){
				aud.Play(WallSound);
				DoCameraShake(0.1f, momentum.y);
			}
		}
	}
	
	/// <summary>
	/// A hit needs the 2D distance from the paddle center to be under half the paddle radius plus
	/// 0.35; radius 2 gives 1.35. After a miss the matching past flag makes later frames skip both
	/// hit and scoring until Reset.
	/// </summary>
	private void UpdateEndCollision(){
		//PLAYER PADDLE
		if (position.z < con.playerz){ //IF THE PLAYER IS SCORING THEN
			float paddleDist = tools.Dist( position.x, position.y, playerPaddle.paddlePosition.x, playerPaddle.paddlePosition.y); //Determine if the paddle is in front of the ball
			if (paddleDist < playerPaddle.radius * 0.5f + 0.35f && !pastPlayer){
				//HIT!
				position.z=con.playerz+0.001f;
				// Arriving momentum.z is negative here, so -10 becomes 10 plus the reflection
				// speed.
				momentum.z=-momentum.z + GetReflectionSpeed();
				playerPaddle.Hit(new Vector2(position.x, position.y));
				
				// Runs after the z reflection so x, y and curve come from where the ball met the
				// paddle and how the paddle was moving.
				ApplyMomentumChange( playerPaddle.paddlePosition, playerPaddle.lastDelta, false, false );
				spinner.Randomize( SpinType.Launched );
				
				SpinBallBasedOnCurve(); //Get the ball to bevel according to the spin.
				aud.Play(PlayerSound);
				DoCameraShake(1.0f, momentum.z);
				
				tools.GCCollectInGame();
			}
			else{ //MISSED! :{
				//Score registered!
				if (!pastPlayer){
					if (type == BallType.Bio && gameLogic.turn == Team.enemy){
						splortcher.StartSplortch( Team.player, position.x, position.y, gameLogic.enemyBioBall );
					}
					// Miss path runs once per pass: damage, score report, particles at the ball's
					// color, slow motion, shake and sound.
					playerPaddle.EMPScoreDamageIfAppropriate();
					gameLogic.ReportEnemyVictory();
					PlayParticleEffect(false);
					spinner.TriggerSlowMotion();
					playerPaddle.CameraShake(1.0f);
					aud.Play( SoundType.ScoreEnemy );
				}
				
				pastPlayer=true;
			}
			
			// Cleared on every frame the ball is beyond either end, so the next approach may curve
			// again.
			clownBallHasCurved = false;
		}
		
		if (position.z > con.enemyz){
			float paddleDist = tools.Dist(position.x, position.y, enemyPaddle.position.x, enemyPaddle.position.y); //get distance between the ball and the paddle in 2D space
			if (paddleDist < enemyPaddle.radius * 0.5f + 0.35f && !pastEnemy){
				//HIT!
				position.z=con.enemyz-0.001f;
				// Arriving momentum.z is positive here, so subtracting the reflection speed makes
				// the return toward the player faster.
				momentum.z=-momentum.z - GetReflectionSpeed();		
				enemyPaddle.Hit(new Vector2(position.x, position.y));
				
				// The enemy paddle delta is halved before ApplyMomentumChange caps it at 0.2, so
				// enemy spin is weaker unless the paddle moves fast enough to hit the cap anyway.
				ApplyMomentumChange( enemyPaddle.position, enemyPaddle.lastDelta / 2, true, false );
				spinner.Randomize( SpinType.Launched );
				
				SpinBallBasedOnCurve();
				
				aud.Play(EnemySound);
				DoCameraShake(0.1f, momentum.z);
				
			}
			else{
				//Score either registered or not!
				if (!pastEnemy){
					if (type == BallType.Bio && gameLogic.turn == Team.player){
						splortcher.StartSplortch( Team.enemy, position.x, position.y, gameLogic.playerBioBall );
					}
					enemyPaddle.EMPScoreDamageIfAppropriate();
					// Lives are sampled before ReportPlayerVictory so dLives counts how many it
					// removed, and one RoundVictory gain is added per life lost.
					CAIDifficulty gameDifficulty = gameLogic.difficulty;
					int oldEnemyLives = gameLogic.enemyLives;
					gameLogic.ReportPlayerVictory();
					int dLives = oldEnemyLives - gameLogic.enemyLives;
					int oldCredits = PlayerData.GetCredits();
					
					for (int i=0; i<dLives; ++i){
						gameLogic.creditsEarned += PlayerData.ReportCreditGain(ScoreType.RoundVictory, gameDifficulty);
					}
					
					// Emptying the enemy's lives adds two more RoundVictory gains.
					if (gameLogic.enemyLives == 0){
						gameLogic.creditsEarned += PlayerData.ReportCreditGain(ScoreType.RoundVictory, gameDifficulty);
						gameLogic.creditsEarned += PlayerData.ReportCreditGain(ScoreType.RoundVictory, gameDifficulty);
					}
					
					// The bonus is twice the running creditsEarned total, so 10 becomes 30, and
					// the same bonus is refunded into PlayerData.
					if (gameLogic.isChampion){
						int bonusCredits = gameLogic.creditsEarned * 2;
						gameLogic.creditsEarned += bonusCredits;
						PlayerData.RefundCredits(bonusCredits);
					}
					
					// The UI shows the actual change in PlayerData's balance across this block,
					// bonus included, not creditsEarned.
					int newCredits = PlayerData.GetCredits();
					newCredits -= oldCredits;
					ui.SetCreditGain( newCredits );
					
					PlayParticleEffect(true);
					spinner.TriggerSlowMotion();
					playerPaddle.CameraShake(0.5f);
					
					if (gameLogic.enemyLives == 0){
						aud.Play( SoundType.ScoreVictory );
					}
					else{
						aud.Play( SoundType.Score );
					}
				}
				
				pastEnemy=true;
			}
			
			clownBallHasCurved = false;
		}
	}
	
	/// <summary>
	/// Speed is scaled by 0.01 and the ball speed modifier, capped at 0.5, multiplied by the power
	/// modifier for Power balls, then capped at 0.8. Speed 30 with modifier 1 gives 0.3; with power
	/// modifier 2 it gives 0.6.
	/// </summary>
	private void DoCameraShake( float multiplier, float ballSpeed ){
		ballSpeed = Mathf.Abs(ballSpeed) * 0.01f;
		float powerMod = 1.0f;
		if (type == BallType.Power){
			powerMod = SkillCalc.powerSpeedModifier( gameLogic.turn );
		}
		float camShakeAmount = Mathf.Min(0.8f, Mathf.Min(0.5f, ballSpeed * SkillCalc.ballspeedMod()) * powerMod);
		playerPaddle.CameraShake( camShakeAmount * multiplier );
	}
	
	/// <summary>
	/// Offset from the paddle center is added to x and y momentum at twice its size, so a hit 0.5
	/// right of center adds 1.0 to momentum.x. A paddle delta longer than 0.2 is rescaled to 0.2
	/// with its direction kept, so (0.3, 0.4) becomes (0.12, 0.16).
	/// </summary>
	private void ApplyMomentumChange( Vector2 paddlePosition, Vector2 paddleDelta, bool isEnemy, bool isLaunch ){
		//changes the ball's momentum based on the paddle's position/momentum
		momentum.x += (position.x-paddlePosition.x) * 2.0f;
		momentum.y += (position.y-paddlePosition.y) * 2.0f;
		
		float mod = 2.0f;
		
		//Cap the paddle delta at a specific value
		float maxMod = 0.2f;
		if (paddleDelta.magnitude > maxMod){
			paddleDelta.Normalize();
			paddleDelta.x *= maxMod;
			paddleDelta.y *= maxMod;
		}
		
		// The starting value is always overwritten: 1.2 only when the hitting side owns the turn,
		// its clown data has extraCurve and the ball is a clown ball, otherwise 0.7.
		float clownMod = 1.2f;
		if (
			(isEnemy && gameLogic.turn == Team.enemy && gameLogic.enemyClownBall.extraCurve && type == BallType.Clown) ||
			(!isEnemy && gameLogic.turn == Team.player && gameLogic.playerClownBall.extraCurve && type == BallType.Clown)
		){
			clownMod = 1.2f;
		}
		else{
			clownMod = 0.7f;
		}
			
		if (isEnemy){
			curve.x = paddleDelta.x * mod * clownMod * SkillCalc.paddleSpinMod(Team.enemy);
			curve.y = paddleDelta.y * mod * clownMod * SkillCalc.paddleSpinMod(Team.enemy);
		}
		else{ //Use player skill levels if the player is hitting the ball:
			curve.x = paddleDelta.x * mod * clownMod * SkillCalc.paddleSpinMod(Team.player);
			curve.y = paddleDelta.y * mod * clownMod * SkillCalc.paddleSpinMod(Team.player);
			
			float curveMag = curve.magnitude;
			// Counted only for player hits whose curve exceeds 0.05 while the paddle spin upgrade
			// level is above zero.
			if (curveMag > 0.05f && PlayerData.GetCurrentLevel(UpgradeType.PaddleSpin) > 0){
				gameLogic.creditsCurveHits++;
			}
		}
	}
	
	/// <summary>
	/// All three axes pass true for isZAxis, so Power and Nuclear modifiers scale x and y too.
	/// While InPlay, curve 0.001 with a 0.02 s frame and modifier 1 lowers momentum by 0.02 that
	/// frame.
	/// </summary>
	private void UpdateMomentum(){
		//UPDATES THE MOMENTUM OF THE BALL
		float deltaZ = GetBallAxisDelta(momentum.z, Time.deltaTime, true);
		position.x += GetBallAxisDelta(momentum.x, Time.deltaTime, true); //normal curve calcs
		position.y += GetBallAxisDelta(momentum.y, Time.deltaTime, true);
		position.z += deltaZ;
		
		if (gameState == PlayState.InPlay){
			momentum.x -= curve.x * Time.deltaTime * SkillCalc.ballspeedMod() * 1000.0f;
			momentum.y -= curve.y * Time.deltaTime * SkillCalc.ballspeedMod() * 1000.0f;
		}
	}
	
	/// <summary>
	/// Outside InPlay, PreGame and PreLaunch the color animation runs at slow-motion rate. The
	/// eased types move the offset 20 percent toward its target each frame and pick a new target
	/// when the interval runs out or the offset is within 0.02. EMP instead toggles its offset
	/// between 0 and 0.2 at random 0 to 0.3 s intervals.
	/// </summary>
	private void UpdateMaterialData(){ //presumes the ballChosen (material) has already been set
		
		float colorTimeMod = con.slowMotionSpeed;
		if (gameState == PlayState.InPlay || gameState == PlayState.PreGame || gameState == PlayState.PreLaunch){
			colorTimeMod = 1.0f;
		}
		colorElapsed += Time.deltaTime * colorTimeMod;
		colorInterval -= Time.deltaTime * colorTimeMod;
		
		//EMP:
		if (type == BallType.EMP){
			ballOriginal.renderer.material = ballMaterials[0];
			if (colorInterval < 0.0f){
				if (colorOffsetValue > 0.0f){
					colorOffsetValue = 0.0f;
				}
				else{
					colorOffsetValue = 0.2f;
				}
				colorInterval = Random.Range(0.0f, 0.3f);
			}
			Color target = new Color( 0.6f + colorOffsetValue, 1.0f, 1.0f );
			SetColor( target );
		}
		else if (type == BallType.Nuclear){
			ballOriginal.renderer.material = ballMaterials[1];
			float diff = Mathf.Abs( colorIdealValue - colorOffsetValue );
			if (colorInterval < 0.0f || diff < 0.02f){
				colorIdealValue = Random.Range(0.0f, 0.5f);
				colorInterval = Random.Range(0.0f, 1.0f);
			}
			colorOffsetValue = tools.Lerp( colorOffsetValue, colorIdealValue, 0.2f);
			
			Color target = new Color( 1.0f, colorOffsetValue + 0.25f, 0.0f );
			SetColor( target );
		}
		else if (type == BallType.Power){ //Power
			ballOriginal.renderer.material = ballMaterials[2];
			float diff = Mathf.Abs( colorIdealValue - colorOffsetValue );
			if (colorInterval < 0.0f || diff < 0.02f){
				colorIdealValue = Random.Range(0.0f, 0.5f);
				colorInterval = Random.Range(0.0f, 1.0f);
			}
			colorOffsetValue = tools.Lerp( colorOffsetValue, colorIdealValue, 0.2f);
			
			Color target = new Color( 1.0f, 0.0f, 0.355f + colorOffsetValue );
			SetColor( target );
		}	
		else if (type == BallType.Clown){
			ballOriginal.renderer.material = ballMaterials[3];
			// colorInterval acts as a flag here: -11 keeps this branch from running again, since
			// the interval only keeps decreasing until another type resets it to 0 to 1.
			if (colorInterval > -10.0f){
				colorInterval = -11.0f;
				RandomizeClownColor();
			}
			SetColor( colorRandomColor );
		}
		else if (type == BallType.Standard){
			float diff = Mathf.Abs( colorIdealValue - colorOffsetValue );
			if (colorInterval < 0.0f || diff < 0.02f){
				colorIdealValue = Random.Range(0.0f, 0.5f);
				colorInterval = Random.Range(0.0f, 1.0f);
			}
			colorOffsetValue = tools.Lerp( colorOffsetValue, colorIdealValue, 0.2f);
			
			Color target = swatch.blue;
			ballOriginal.renderer.material = ballMaterials[4];
			SetColor( target );
		}
		else if (type == BallType.Bio){
			ballOriginal.renderer.material = ballMaterials[8];
			float diff = Mathf.Abs( colorIdealValue - colorOffsetValue );
			if (colorInterval < 0.0f || diff < 0.02f){
				colorIdealValue = Random.Range(-0.75f, 0.75f);
				colorInterval = Random.Range(0.0f, 1.0f);
			}
			colorOffsetValue = tools.Lerp( colorOffsetValue, colorIdealValue, 0.2f);
			
			Color target = new Color( colorOffsetValue, 1.0f, 0.0f );
			SetColor( target );
		}
	}
	
	/// <summary>
	/// Clown data comes from the side whose turn it is, and opponent is the side the ball is moving
	/// toward. randTest is the per-frame chance to act: frequency 2, a 0.02 s frame, speed 10 and
	/// modifier 1 give 0.4.
	/// </summary>
	private void UpdateClownBall(){ //determines if the clown ball should move if applicable
		if (type == BallType.Clown && gameLogic.GetMoveType() != BallMoveType.still){
			ClownBallData clownData = gameLogic.enemyClownBall;
			//Determine which clown data we'll be using
			if (gameLogic.turn == Team.player){ //Use the player's clown data
				clownData = gameLogic.playerClownBall;
			}
			bool shouldRunClownBallLogic = true;
			
			Team opponent = gameLogic.GetMoveType() == BallMoveType.towardEnemy? Team.enemy : Team.player;
			
			if (gameLogic.turn == opponent && clownData.doesntTriggerForAlly){ //opponent is the paddle closer to the ball
				shouldRunClownBallLogic = false;
			}
			
			float randTest = clownData.frequency * Time.deltaTime * Mathf.Abs( momentum.z ) * SkillCalc.ballspeedMod();
			
			/*
			 * with last second curves, the clownball is much likelier to change late in its approach and less likely elsewhere.
			 */
			float zInverse = 0.0f; //used for last second curves.
			// zInverse is 0 at the paddle the ball left and 1 at the one it approaches; between
			// 0.65 and 0.85 the chance triples, elsewhere it halves.
			if (clownData.lastSecondCurves){
				//These statements orient zInverse so that 1.0 is closest to the paddle the ball is heading for.
				if (opponent == Team.enemy){
					zInverse = Mathf.InverseLerp(con.playerz, con.enemyz, position.z);
				}
				else{
					zInverse = Mathf.InverseLerp(con.enemyz, con.playerz, position.z);
				}
				if (zInverse > 0.65f && zInverse < 0.85f){
					randTest *= 3.0f;
				}
				else{ //less likely to change here.
					randTest *= 0.5f;
				}
			}
			
			// A randTest of 1 or more always passes this roll.
			if (Random.Range(0.0f, 1.0f) > randTest){
				shouldRunClownBallLogic = false;
			}
			
			if (clownBallHasCurved && !clownData.multipleCurvesPerApproach){
				shouldRunClownBallLogic = false;
			}
			
			if (shouldRunClownBallLogic){
				//do the clownBall thing
				float paddleDist = 0;
				float curvedPaddleDist = 0;
				// Rerolls a random curve until moving 0.1 along it takes the ball farther from the
				// current turn's paddle; without dodgesPaddle the first roll is always accepted.
				do {
					curve.x = Random.Range(-1.0f, 1.0f);
					curve.y = Random.Range(-1.0f, 1.0f);
					//Test if the curve makes sense for the clownball>
					//The curve should alter the ball towards the current paddle
					float paddleX = gameLogic.turn == Team.player? playerPaddle.paddlePosition.x : enemyPaddle.position.x;
					float paddleY = gameLogic.turn == Team.player? playerPaddle.paddlePosition.y : enemyPaddle.position.y;
					paddleDist = tools.Dist( position.x, position.y, paddleX, paddleY );
					curvedPaddleDist = tools.Dist( position.x + curve.x * 0.1f, position.y + curve.y * 0.1f, paddleX, paddleY );
					
					//If the given clown ball doesn't dodge the ball, we don't care what value curvedPaddleDist is
					if (!clownData.dodgesPaddle){
						curvedPaddleDist = paddleDist + 1.0f;
					}
				} while (curvedPaddleDist <= paddleDist);
				
				//after doing all this, make sure the magnitude is correct
				curve.Normalize();
				// The unit curve is scaled by clownData.curve and speed minus 0.6; curve 5 at
				// speed 10.6 gives magnitude 0.05.
				curve.x *= 0.01f * clownData.curve * (Mathf.Abs(momentum.z) - 0.6f) * 0.1f;
				curve.y *= 0.01f * clownData.curve * (Mathf.Abs(momentum.z) - 0.6f) * 0.1f;
				
				if (!clownData.colorChangeRandom){
					RandomizeClownColor();
				}
				
				clownBallHasCurved = true;
				enemyPaddle.ReportClownBallCurveOrColorChange();
			}
			
			// When the ball heads for the turn owner's paddle, momentum and curve in x and y each
			// move 1 percent toward zero every frame.
			if (clownData.straightensOutForAlly && gameLogic.turn == opponent){
				momentum.x = tools.Lerp(momentum.x, 0.0f, 0.01f);
				momentum.y = tools.Lerp(momentum.y, 0.0f, 0.01f);
				curve.x = tools.Lerp(curve.x, 0.0f, 0.01f);
				curve.y = tools.Lerp(curve.y, 0.0f, 0.01f);
			}
			
			//even if the clown ball doesn't curve, if it's set to random color changes, then change its color.
			if (clownData.colorChangeRandom && Random.Range(0.0f, 1.0f) < randTest){
				RandomizeClownColor();
			}
		}
	}
	
	/// <summary>
	/// currentColor is what the score particles use. The tint goes on this object's own renderer
	/// and all four shadows, not on the sphere whose material UpdateMaterialData sets.
	/// </summary>
	private void SetColor( Color col ){
		currentColor = col;
		renderer.material.SetColor("_Color", col);
		shadowTop.renderer.material.SetColor("_Color", col);
		shadowBottom.renderer.material.SetColor("_Color", col);
		shadowLeft.renderer.material.SetColor("_Color", col);
		shadowRight.renderer.material.SetColor("_Color", col);
	}
	
	/// <summary>
	/// The target offset is anchor minus position, so easing 20 percent per frame brings the drawn
	/// ball onto the anchor; once the pause ends it eases back to zero and the ball slides back to
	/// its logical spot.
	/// </summary>
	private void UpdateForNewBallScreen(){ //Determines if the ball should reflect to the new ball reposition vector3 or not. :(
		if (gameLogic.newBallPaused){
			newBallPositionOffset.x = tools.Lerp( newBallPositionOffset.x, newBallAnchor.transform.position.x - position.x, 0.2f );
			newBallPositionOffset.y = tools.Lerp( newBallPositionOffset.y, newBallAnchor.transform.position.y - position.y, 0.2f );
			newBallPositionOffset.z = tools.Lerp( newBallPositionOffset.z, newBallAnchor.transform.position.z - position.z, 0.2f );
		}
		else{
			newBallPositionOffset.x = tools.Lerp( newBallPositionOffset.x, 0.0f, 0.2f );
			newBallPositionOffset.y = tools.Lerp( newBallPositionOffset.y, 0.0f, 0.2f );
			newBallPositionOffset.z = tools.Lerp( newBallPositionOffset.z, 0.0f, 0.2f );
		}
	}
	
	/// <summary>
	/// Top and bottom shadows mirror y about +10 and -10, and left and right mirror x about walls
	/// offset by 8.4; the mirrored axis ignores the display offset. The pipeline sprites follow z
	/// only.
	/// </summary>
	private void ResetTransform(){
		//Move connected pieces:
		tset.PosX(transform, position.x + newBallPositionOffset.x);
		tset.PosY(transform, position.y + newBallPositionOffset.y);
		tset.PosZ(transform, position.z + newBallPositionOffset.z);
		
		tset.PosX(shadowTop, position.x + newBallPositionOffset.x);
		tset.PosZ(shadowTop, position.z + newBallPositionOffset.z);
		tset.PosY(shadowTop, +10.0f - position.y);
		
		tset.PosX(shadowBottom, position.x + newBallPositionOffset.x);
		tset.PosZ(shadowBottom, position.z + newBallPositionOffset.z);
		tset.PosY(shadowBottom, -10.0f - position.y);
		
		tset.PosY(shadowLeft, position.y + newBallPositionOffset.y);
		tset.PosZ(shadowLeft, position.z + newBallPositionOffset.z);
		tset.PosX(shadowLeft, 8.4f + con.wallx - position.x);
		
		tset.PosY(shadowRight, position.y + newBallPositionOffset.y);
		tset.PosZ(shadowRight, position.z + newBallPositionOffset.z);
		tset.PosX(shadowRight, -8.4f + (-con.wallx - position.x));
		
		tset.PosZ(ballPipelineSprite1, position.z + newBallPositionOffset.z);
		
		tset.PosZ(ballPipelineSprite2, position.z + newBallPositionOffset.z);
	}
	
	/// <summary>
	/// Placing the ball 0.01 inside the serving paddle's plane keeps UpdateEndCollision from firing
	/// before launch. PreLaunch leaves curve off and slows motion to con.slowMotionSpeed.
	/// </summary>
	public void Reset(){ //set's the ball position/veloc to the far end of the player's paddle, then sets it's state to pregame
		momentum = new Vector3(0, 0, 0);
		curve = new Vector2(0, 0);
		if (gameLogic.turn == Team.player){
			position = new Vector3(0, 0, con.playerz + 0.01f);
		}
		else{
			position = new Vector3(0, 0, con.enemyz - 0.01f);
		}
		pastEnemy = pastPlayer = false;
		spinner.Randomize(SpinType.PreLaunch);
		gameState = PlayState.PreLaunch;
		particles.Kill();
		SetRendererMaterial( 0 ); //resets to "ball" material
	}
	
	/// <summary>
	/// Saves before Reset changes any state, then rebuilds position and momentum for the serving
	/// side. With the ball at the center, ApplyMomentumChange pushes it away from the paddle's
	/// offset: a paddle at x 1 gives momentum.x -2.
	/// </summary>
	public void Launch(){ //launches the ball!
		SaveLoad.SaveGame( gameLogic, this, true );
		gameLogic.ballLockedDuringReload = false;
		Reset();
        momentum.x = 0;
        momentum.y = 0;
        momentum.z = gameLogic.difficulty.BallStartingSpeed();
		if (gameLogic.turn == Team.player){
            position = new Vector3(0, 0, con.playerz + 0.01f);
			momentum = new Vector3(0, 0, gameLogic.difficulty.BallStartingSpeed() );
			playerPaddle.Hit( new Vector2(position.x, position.y) );
			ApplyMomentumChange( playerPaddle.paddlePosition, playerPaddle.lastDelta, false, true );
			aud.Play(PlayerSound);
			tools.GCCollectInGame();
		}
		else{
            position = new Vector3(0, 0, con.enemyz - 0.01f);
			momentum = new Vector3(0, 0, -gameLogic.difficulty.BallStartingSpeed() );
			enemyPaddle.Hit( new Vector2(position.x, position.y) );
			ApplyMomentumChange( enemyPaddle.position, enemyPaddle.lastDelta/2, true, true );
			aud.Play(EnemySound);
		}
		SpinBallBasedOnCurve();
		gameState = PlayState.InPlay;
	}
	
	private void PlayParticleEffect( bool isEnemy){ //plays the score particles at the ball's position in its current color
		particles.TriggerScore( isEnemy, currentColor, new Vector2(position.x, position.y), type );
	}
	
	/// <summary>
	/// Power balls gain four times the difficulty's acceleration per paddle hit.
	/// </summary>
	private float GetReflectionSpeed(){ //how much speed the ball gains when it hits a paddle
		float speed = gameLogic.difficulty.BallAcceleration();
		if (type == BallType.Power){
			speed *= 4.0f;
		}
		return speed;
	}
	
	private void RandomizeClownColor(){
		Color targetColor = new Color( Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f) );
		
		// Random.Range with ints excludes the upper bound, so this gives 0, 1 or 2: the channel
		// that is maxed. The second roll picks the channel that is cleared.
		int maxColorBoost = Random.Range(0,3);
		if (maxColorBoost == 0){
			targetColor.r = 1.0f;
			maxColorBoost = Random.Range(0,2);
			if (maxColorBoost == 0){
				targetColor.g = 0.0f;
			}
			else{
				targetColor.b = 0.0f;
			}
		}
		else if (maxColorBoost == 1){
			targetColor.g = 1.0f;
			maxColorBoost = Random.Range(0,2);
			if (maxColorBoost == 0){
				targetColor.r = 0.0f;
			}
			else{
				targetColor.b = 0.0f;
			}
		}
		else if (maxColorBoost == 2){
			targetColor.b = 1.0f;
			maxColorBoost = Random.Range(0,2);
			if (maxColorBoost == 0){
				targetColor.r = 0.0f;
				targetColor.g = Mathf.Max( targetColor.g, 0.5f );
			}
			else{
				targetColor.g = 0.0f;
				targetColor.r = Mathf.Max( targetColor.r, 0.75f );
			}
		}
		colorRandomColor = targetColor;
		enemyPaddle.ReportClownBallCurveOrColorChange();
	}
	
	/// <summary>
	/// Predicts x and y from current momentum only, ignoring curve, and folds overshoot back across
	/// the walls. With wallx 5, a predicted 7 becomes 3 and 13 becomes -3; slow-motion and power
	/// scaling still apply through GetBallAxisDelta.
	/// </summary>
	public Vector2 GetBallXYInTime( float delayTime ){ //determines where the damn ball is at x seconds in the future
		Vector2 vals = new Vector2();
		
		//MOMENTUM:
		vals.x = position.x + GetBallAxisDelta(momentum.x, delayTime, true);
		while (vals.x > con.wallx || vals.x < -con.wallx){
			if (vals.x < -con.wallx){
				vals.x = -con.wallx + (-con.wallx - vals.x);
			}
			if (vals.x > con.wallx){
				vals.x = con.wallx - (vals.x - con.wallx);
			}
		}
		vals.y = position.y + GetBallAxisDelta(momentum.y, delayTime, true);
		while (vals.y > con.wally || vals.y < -con.wally){
			if (vals.y < -con.wally){
				vals.y = -con.wally + (-con.wally - vals.y);
			}
			if (vals.y > con.wally){
				vals.y = con.wally - (vals.y - con.wally);
			}
		}
		
		return vals;
	}
	
	/// <summary>
	/// Displacement is momentum times time times the ball speed modifier, the time modifier and the
	/// power modifier. Momentum 10 over a 0.02 s frame at modifier 1 moves 0.2, or 0.1 for Nuclear.
	/// Power uses the turn owner's speedMod and slowdownMod.
	/// </summary>
	private float GetBallAxisDelta( float momentumIn, float time, bool isZAxis ){
		float timeMod = con.slowMotionSpeed;
		
		float powerModifier = 1.0f;
		
		if (gameState == PlayState.InPlay){
			timeMod = 1.0f;
		}
		if (type == BallType.Power && isZAxis){
			if (gameLogic.turn == Team.player){
				powerModifier = gameLogic.playerPowerBall.speedMod * gameLogic.playerPowerBall.slowdownMod( momentum.z, position.z );
			}
			else{
				powerModifier = gameLogic.enemyPowerBall.speedMod * gameLogic.enemyPowerBall.slowdownMod( momentum.z, position.z );
			}
		}
		else if (type == BallType.Nuclear && isZAxis){
			powerModifier = 0.5f;
		}
		
		return momentumIn * time * SkillCalc.ballspeedMod() * timeMod * powerModifier;
	}
	
	//used for the launched sequence.
	public void SetBallType(BallType ballType){
		type = ballType;
		// Only sounds change here; the color and material follow type through UpdateMaterialData
		// each frame. Standard and unlisted types take the default sounds.
		switch(type){
			case BallType.Bio: {
				WallSound = SoundType.BallHitWall;
				PlayerSound = SoundType.BioHitPlayer;
				EnemySound = SoundType.BioHitEnemy;
				break;
			}
			case BallType.Clown: {
				WallSound = SoundType.ClownHitWall;
				PlayerSound = SoundType.ClownHitPlayer;
				EnemySound = SoundType.ClownHitEnemy;
				break;
			}
			case BallType.Power: {
				WallSound = SoundType.PowerHitWall;
				PlayerSound = SoundType.PowerHitPlayer;
				EnemySound = SoundType.PowerHitEnemy;
				break;
			}
			case BallType.Nuclear:{
				WallSound = SoundType.NuclearHitWall;
				PlayerSound = SoundType.NuclearHitPlayer;
				EnemySound = SoundType.NuclearHitEnemy;
				break;
			}
			case BallType.EMP: {
				WallSound = SoundType.BallHitWall;
				PlayerSound = SoundType.EMPHitPlayer;
				EnemySound = SoundType.EMPHitEnemy;
				break;
			}
			default: {
				WallSound = SoundType.BallHitWall;
				PlayerSound = SoundType.BallHitPlayer;
				EnemySound = SoundType.BallHitEnemy;
				break;
			}
		}
	}
	
	/// <summary>
	/// Goes on this object's own renderer, unlike ballMaterials, which go on the sphere; Reset
	/// selects index 0.
	/// </summary>
	public Material[] ballRenderMaterials;
	
	public void SetRendererMaterial(int mat){
		renderer.material = ballRenderMaterials[mat];
	}
	
	/// <summary>
	/// Spin is skipped for curves of 0.01 or less. Curve y drives spin about x and negated curve x
	/// drives spin about y, both scaled by 10000 and the ball speed modifier.
	/// </summary>
	private void SpinBallBasedOnCurve(){
		if (curve.magnitude > 0.01f){
			spinner.SetSpin( new Vector3(curve.y * 10000.0f * SkillCalc.ballspeedMod(), curve.x * -10000.0f * SkillCalc.ballspeedMod(), 0.0f));
		}
	}
	
	/// <summary>
	/// Set once the ball passes an end without a hit; they block a second score and any late hit
	/// until Reset.
	/// </summary>
	public bool pastPlayer;
	public bool pastEnemy;
}
