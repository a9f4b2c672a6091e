/*
 * Drives the player's paddle each frame while the game is running and unpaused: it turns a touch
 * position on a 0 to 1 scale into a paddle position, moves the camera with it, and keeps mirrored
 * "Reflect" sprites in step. Enemy ball effects are held as factors that fall from 1.0 on damage
 * and recover over time: bioFactor changes how the paddle follows, empFactor drives random
 * position warps and flickering, and stunTimer freezes movement. Hit, a public entry point, lights
 * one of five sprite segments, and UpdateLitAlpha fades them again. Start must run before Update,
 * since every per-frame step uses the objects it finds by name.
 */
using UnityEngine;

public class PaddleController : MonoBehaviour {
	
	/// <summary>
	/// Change in position over the last moved frame; it keeps its old value on frames where the
	/// paddle is frozen or the ball has passed the player.
	/// </summary>
	public Vector2 lastDelta;
	
	/// <summary>
	/// Paddle position scaled by 0.71; UpdateGameObjects also uses it as the camera's x and y.
	/// </summary>
	public Vector2 position;
	public Vector2 paddlePosition; //The computed position of the paddle
	/// <summary>
	/// radius is recomputed from this times paddleSizeMod every frame in UpdateGameObjects, so
	/// direct writes to radius last only until then.
	/// </summary>
	public float originalRadius = 2.0f;
	public float radius = 2.0f;
	public bool movementLockedUntilNoTouches;
	public Color primaryColor = new Color( 0.0f, 0.83f, 1.000f, 1.0f  );
		
	/// <summary>
	/// Read as 0 to 1 per axis; the default (0.5, 0.5) maps to the paddle centre (0, 0).
	/// </summary>
	public Vector2 touchPosition = new Vector2( 0.5f, 0.5f ); //current location of touch/mouse
	public Vector2 calibratePosition = new Vector2( 0.0f, 0.0f ); //anchor position, used as a calibration
	
	private bool isVisible = true;
	
	private bool isDying; //true if dying
	/// <summary>
	/// Normally 1; Die starts it at 2 and UpdateDying moves it toward 0 each frame.
	/// </summary>
	private float dyingAlpha = 1.0f; //Used for lerping down value
	
	public float bioFactor = 1.0f; //This value is decreased by biomass ball, causes maximum distance to decrease.
	public float empFactor = 1.0f; //This value is decreased by emp ball, causes paddle to flicker on/off
	public float empMotionFactor = 1.0f; //This value is derived from the emp factor, it computes effect of emp ball on motion.
	public float empPositionFactor = 1.0f; //This value is derived from the emp factor, it computes effect of emp ball on nav distance
	/// <summary>
	/// Added to the ideal position every frame and kept until the next random reroll or Reset.
	/// </summary>
	private Vector2 empOffset = new Vector2( 0.0f, 0.0f ); //Current amt of offset from emp ball
	/// <summary>
	/// While true, CalculateMotion skips movement and the main paddle is drawn at 20% alpha.
	/// </summary>
	private bool flickeredOut;
	/// <summary>
	/// A reroll of flickeredOut happens only once this drops below zero.
	/// </summary>
	private float empFlickerTimer;
	
	/// <summary>
	/// Set to a positive stun time by Hit; counted down in UpdateMiscFactors.
	/// </summary>
	private float stunTimer = -1.0f; //If >0, you cannot move your paddle
	
	private Vector2 cameraShakeIdealOffset = new Vector2( 0.0f, 0.0f ); //Current camera (and paddle offset)
	/// <summary>
	/// Eases halfway toward cameraShakeIdealOffset each frame, and the ideal is picked again every
	/// 0.03 seconds.
	/// </summary>
	private Vector2 cameraShakeOffset = new Vector2( 0.0f, 0.0f ); //Current camera (and paddle offset)
	private float cameraShakeTimer = 0.03f; //How often to change velocity
	private float cameraShakeMagnitude;
	
	private PaddleRotateState rotateState;
	private int rotateCounter;
	private float paddleRotateAngle;

	private Interface ui;
	
	/// <summary>
	/// Only the frame a stun expires sets this; no code in this class sets it back to false.
	/// </summary>
	public bool touchResetThisFrame;
	
	private GameObject paddleSprites;
	private GameObject paddleCenter;
	private GameObject paddleBottomLeft;
	private GameObject paddleBottomRight;
	private GameObject paddleTopLeft;
	private GameObject paddleTopRight;
	private GameObject paddleAll;
	private GameObject rays;
	
