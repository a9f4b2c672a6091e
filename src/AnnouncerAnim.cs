/*
 * Animates an announcer banner parked off-screen at x = 1000: after Activate and delay seconds it
 * snaps to x = 0 and narrows toward idealScale while a glow on the second material fades, and
 * after wait more seconds it stretches flat and is parked again. Timing follows progression, which
 * advances only while the game logic isn't paused; Kill and InstaKill push it forward to end
 * early.
 */
using UnityEngine;

public class AnnouncerAnim : MonoBehaviour {
	
	public float delay = 1.5f;
	public float wait = 3.0f;
	public Vector2 idealScale = new Vector2(1.0f, 0.25f);
	private const float speed = 0.2f;
	
	private bool movedTo1000X = false;
	
	private LogicController logic;
	
	private float progression;
	private bool isActive;
	private bool visible;

	private Vector2 scale;
	
	private float glowAlpha;
	
	// Use this for initialization
	void Start () {
		logic=GameObject.Find ("GameLogic").GetComponent<LogicController>();	
		tset.ScaleXY (transform, 0.0f);
		SetX (1000.0f);
		scale = new Vector2(0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (!logic.paused)
			progression += Time.deltaTime;
		
		if (progression > delay && isActive)
			visible = true;
		
		if (visible) {
			SetX (0.0f);
			movedTo1000X = false;
		
		
			// Steps are per frame: from Activate's 10, width reaches the default 1.0 in five
			// frames (8.2, 6.4, 4.6, 2.8, 1.0).
			if (scale.x > idealScale.x)	scale.x -= 1.8f;
			else 						scale.x = idealScale.x;
		
			if (scale.y < idealScale.y) scale.y += 0.05f;
			else						scale.y = idealScale.y;
			
			if (progression > wait+delay) {
				visible = false;
				isActive = false;
			}
			
			renderer.material.SetColor("_Color", Color.white);
			glowAlpha = tools.Lerp(glowAlpha, 0.0f, 0.08f);
			Color glowColor = Color.white;
			glowColor.a = glowAlpha;
			renderer.materials[1].SetColor("_Color", glowColor);
		}
		else if (progression > delay && movedTo1000X == false) {

			scale = tools.Lerp (scale, new Vector2(40.0f, 0.0f), speed);
			if (progression > wait+1.0f+delay) {
				SetX(1000.0f);
				movedTo1000X = true;
			}
			
			Color col = Color.white;
			col.a = scale.y*4.0f;
			renderer.materials[0].SetColor("_Color", col);
		}
		
		
		tset.ScaleX(transform, scale.x);
		tset.ScaleY (transform, scale.y);
	
	}
	
	public void Activate () {
		progression = 0.0f;
		isActive = true;
		visible = false;
		
		scale.x = 10.0f;
		glowAlpha = 1f;
	}
	
	public void Kill () {
		renderer.materials[0].SetColor("_Color", new Color(0.0f, 0.0f, 0.0f,0.0f));
		progression = wait+delay;
	}
	
	public void InstaKill () {
		renderer.materials[0].SetColor("_Color", new Color(0.0f, 0.0f, 0.0f,0.0f));
		// The extra 1000 skips the one-second stretch, so the banner is parked off-screen as soon
		// as the exit branch runs.
		progression = wait+delay+1000.0f;
	}
	
	private void SetX (float x) {
		Vector3 pos = transform.localPosition;
		pos.x = x;
		transform.localPosition = pos;
	}
}
