/*
 * Drives the score and celebration particle effects. Start looks up the shockwave rings, glow, EMP
 * shock, firework systems, EMP spark emitter and ball by scene object name, so those objects must
 * exist when it runs, and the other methods rely on it having run. TriggerScore spawns a fresh
 * victory spark burst for the scoring side and calls TriggerShockwave for the rings and glow.
 * Kill, KillVictoryParticles and the firework setters stop or clear what those calls started.
 * gameFireworksPlaying is the only state shared between SetGameFireworks and the pause and resume
 * calls.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {
	/// <summary>
	/// Live burst for each side, replaced on every score by that side; the templates below are
	/// loaded once from Resources.
	/// </summary>
	private GameObject playerVictoryParticles;
	private GameObject enemyVictoryParticles;
	private GameObject playerVictoryParticlesTemplate;
	private GameObject enemyVictoryParticlesTemplate;
	
	private ParticleSystem[] shockwaveOut;
	private ParticleSystem[] shockwaveIn;
	private ShockwaveController[] shockOut;
	private ShockwaveController[] shockIn;
	private ExplosionController glow;
	private EMPShockController empShock;
	
	private ParticleSystem gameFireworksCenter;
	private ParticleSystem gameFireworksLeft;
	private ParticleSystem gameFireworksRight;
	private ParticleSystem gameFireworksTop;
	private ParticleSystem gameFireworksBottom;
	
	private ParticleSystem menuFireworks;
	private ParticleSystem menuFireworksReflect;
	
	private ParticleSystem empSparksCenter;
	
	private BallController ball;
	
	public Material[] materialList;
	
	private bool gameFireworksPlaying;
		
	void Start () {
		playerVictoryParticlesTemplate = Resources.Load("Player Victory Sparks") as GameObject;
		enemyVictoryParticlesTemplate = Resources.Load("Enemy Victory Sparks") as GameObject;
		
		// Two outer rings and four inner rings; TriggerShockwave and Kill loop over these arrays,
		// so their lengths decide how many rings play and get cleared.
		shockOut = new ShockwaveController[2];
		shockOut[0] = GameObject.Find("ShockOut0").GetComponent<ShockwaveController>();
		shockOut[1] = GameObject.Find("ShockOut1").GetComponent<ShockwaveController>();
		
		shockIn = new ShockwaveController[4];
		shockIn[0] = GameObject.Find("ShockIn0").GetComponent<ShockwaveController>();
		shockIn[1] = GameObject.Find("ShockIn1").GetComponent<ShockwaveController>();
		shockIn[2] = GameObject.Find("ShockIn2").GetComponent<ShockwaveController>();
		shockIn[3] = GameObject.Find("ShockIn3").GetComponent<ShockwaveController>();
		
		gameFireworksCenter = GameObject.Find("GameFireworksCenter").GetComponent<ParticleSystem>();
		gameFireworksLeft = GameObject.Find("GameFireworksLeft").GetComponent<ParticleSystem>();
		gameFireworksRight = GameObject.Find("GameFireworksRight").GetComponent<ParticleSystem>();
		gameFireworksTop = GameObject.Find("GameFireworksTop").GetComponent<ParticleSystem>();
		gameFireworksBottom = GameObject.Find("GameFireworksBottom").GetComponent<ParticleSystem>();
		
		menuFireworks = GameObject.Find("MenuFireworks").GetComponent<ParticleSystem>();
		menuFireworksReflect = GameObject.Find("MenuFireworksReflect").GetComponent<ParticleSystem>();
		
		glow = GameObject.Find("ExplosionGlow").GetComponent<ExplosionController>();
		empShock = GameObject.Find("EMPShock").GetComponent<EMPShockController>();
		
		empSparksCenter = GameObject.Find("EMPSparksCenter").GetComponent<ParticleSystem>();
		ball = GameObject.Find("Ball").GetComponent<BallController>();
	}


	void Update () {
	}
	
	public void TriggerScore(bool isEnemy, Color col, Vector2 position, BallType ballType){
		// Enemy scores use con.enemyz and are shifted 40 units along x, for the sparks, the
		// shockwave and the EMP shock alike.
		float z = con.playerz;
		if(isEnemy)
			z = con.enemyz;
		
		if(isEnemy){
			Vector3 victoryParticleLocation = new Vector3(position.x+40f, position.y, z);
			
			// The previous burst for this side is stopped, cleared and destroyed before the new
			// one is spawned.
			KillVictoryParticles(Team.enemy);
			Destroy(enemyVictoryParticles);
			enemyVictoryParticles = Instantiate(enemyVictoryParticlesTemplate, victoryParticleLocation, new Quaternion()) as GameObject;
			// The Fast child takes the colour passed through swatch.brighten with 0.8, and the
			// Glow child takes the colour as given.
			enemyVictoryParticles.transform.FindChild("VictorySparksEnemyFast").GetComponent<ParticleSystem>().startColor = swatch.brighten(col, 0.8f);
			enemyVictoryParticles.transform.FindChild("VictorySparksEnemyGlow").GetComponent<ParticleSystem>().startColor = col;
			TriggerShockwave(isEnemy, victoryParticleLocation, col, ballType);
			if(ballType == BallType.EMP) empShock.Trigger(position.x+40f, position.y, z); 
				
		} else {
			Vector3 victoryParticleLocation = new Vector3(position.x, position.y, z);
			
			KillVictoryParticles(Team.player);
			Destroy(playerVictoryParticles);
			playerVictoryParticles = Instantiate(playerVictoryParticlesTemplate, victoryParticleLocation, new Quaternion()) as GameObject;
			playerVictoryParticles.transform.FindChild("VictorySparksPlayerFast").GetComponent<ParticleSystem>().startColor = swatch.brighten(col, 0.8f);
			playerVictoryParticles.transform.FindChild("VictorySparksPlayerGlow").GetComponent<ParticleSystem>().startColor = col;
			TriggerShockwave(isEnemy, victoryParticleLocation, col, ballType);
			if(ballType == BallType.EMP) empShock.Trigger(position.x, position.y, z); 
		}		
	}
	
	private void TriggerShockwave(bool isEnemy, Vector3 position, Color col, BallType ballType){
		// Each chance is the probability that a ring gets materialList[0], because a roll above it
		// picks materialList[1]. For example, the EMP inner chance of 0.5 gives each inner ring
		// even odds, and the Bio outer chance of 0 gives materialList[1] to both outer rings.
		float outerRingChance = 1;
		float innerRingChance = 1;
		
		switch(ballType){
		case BallType.Standard: outerRingChance = 1f; innerRingChance = 0f; break;
		case BallType.Clown: outerRingChance = 1f; innerRingChance=Random.Range(0f, 1f); break;
		case BallType.Bio: outerRingChance = 0f; innerRingChance = 0f; break;
		case BallType.Power: outerRingChance = 1f; innerRingChance = 1f; break;
		case BallType.EMP:   outerRingChance = 0f; innerRingChance = 0.5f; break;
		case BallType.Nuclear: outerRingChance = 0f; innerRingChance = 0.5f; break;
		}
		
		// Both outer rings play for every ball type; the second one passes 0.1 instead of 0 as its
		// third argument.
		shockOut[0].Activate(position, col, 0f, 3.5f, true, false);
		shockOut[1].Activate(position, col, 0.1f, 3.5f, true, false);
		
		shockOut[0].renderer.material = Random.Range(0f,1f) > outerRingChance ? materialList[1] : materialList[0];
		shockOut[1].renderer.material = Random.Range(0f,1f) > outerRingChance ? materialList[1] : materialList[0];
		
		shockOut[0].transform.Rotate(0f,0f,Random.Range(0f, 6.28f), Space.World);
		shockOut[1].transform.Rotate(0f,0f,Random.Range(0f, 6.28f), Space.World);
		
		// Inner rings play only for Bio, Power, EMP and Nuclear.
		if(ballType != BallType.Standard && ballType != BallType.Clown)
		for(int i=0; i<shockIn.Length; i++){
			// Each ring is moved 0.001 further along z so that stacked rings sit at distinct
			// depths; the glow is placed one step beyond the last ring.
			position.z+=0.001f;
			// Bio rings draw their fourth argument from 0.4 to 0.7 and set the last flag; the
			// other types draw it from 0.5 to 1.5.
			shockIn[i].Activate(position, col, Random.Range(0f, 0.25f), ballType==BallType.Bio? Random.Range(0.4f,0.7f):Random.Range(0.5f,1.5f), false, ballType==BallType.Bio);
			shockIn[i].renderer.material = Random.Range(0f,1f) > innerRingChance ? materialList[1] : materialList[0];
			shockIn[i].transform.Rotate(0f,0f,Random.Range(0f, 6.28f), Space.World);
		}
		
		position.z+=0.001f;
		glow.Activate(col, position, isEnemy);
	
	}
	
	/// <summary>
	/// Stops and clears every effect. gameFireworksPlaying is left unchanged, so a later
	/// ResumeGameFireworks replays the game fireworks if the last SetGameFireworks call passed
	/// true.
	/// </summary>
	public void Kill(){
		
		glow.Kill();
		KillVictoryParticles(Team.player);
		KillVictoryParticles(Team.enemy);
		for(int i=0; i<shockIn.Length; i++){
			shockIn[i].Kill();
		}
		
		for(int i=0; i<shockOut.Length; i++){
			shockOut[i].Kill();
		}
		
		gameFireworksCenter.Stop(true);
		gameFireworksLeft.Stop(true);
		gameFireworksRight.Stop(true);
		gameFireworksTop.Stop(true);
		gameFireworksBottom.Stop(true);
		
		gameFireworksCenter.Clear(true);
		gameFireworksLeft.Clear(true);
		gameFireworksRight.Clear(true);
		gameFireworksTop.Clear(true);
		gameFireworksBottom.Clear(true);
	}
	
	/// <summary>
	/// Stops and clears each child system of that side's burst without destroying the object;
	/// TriggerScore does the destroying. Every child must carry a ParticleSystem, and a side with
	/// no burst yet is skipped.
	/// </summary>
	public void KillVictoryParticles(Team team){
		if(team == Team.player){
			if(playerVictoryParticles != null){
				foreach(Transform child in playerVictoryParticles.transform){
					ParticleSystem p = child.GetComponent<ParticleSystem>();
					p.Stop();
					p.Clear();
				}
			}
		} else {
			if(enemyVictoryParticles != null){
				foreach(Transform child in enemyVictoryParticles.transform){
					ParticleSystem p = child.GetComponent<ParticleSystem>();
					p.Stop();
					p.Clear();
				}
			}
		}
	}
	
	
	public void SetGameFireworks(bool Active){
		if(Active){
			gameFireworksCenter.Play(true);
			gameFireworksLeft.Play(true);
			gameFireworksRight.Play(true);
			gameFireworksTop.Play(true);
			gameFireworksBottom.Play(true);
		} else {
			gameFireworksCenter.Stop(true);
			gameFireworksLeft.Stop(true);
			gameFireworksRight.Stop(true);
			gameFireworksTop.Stop(true);
			gameFireworksBottom.Stop(true);
		}
		// Recorded so that PauseGameFireworks and ResumeGameFireworks act only while the fireworks
		// are switched on.
		gameFireworksPlaying = Active;
	}
	
	public void SetMenuFireworks(bool Active){
		if(Active){
			menuFireworks.Play(true);
			menuFireworksReflect.Play(true);
		} else {
			menuFireworks.Stop(true);
			menuFireworksReflect.Stop(true);
		}
	}
	
	public void TriggerEMPSparks(Vector3 position){
		tset.PosAll(empSparksCenter.transform, position.x, position.y, position.z);
		// The int overload of Random.Range excludes its maximum, so this emits one or two
		// particles.
		empSparksCenter.Emit(Random.Range(1,3));
	}
	
	public void PauseGameFireworks(){
		if(gameFireworksPlaying){
			gameFireworksCenter.Pause(true);
			gameFireworksLeft.Pause(true);
			gameFireworksRight.Pause(true);
			gameFireworksTop.Pause(true);
			gameFireworksBottom.Pause(true);
		}
	}
	
	public void ResumeGameFireworks(){
		if(gameFireworksPlaying){
			gameFireworksCenter.Play(true);
			gameFireworksLeft.Play(true);
			gameFireworksRight.Play(true);
			gameFireworksTop.Play(true);
			gameFireworksBottom.Play(true);
		}
	}
}