	private GameObject paddleSpritesLit;
	private GameObject paddleCenterLit;
	private GameObject paddleBottomLeftLit;
	private GameObject paddleBottomRightLit;
	private GameObject paddleTopLeftLit;
	private GameObject paddleTopRightLit;
	
	private GameObject paddleSpritesReflect;
	private GameObject paddleCenterReflect;
	private GameObject paddleBottomLeftReflect;
	private GameObject paddleBottomRightReflect;
	private GameObject paddleTopLeftReflect;
	private GameObject paddleTopRightReflect;
	private GameObject paddleAllReflect;
	private GameObject raysReflect;
	
	private GameObject paddleSpritesLitReflect;
	private GameObject paddleCenterLitReflect;
	private GameObject paddleBottomLeftLitReflect;
	private GameObject paddleBottomRightLitReflect;
	private GameObject paddleTopLeftLitReflect;
	private GameObject paddleTopRightLitReflect;
	
	/// <summary>
	/// Brightness of each lit segment; Hit sets one to con.paddleMaxAlpha and UpdateLitAlpha fades
	/// it.
	/// </summary>
	private float alphaCenter;
	private float alphaBottomLeft;
	private float alphaBottomRight;
	private float alphaTopLeft;
	private float alphaTopRight;
	
	private BallController ball;
	private LogicController gameLogic;
	
	private Camera mainCam;
	
	private ParticleSystem bioMass;
	private ParticleSystem bioMassSparks;
	private ParticleController particles;
	
	private EMPShockController empShock;
	
	private BioSplortchController splortcher;
	
	// Use this for initialization
	void Start () {
		// Every lookup needs an object with exactly this name; the chained GetComponent calls
		// below throw when their object is not found.
		paddleSprites			= GameObject.Find( "PaddleSprites" );
		paddleCenter			= GameObject.Find( "PaddleCenter" );
		paddleBottomLeft		= GameObject.Find( "PaddleBottomLeft" );
		paddleBottomRight		= GameObject.Find( "PaddleBottomRight" );
		paddleTopLeft			= GameObject.Find( "PaddleTopLeft" );
		paddleTopRight			= GameObject.Find( "PaddleTopRight" );
		paddleAll				= GameObject.Find( "PaddleAll" );
		rays					= GameObject.Find( "Rays" );
		
		paddleSpritesLit		= GameObject.Find( "PaddleSpritesLit" );
		paddleCenterLit			= GameObject.Find( "PaddleCenterLit" );
		paddleBottomLeftLit		= GameObject.Find( "PaddleBottomLeftLit" );
		paddleBottomRightLit	= GameObject.Find( "PaddleBottomRightLit" );
		paddleTopLeftLit		= GameObject.Find( "PaddleTopLeftLit" );
		paddleTopRightLit		= GameObject.Find( "PaddleTopRightLit" );
		
		paddleSpritesReflect		= GameObject.Find( "PaddleSpritesReflect" );
		paddleCenterReflect			= GameObject.Find( "PaddleCenterReflect" );
		paddleBottomLeftReflect		= GameObject.Find( "PaddleBottomLeftReflect" );
		paddleBottomRightReflect	= GameObject.Find( "PaddleBottomRightReflect" );
		paddleTopLeftReflect		= GameObject.Find( "PaddleTopLeftReflect" );
		paddleTopRightReflect		= GameObject.Find( "PaddleTopRightReflect" );
		paddleAllReflect			= GameObject.Find( "PaddleAllReflect" );
		raysReflect					= GameObject.Find( "RaysReflect" );
		
		paddleSpritesLitReflect 	= GameObject.Find( "PaddleSpritesLitReflect" );
		paddleCenterLitReflect		= GameObject.Find( "PaddleCenterLitReflect" );
		paddleBottomLeftLitReflect	= GameObject.Find( "PaddleBottomLeftLitReflect" );
		paddleBottomRightLitReflect	= GameObject.Find( "PaddleBottomRightLitReflect" );
		paddleTopLeftLitReflect		= GameObject.Find( "PaddleTopLeftLitReflect" );
		paddleTopRightLitReflect	= GameObject.Find( "PaddleTopRightLitReflect" );
		
		ball					= GameObject.Find( "Ball" ).GetComponent<BallController>();
		gameLogic 				= GameObject.Find( "GameLogic" ).GetComponent<LogicController>();
		mainCam 				= GameObject.Find( "Main Camera" ).GetComponent<Camera>();		
		
		bioMass 				= GameObject.Find( "BiomassPlayer" ).GetComponent<ParticleSystem>();	
		bioMassSparks 				= GameObject.Find( "BiomassPlayer Sparks" ).GetComponent<ParticleSystem>();	
		// Biomass particles stay off until UpdateMiscFactors sees bio damage.
		bioMass.enableEmission = false;
		bioMassSparks.enableEmission = false;
		
		particles 				= GameObject.Find( "VictoryParticles" ).GetComponent<ParticleController>();	
		
		empShock	= GameObject.Find( "EMPShockPlayerPaddle" ).GetComponent<EMPShockController>();
		
		splortcher = GameObject.Find( "BioSplortches" ).GetComponent<BioSplortchController>();
		
		ui = GameObject.Find( "Interface" ).GetComponent<Interface>();
	}
	
