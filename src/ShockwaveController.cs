/*
 * Animates one pooled ring effect. Activate places and configures it. Update waits out the delay,
 * then grows or shrinks the ring while fading its material color. Kill parks it at z -10 with zero
 * scale once progression passes 0.99.
 */
using UnityEngine;

public class ShockwaveController : MonoBehaviour{

	bool isActive;

	Vector3 pos;
	Color col;

	bool outward;

	float delayLeft;
	float progression;
	float animSpeed;
	
	float spinSpeed;

	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){

		// The delay counts down even while inactive, but the animation waits until it reaches
		// zero.
		if(delayLeft > 0.0f){
			delayLeft -= Time.deltaTime;
		}

		if(isActive && delayLeft <= 0.0f){
			
			if(outward){
				
				// Outward rings ease progression toward 1, so alpha falls from 0.75 at 0 and the
				// value passed to ScaleAll rises from 1 toward 9.
				progression = tools.Lerp(progression, 1.0f, 0.1f);
				
				Color trueColor = col;
				trueColor.a = (1 - progression) * 0.75f;
				
				renderer.material.SetColor("_Color", trueColor);
				
				tset.ScaleAll(transform, progression * 8.0f + 1);
				
			}else{
				
				progression += Time.deltaTime * animSpeed;
				
				Color trueColor = col;
				
				// Inward rings advance linearly with animSpeed. Alpha rises to 0.25 by progression
				// 0.9 and falls over the last tenth. The scale value drops from 8 at 0.2 toward 0.
				if(progression < 0.9f){
					trueColor.a = tools.Lerp(0.0f, 0.25f, progression / 0.9f);
				}else{
					trueColor.a = tools.Lerp(0.25f, 0.0f, (progression - 0.9f) * 10);
				}
				
				renderer.material.SetColor("_Color", trueColor);
				
				tset.ScaleAll(transform, 10 - progression * 10);
				
			}

			transform.Rotate(new Vector3(0.0f, 0.0f, spinSpeed));

			if(progression > 0.99f){
				Kill();
			}
		}
	}

	public void Activate(Vector3 position, Color color, float delay, float speed, bool outward_, bool shouldSpin_){

		isActive = true;

		pos = position;
		col = color;

		outward = outward_;

		if(shouldSpin_){
			spinSpeed = Random.Range(-2.0f, 2.0f);
		}else{
			spinSpeed = 0.0f;
		}

		delayLeft = delay;

		animSpeed = speed;

		transform.position = pos;

		// Starting inward rings at 0.2 makes their first scale value 8 instead of 10.
		progression = 0.0f;
		if( ! outward){
			progression = 0.2f;
		}
	}

	public void Kill(){
		transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		isActive = false;
		progression = 0.0f;

		tset.ScaleAll(transform, 0);
	}

}
