/*
 * Drives a one-shot explosion: Activate colours, places and starts it, Update shrinks it over one
 * second, and Kill moves it to (0, 0, -10) and stops the countdown.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour {
	
	private float progression;
	private Color col;
	private bool isActive=false;
	private bool isEnemy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive)
		{
			progression-=Time.deltaTime;
			float scaleFac = 5.0f;
			// Non-enemy explosions scale by 7.5 instead of 5, so after 0.4 s a player one gets 0.6
			// × 7.5 = 4.5.
			if(!isEnemy) scaleFac *= 1.5f;
			tset.ScaleAll(transform,progression*scaleFac);
			if(progression<0f)
			{
				Kill();
			}
		}
	}
	
	public void Activate(Color color, Vector3 position, bool isEnemy_)
	{
		col=color;
		progression=1f;
		isActive=true;
		isEnemy = isEnemy_;
		float enemyAlpha = 1f;
		if(isEnemy) enemyAlpha = 0.5f;
		renderer.material.SetColor("_Color",swatch.alphaSet(col,enemyAlpha));
		tset.PosAll(transform,position.x,position.y,position.z);
	}
	
	public void Kill()
	{
		tset.PosAll(transform,0f,0f,-10f);
		isActive = false;
	}

}