	// Update is called once per frame
	void Update () {
		// Order matters: the camera in UpdateGameObjects uses this frame's position from
		// CalculateMotion, UpdateLitAlpha fades the segment alphas that UpdateDying has just set,
		// and camera shake from UpdateCameraShake reaches the camera only on the next frame.
		if( gameLogic.gameState == GameState.Running && !gameLogic.paused ) {	
			CalculateMotion();
			
			UpdateDying();
			
			UpdateGameObjects();
			
			UpdateLitAlpha();
			
			UpdateMiscFactors();
			
			UpdateCameraShake();
			
			UpdatePaddleRotate();
		}
	}
		
	private void CalculateMotion() {
		// Two modes: before the ball passes the player the paddle eases toward the touch point
		// with EMP and bio effects, and afterwards only position is moved, within fixed bounds.
		if( !ball.pastPlayer ) {
			// Frozen frames leave position, paddlePosition and lastDelta untouched.
			if( flickeredOut || stunTimer > 0 ) { return; }
			
			Vector2 lastPosition = new Vector2( position.x, position.y );
			
			Vector2 idealPosition;
			idealPosition = new Vector2();
			
			// Maps 0 to 1 onto -8 to 8 and -5 to 5; a touch at (0.75, 0.5) gives (4, 0) before the
			// offset.
			idealPosition.x = touchPosition.x*16.0f-8.0f + empOffset.x;
			idealPosition.y = touchPosition.y*10.0f-5.0f + empOffset.y;
			
			//Play with the current empOffset
			if( empPositionFactor < 1.0f ) {
				bool xTest, yTest;
				
				// Per-frame chance of a reroll; with deltaTime 0.016, ballspeedMod 1 and
				// empPositionFactor 0.5 it is 0.016*1*0.5*10 = 0.08.
				xTest = (Random.Range( 0.0f, 1.0f ) < Time.deltaTime*SkillCalc.ballspeedMod()*(1.0f-empPositionFactor)*10.0f);
				yTest = (Random.Range( 0.0f, 1.0f ) < Time.deltaTime*SkillCalc.ballspeedMod()*(1.0f-empPositionFactor)*10.0f);
				
				// With increasedErrorFrequency either axis roll can trigger the warp, nearly
				// doubling how often it happens.
				if( (gameLogic.enemyEMPBall.increasedErrorFrequency)?(xTest || yTest):xTest ) {
					// Rerolls happen only while the ball's z is more than 4 past con.playerz.
					if( ball.position.z > con.playerz+4.0f ) {
						empOffset.x = Random.Range( -1.0f, 1.0f );
						empOffset.y = Random.Range( -1.0f, 1.0f );
						// Normalizing and then scaling gives a random direction with a length from
						// 0 up to empMaxWarpDistance.
						empOffset.Normalize();
						
						// Runs from 5 toward 2 as empPositionFactor rises toward 1, so stronger
						// EMP damage allows longer warps.
						float empMaxWarpDistance = tools.Lerp( 5.0f, 2.0f, empPositionFactor );
						
						float offsetScale = Random.Range( 0.0f, empMaxWarpDistance );
						
						
						empOffset.x *= offsetScale;
						empOffset.y *= offsetScale;
					}
				}
			}
			
			// The paddle eases toward the ideal point instead of jumping; the rate comes from the
			// adjusted bio factor and ball speed.
			paddlePosition = tools.LerpWithFactor( paddlePosition, idealPosition, tools.bioLerpConversion( AdjustedBioFactor() ), SkillCalc.ballspeedMod() );
			//Keep it bounded
			
			
			float edge = 8.0f - radius*0.438f;
			// Bounds shrink as the paddle grows; radius 2 gives edge 8-0.876 = 7.124 and topedge
			// 5-0.876 = 4.124.
			float topedge = 5.0f - radius*0.438f;
			
			if( paddlePosition.x > edge ) { paddlePosition.x = edge; }
			if( paddlePosition.x < -edge ) { paddlePosition.x = -edge; }
			
			if( paddlePosition.y > topedge ) { paddlePosition.y = topedge; }
			if( paddlePosition.y < -topedge ) { paddlePosition.y = -topedge; }
			
			// Camera-facing position is 0.71 of the paddle position, so the camera travels less
			// than the paddle.
			position.x = paddlePosition.x*0.71f;
			position.y = paddlePosition.y*0.71f;
			
			lastDelta.x = position.x - lastPosition.x;
			lastDelta.y = position.y - lastPosition.y;
		}
		else
		{
			// paddlePosition and lastDelta are not updated here, so the paddle sprites hold still
			// while the camera keeps following the touch.
			Vector2 screenPosition;
			//Just update globals
			screenPosition = new Vector2();
			screenPosition.x = touchPosition.x*16.0f-8.0f;
			screenPosition.y = touchPosition.y*10.0f-5.0f;
			
			if( screenPosition.x > 7.0f ) { screenPosition.x = 7.0f; }
			if( screenPosition.x < -7.0f ) { screenPosition.x = -7.0f; }
			if( screenPosition.y > 4.0f ) { screenPosition.y = 4.0f; }
			if( screenPosition.y < -4.0f ) { screenPosition.y = -4.0f; }
			
			position.x = screenPosition.x*0.71f;
			position.y = screenPosition.y*0.71f;
		}
	}
	
