/*
 * Shows a particle splat at a point on one side's end of the court for a limited time. Activate
 * places and starts it. Update counts the timer down only while the ball is InPlay, scaled by ball
 * speed, and stops the particles once it expires. Stop ends it at once, and ReactivateFromLoad
 * restarts it.
 */
using UnityEngine;

public class BioSplortch : MonoBehaviour {

	private BallController ball;

	public Team curTeam;
	
	public float timer{ get; set; }
	
	public bool particleSystemActive; //always false unless triggered
	
	public float radius = 1.0f;
	
	private void Start () {
		ball = GameObject.Find( "Ball" ).GetComponent<BallController>();
	}
	
	private void Update () {
		if (ball.gameState == PlayState.InPlay){
			timer -= Time.deltaTime * SkillCalc.ballspeedMod();
			if (timer < 0.0f && particleSystemActive){
				particleSystemActive = false;
				particleSystem.Stop();
			}
		}
	}
	
	public void Activate(Team team, float x, float y, float r, float duration){
		curTeam = team;
		radius = r;
		float z = team == Team.player? con.playerz - 1.0f : con.enemyz;
		if (team == Team.enemy){
			x += 40.0f;
		}
		tset.PosAll( transform, x, y, z );
		particleSystem.startSize = r;
		particleSystem.Play();
		particleSystemActive = true;
		timer = duration;
	}
	
	public void Stop(){
		particleSystem.Stop();
		particleSystem.Clear();
		particleSystemActive = false;
		timer = -1.0f;
	}
	
	public void ReactivateFromLoad(){
		if (particleSystemActive){
			particleSystem.startSize = radius;
			particleSystem.Play();
		}
	}
}