	private void UpdateGameObjects() {
		// Shake offset is added only to the camera, not to the paddle sprites.
		Vector2 idealCamera = new Vector2( position.x + cameraShakeOffset.x, position.y + cameraShakeOffset.y );
		tset.PosXY( mainCam.transform, idealCamera.x, idealCamera.y );
		float x = paddlePosition.x;
		// Hiding works by moving the sprites 1000 units along x, not by disabling renderers.
		if( !isVisible ) { x += 1000.0f; }
		tset.PosXY( paddleSprites, x, paddlePosition.y );
		tset.PosXY( paddleSpritesLit, x, paddlePosition.y );
		
		tset.PosXY( bioMass.transform, x, paddlePosition.y );
		
		//Scale
		radius = originalRadius*SkillCalc.paddleSizeMod( Team.player );
		// paddleSizeMod is applied fresh each frame, so size changes take effect on the next
		// frame.
		tset.ScaleAll( paddleSprites, radius );
		tset.ScaleAll( paddleSpritesLit, radius );
		
		tset.ScaleAll( paddleSpritesReflect, radius );
		tset.ScaleAll( paddleSpritesLitReflect, radius );
		
		//Negative sign is important
		tset.ScaleX( paddleSpritesReflect, -radius );
		tset.ScaleX( paddleSpritesLitReflect, -radius );
		
		float edge = 8.0f;
		
		// Mirrors x across the wall at +8 or -8: x = 3 gives 13 and x = -3 gives -13; x = 0 takes
		// the second branch and gives -16.
		float reflectX = x > 0.0f ? edge-(x)+edge : -edge-(x)-edge;
		
		tset.PosXY( paddleSpritesReflect, reflectX, paddlePosition.y );
		tset.PosXY( paddleSpritesLitReflect, reflectX, paddlePosition.y );
	}
	
	private void UpdateLitAlpha() {
		// Each segment alpha moves 3% of the way to 0 per frame, so the fade speed follows the
		// frame rate.
		float lowerLitSpeed = 0.03f;
		
		alphaCenter = tools.Lerp( alphaCenter, 0.0f, lowerLitSpeed );
		alphaBottomLeft = tools.Lerp( alphaBottomLeft, 0.0f, lowerLitSpeed );
		alphaBottomRight = tools.Lerp( alphaBottomRight, 0.0f, lowerLitSpeed );
		alphaTopLeft = tools.Lerp( alphaTopLeft, 0.0f, lowerLitSpeed );
		alphaTopRight = tools.Lerp( alphaTopRight, 0.0f, lowerLitSpeed );
		
		Color c;
		// Segment tint moves from paddleGreen toward paddleBlue as the adjusted bio factor nears
		// 1.
		c = Color.Lerp( swatch.paddleGreen, swatch.paddleBlue, AdjustedBioFactor() );
		
		c.a = alphaCenter;
		paddleCenterLit.renderer.material.SetColor( "_Color", c );
		// Renderers below 0.05 alpha are switched off; the reflect segments below only get colour
		// changes and are never toggled.
		paddleCenterLit.renderer.enabled = (alphaCenter>0.05f);
		c.a = alphaBottomLeft;
		paddleBottomLeftLit.renderer.material.SetColor( "_Color", c );
		paddleBottomLeftLit.renderer.enabled = (alphaBottomLeft>0.05f);
		c.a = alphaBottomRight;
		paddleBottomRightLit.renderer.material.SetColor( "_Color", c );
		paddleBottomRightLit.renderer.enabled = (alphaBottomRight>0.05f);
		c.a = alphaTopLeft;
		paddleTopLeftLit.renderer.material.SetColor( "_Color", c );
		paddleTopLeftLit.renderer.enabled = (alphaTopLeft>0.05f);
		c.a = alphaTopRight;
		paddleTopRightLit.renderer.material.SetColor( "_Color", c );
		paddleTopRightLit.renderer.enabled = (alphaTopRight>0.05f);
		
		//Reflect version
		const float reflection = 0.3f;
		
		c.a = alphaCenter*reflection;	
		paddleCenterLitReflect.renderer.material.SetColor( "_Color", c );
		c.a = alphaBottomLeft*reflection;
		paddleBottomLeftLitReflect.renderer.material.SetColor( "_Color", c );
		c.a = alphaBottomRight*reflection;
		paddleBottomRightLitReflect.renderer.material.SetColor( "_Color", c );
		c.a = alphaTopLeft*reflection;
		paddleTopLeftLitReflect.renderer.material.SetColor( "_Color", c );
		c.a = alphaTopRight*reflection;
		paddleTopRightLitReflect.renderer.material.SetColor( "_Color", c );
		
		//Update alpha;
		c.a = 1.0f*dyingAlpha;
		
		if( flickeredOut ) { c.a *= 0.2f; }
		
		// sharedMaterial changes every renderer that uses this material, not just paddleAll.
		paddleAll.renderer.sharedMaterial.SetColor( "_Color", c );
		
		// Main paddle alpha can exceed 1 while dying, since dyingAlpha starts at 2.
		c.a *= reflection;
		
		paddleAllReflect.renderer.sharedMaterial.SetColor( "_Color", c );
		
	}
	
	private void UpdateMiscFactors() {
		float oldTimer = stunTimer;
		// Stun drains faster at higher ball speed and slower when slowdownMod returns more than 1.
		stunTimer -= Time.deltaTime*SkillCalc.ballspeedMod()/gameLogic.enemyPowerBall.slowdownMod( ball.momentum.z, ball.position.z );
		
		// A stun ends early once the ball is within 5 of con.playerz with negative z momentum.
		if( ball.position.z < con.playerz+5.0f && ball.momentum.z < 0.0f ) {
			stunTimer = -1.0f;
		}
		
		if( stunTimer < 0.0f ) {
			rays.renderer.enabled = false;
			// oldTimer is at least zero only on the frame the timer crosses below zero, so the
			// reset flag is raised once per stun.
			if( oldTimer >= 0.0f ) {
				touchResetThisFrame = true;	
			}
		}
		
		if( bioFactor < 1.0f && ball.gameState == PlayState.InPlay ) {
			// Recovery is divided by paddleResistanceMod, so a larger mod slows recovery.
			bioFactor += gameLogic.enemyBioBall.recoveryRate*Time.deltaTime*SkillCalc.ballspeedMod()/SkillCalc.paddleResistanceMod( Team.player );	
						
			if( bioFactor > 1.0f ) { bioFactor = 1.0f; }	
		}
		
		if( ball.gameState == PlayState.InPlay ) {
			// Corrosion from splortches under the paddle this frame; it drives both the infection
			// sound volume and the bio loss.
			float biomassFactor = splortcher.GetSplortchEffect( Team.player, paddlePosition.x, paddlePosition.y, radius, gameLogic.enemyBioBall.corrosionPerSecond )*Time.deltaTime*SkillCalc.ballspeedMod();
			aud.SetBioInfectionVolume( biomassFactor*300.0f );
			
			bioFactor -= biomassFactor;
			
			// bioFactor never goes below the enemy bio ball's maxCorrosion.
			bioFactor = Mathf.Max( bioFactor, gameLogic.enemyBioBall.maxCorrosion );
		}
		else {
			aud.StopBioInfection();
		}
		
		bioMass.startColor = swatch.alphaSet( Random.Range( 0.0f, 1.0f ) > 0.5f ? swatch.orange:swatch.green, (1.0f-AdjustedBioFactor())*dyingAlpha );
		// Biomass particles run only while the adjusted bio factor is under 0.95.
		bioMass.enableEmission = AdjustedBioFactor() < 0.95f;
		
		bioMassSparks.startColor = new Color( 0.477f, 0.359f, 0.0f, (1.0f-AdjustedBioFactor())*dyingAlpha );
		bioMassSparks.enableEmission = AdjustedBioFactor() < 0.95f;
		
		// Mathf.Lerp clamps its third argument, so at adjusted EMP 1 both factors are 1 and at 0
		// they equal the EMP ball's maxControlsDuration and maxNavDistance.
		empMotionFactor = Mathf.Lerp( gameLogic.enemyEMPBall.maxControlsDuration, 1.0f, AdjustedEMPFactor() );
		empPositionFactor = Mathf.Lerp( gameLogic.enemyEMPBall.maxNavDistance, 1.0f, AdjustedEMPFactor() );
		
		if( empFlickerTimer < 0.0f && !gameLogic.enemyEMPBall.increasedErrorFrequency ) {
			// Chance of staying visible, from 0.5 to 1; at empMotionFactor 1 it is 1 and the
			// paddle never flickers, since Random.Range never exceeds its maximum.
			float visibleChance = Mathf.Lerp( 0.5f, 1.0f, empMotionFactor );
			
			empFlickerTimer += 0.03f; //Roughly the interval at which to redefine
			
			flickeredOut = Random.Range( 0.0f, 1.0f ) > visibleChance;
			
			// A second failed roll keeps the paddle out for an extra 0.2 to 0.6 seconds.
			if( flickeredOut && Random.Range( 0.0f, 1.0f ) > visibleChance ) {
				empFlickerTimer += Random.Range( 0.1f, 0.3f ) + Random.Range( 0.1f, 0.3f );
			}
		}
		
		// With increasedErrorFrequency only this second check rolls. Otherwise it also fires in the
		// same frame when the block above has just run and its 0.03 step was not enough to lift
		// the timer to zero or above, and it rerolls flickeredOut. The countdown only happens in
		// the else branch here.
		if( empFlickerTimer < 0.0f ) {
			
			float visibleChance = Mathf.Lerp( 0.5f, 1.0f, empMotionFactor );
			empFlickerTimer += 0.03f; //Roughly the interval at which to redefine
			
			if( gameLogic.enemyEMPBall.increasedErrorFrequency ) { 
				// Either of two rolls can hide the paddle, so at visibleChance 0.75 the flicker
				// chance rises from 0.25 to 1-0.75*0.75 = 0.4375.
				flickeredOut = Random.Range( 0.0f, 1.0f ) > visibleChance || 
					Random.Range( 0.0f, 1.0f ) > visibleChance;
			}
			else {
				flickeredOut = Random.Range( 0.0f, 1.0f ) > visibleChance;
			}
			
			if( flickeredOut && Random.Range( 0.0f, 1.0f ) > visibleChance ) {
				empFlickerTimer += Random.Range( 0.1f, 0.3f ) + Random.Range( 0.1f, 0.3f );
			}
		}
		else {
			empFlickerTimer -= Time.deltaTime;
		}
		
		//Sparks
		if( empMotionFactor*empPositionFactor < 1.0f ) {
			// Lower factors make sparks more likely: at 0.6 the second roll passes 40% of the
			// time.
			float reduceChanceFactor = empMotionFactor*empPositionFactor;
			
			// Sparks can only appear on flickered-out frames, at most 7% of them.
			if( flickeredOut && Random.Range( 0.0f, 1.0f ) < 0.07f && Random.Range( 0.0f, 1.0f ) > reduceChanceFactor ) {
				float direction = Random.Range( 0.0f, 6.283f );
				particles.TriggerEMPSparks( new Vector3( paddlePosition.x, paddlePosition.y, 2.5f ) );
			}
			
			//EMP Shocks!
			if( flickeredOut && Random.Range( 0.0f, 1.0f ) < 0.01f && Random.Range( 0.0f, 1.0f ) > reduceChanceFactor ) {
				float direction = Random.Range( 0.0f, 6.283f );
				empShock.TriggerSingle( paddlePosition.x, paddlePosition.y, 2.499f );
			}
		}
		
		if( empFactor < 1.0f && ball.gameState == PlayState.InPlay ) {
			empFactor += gameLogic.enemyEMPBall.recoveryRate*Time.deltaTime*SkillCalc.ballspeedMod()/SkillCalc.paddleResistanceMod( Team.player );	
						
			if( empFactor > 1.0f ) { empFactor = 1.0f; }	
		}

		// Stun rays spin to a random angle every frame.
		float angle = Random.Range( 0.0f, 360.0f );
		tset.RotZ( rays, angle );
	}
	
	//Called whenever the paddle hits something... we'll separate this out if need be.
	public void Hit( Vector2 location ) {
		// Distance from the hit point to the paddle centre picks which segment lights.
		float dist = tools.Dist( location.x, location.y, paddlePosition.x, paddlePosition.y );
		
		gameLogic.creditsTotalHits++;
		
		// Central zone is 0.125 of radius; with radius 2 any hit within 0.25 lights the centre.
		if( dist < 0.125f*radius ) {
			alphaCenter = con.paddleMaxAlpha;
			//Accurate;
			
			int credits = PlayerData.GetCredits();
			gameLogic.creditsAccurateHits++;
			
		}
		else {
			//Mostly to the left?
			int credits = PlayerData.GetCredits();	
			
			// Quadrant is chosen by sign relative to the centre; a hit exactly level in x counts
			// as right and exactly level in y counts as top.
			if( location.x < paddlePosition.x ) {
				if( location.y < paddlePosition.y ) {
					//Bottom left
					alphaBottomLeft = con.paddleMaxAlpha;
				}
				else {
					//Top Left
					alphaTopLeft = con.paddleMaxAlpha;
				}
			}
			else {
				if( location.y < paddlePosition.y ) {
					//Bottom right
					alphaBottomRight = con.paddleMaxAlpha;
				}
				else {
					//Top right	
					alphaTopRight = con.paddleMaxAlpha;
				}
			}
		}
		
		// EMP and stun penalties apply only when the enemy's ball of that type hits the paddle.
		if( ball.type == BallType.EMP && gameLogic.turn == Team.enemy ) {
			EMPDamage( gameLogic.enemyEMPBall.damagePerHit );
		}
		
		
		//Player stun
		if( ball.type == BallType.Power && gameLogic.turn == Team.enemy &&
			Random.Range( 0.0f, 1.0f ) < gameLogic.enemyPowerBall.chanceOfStun*SkillCalc.paddleResistanceMod( Team.player )
		) {
			stunTimer = gameLogic.enemyPowerBall.stunTime;
			rays.renderer.enabled = true;	
		}
	}
	
	public void SetVisible( bool visible ) {
		// Read each frame in UpdateGameObjects.
		isVisible = visible;	
	}
	
	public void Die() {
		
		isDying = true;	
		// Starting at 2 keeps the fading paddle fully bright for the first frames.
		dyingAlpha = 2.0f;
	}
	
	public void UnDie() {
		// dyingAlpha goes back to 1 on the next UpdateDying.
		isDying = false;
	}
	
	private void UpdateDying() {
		if( isDying ) {
			
			dyingAlpha = tools.Lerp( dyingAlpha, 0.0f, 0.1f ); 
			// While dying, every segment is lit to dyingAlpha each frame, overriding hit lighting.
			alphaCenter = dyingAlpha;
			alphaBottomLeft = dyingAlpha;
			alphaBottomRight = dyingAlpha;
			alphaTopLeft = dyingAlpha;
			alphaTopRight = dyingAlpha;
		}
		else {
			dyingAlpha = 1.0f;	
		}
	}
	
	//Return true if the ball lies within the paddle's reach in x/y
	//Does not distinguish between the boundaries of the player's padle and the opponents
	public bool isOnBall() {
		float distance = tools.Dist( ball.position.x, ball.position.y, paddlePosition.x, paddlePosition.y );
		
		// Reach is half the radius plus 0.35; radius 2 gives 1.35.
		return distance < radius*0.5f+0.35f;
	}
	
	public void EMPDamage( float damage ) {
		empFactor -= damage;
		
		// empFactor never drops below 0.
		empFactor = Mathf.Max( 0.0f, empFactor );
	}
	
	public void Reset() {
		bioFactor = 1.0f; //This value is decreased by biomass ball, causes maximum distance to decrease.
		empFactor = 1.0f; //This value is decreased by emp ball, causes paddle to flicker on/off
		
		// Stun, flicker state and camera shake are not cleared here.
		empOffset = new Vector2( 0.0f, 0.0f );
	}
	
	public void CameraShake( float magnitude ) {
		// A new shake replaces the current magnitude rather than adding to it; negative values
		// become 0.
		cameraShakeMagnitude = Mathf.Max( 0.0f, magnitude );
	}
	
	private void UpdateCameraShake() {
		// Magnitude moves 6% toward 0 per frame, so shakes die out on their own.
		cameraShakeMagnitude = tools.Lerp( cameraShakeMagnitude, 0.0f, 0.06f );
				
		cameraShakeOffset = Vector2.Lerp( cameraShakeOffset, cameraShakeIdealOffset, 0.5f );
		
		//Update ideal offset
		cameraShakeTimer -= Time.deltaTime;
		if( cameraShakeTimer < 0.0f ) {
			cameraShakeTimer = 0.03f; //Put back
			
			//Change direction
			float direction = Random.Range( 0.0f, 6.2831855f );
			cameraShakeIdealOffset.x = Mathf.Cos( direction )*cameraShakeMagnitude;
			cameraShakeIdealOffset.y = Mathf.Sin( direction )*cameraShakeMagnitude;
		}
	}
	
	public enum PaddleRotateState
	{
		NotRotating,
		Left,
		Right	
	}
	private void UpdatePaddleRotate() {
		if( ball.gameState == PlayState.PreLaunch ) {
			if( rotateState == PaddleRotateState.NotRotating ) {
				// About 0.5 rotation starts per second on average while waiting to launch.
				if( Random.Range( 0.0f, 1.0f ) < 0.5f*Time.deltaTime ) {
					//Start rotation event
					rotateState = (Random.Range( 0.0f, 1.0f ) < 0.5f) ? PaddleRotateState.Left:PaddleRotateState.Right;
				}
			}
			else {
				if( rotateState == PaddleRotateState.Left ) {
					// At 400 degrees per second a spin passes 90 degrees in about 0.225 seconds,
					// then snaps back to 0.
					paddleRotateAngle += Time.deltaTime*400.0f;	
				}
				if( rotateState == PaddleRotateState.Right ) {
					paddleRotateAngle -= Time.deltaTime*400.0f;
				}
				
				if( paddleRotateAngle > 90.0f || paddleRotateAngle < -90.0f ) {
					paddleRotateAngle = 0.0f;
					rotateState = PaddleRotateState.NotRotating;
				}
			}
		}
		else {
			rotateState = PaddleRotateState.NotRotating;
			paddleRotateAngle = 0.0f;
		}
		
		tset.RotZ( paddleSprites, paddleRotateAngle );
		// Reflection turns the opposite way to match its mirrored x scale.
		tset.RotZ( paddleSpritesReflect, -paddleRotateAngle );
	}
	
	public void EMPScoreDamageIfAppropriate() {
		//If playing EMP game, deal damage here
		if( gameLogic.turn == Team.enemy && ball.type == BallType.EMP ) {
			// Same EMP penalty as Hit but using the per-score damage amount.
			EMPDamage( gameLogic.enemyEMPBall.damagePerScore );
		}	
	}
	
	//You'd think these two functions were the same, but they have two different purposes
	public float AdjustedBioFactor() {
		// Only the loss is scaled: bioFactor 0.6 with mod 0.5 gives 1-0.4*0.5 = 0.8.
		return 1.0f - (1.0f - bioFactor)*SkillCalc.paddleResistanceMod( Team.player );
	}
	
	public float AdjustedEMPFactor() {
		// Same scaling as the bio version, further multiplied by the player EMP ball's
		// paddleResistance.
		return 1.0f - (1.0f - empFactor)*SkillCalc.paddleResistanceMod( Team.player )*gameLogic.playerEMPBall.paddleResistance;
	}
}
