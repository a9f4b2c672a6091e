/*
 * Plays the versus intro. Trigger resets the state, names the two labels, parks them to the sides
 * and plays a swoosh. While animationOn is set, each Update slides the names in, mirrored about
 * the centre, fades and spins the flare, and plays a second swoosh after a delay. End starts the
 * fade-out, and the animation stops 2 seconds later. Start needs objects named BlackoutFlash and
 * GameLogic in the scene.
 */
using UnityEngine;

public class VsController : MonoBehaviour {
	public	GameObject vsLabel, vsFlare, vsPlayerLabel, vsOpponentLabel;
	private float alpha = 1.0f, flareAlpha = 1.0f;
	bool animationOn = false, ending = false;
	float endTimer = 0.0f, soundTimer = 0.0f, nameX = 0.0f;
	FlashController blackoutFlash;
	LogicController logic;
	
	void Start () {
		vsPlayerLabel.GetComponent<TextureLabel>().SetColor(swatch.blue);
		vsOpponentLabel.GetComponent<TextureLabel>().SetColor(swatch.blue);
		blackoutFlash = GameObject.Find("BlackoutFlash").GetComponent<FlashController>();
		logic = GameObject.Find("GameLogic").GetComponent<LogicController>();
	}
	
	void Update () {
		if(animationOn){
			float screenAspect = (float)Screen.width / Screen.height;
			float startPos = 0.18f;
			float endPos = 0.1f;
			// Wider screens use larger start and end offsets: 16:9 at about 1.78 takes this
			// branch, while 3:2 at 1.5 does not.
			if(screenAspect > 1.51f){
				startPos = 0.25f;
				endPos = 0.16f;
			}
			// Above startPos the names move in at 2 units per second. On crossing startPos, nameX
			// is pinned just below it, so the next frame switches to easing toward endPos.
			// Starting from Trigger's value of 2, this takes about 0.9 s with startPos 0.18.
			if(nameX > startPos){
				nameX -= 2.0f * Time.deltaTime;
				if(nameX < startPos)
					nameX = startPos - 0.0001f;
			}  else {
				nameX = tools.Lerp(nameX, endPos, 0.005f);
			}
			Vector3 playerPos = vsPlayerLabel.transform.localPosition;
			playerPos.x = -nameX;
			vsPlayerLabel.transform.localPosition = playerPos;
			Vector3 oppPos = vsOpponentLabel.transform.localPosition;
			oppPos.x = nameX;
			vsOpponentLabel.transform.localPosition = oppPos;
			
			if(ending){
				endTimer += Time.deltaTime;
				alpha = tools.Lerp(alpha, 0.0f, 0.2f);
			}
			flareAlpha = tools.Lerp(flareAlpha, 0.0f, 0.05f);
			
			if(ending && endTimer > 2.0f){
				animationOn = false;
			}
			float soundDelay = 0.5f;
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				soundDelay = 0.75f;
			}
			// soundTimer stops growing once it passes the delay, so the second swoosh plays once
			// per Trigger.
			if(soundTimer < soundDelay){
				soundTimer += Time.deltaTime;
				if(soundTimer >= soundDelay){
					aud.Play(SoundType.Swoosh2);
				}
			}
			
			vsPlayerLabel.GetComponent<TextureLabel>().SetColor(swatch.alphaSet(swatch.blue, alpha));
			vsOpponentLabel.GetComponent<TextureLabel>().SetColor(swatch.alphaSet(swatch.blue, alpha));
			
			// sharedMaterial changes the colour for every renderer using that material. The
			// label's alpha is the fade plus the flare, so it starts at 2.
			vsLabel.renderer.sharedMaterial.SetColor("_Color", swatch.alphaSet(Color.white, alpha+flareAlpha));
			vsFlare.renderer.sharedMaterial.SetColor("_Color", swatch.alphaSet(swatch.blue, flareAlpha));
			vsFlare.transform.Rotate(0.0f,0.0f,0.3f);
		}
	}
	
	public void Trigger (string opponentName) {
		animationOn = true;
		ending = false;
		endTimer = 0.0f;
		soundTimer = 0.0f;
		vsPlayerLabel.GetComponent<TextureLabel>().Text = "Player";
		vsOpponentLabel.GetComponent<TextureLabel>().Text = opponentName;
		nameX = 2.0f;
		tset.PosLocAll(vsPlayerLabel, 10.0f, 0.1f, 0.0f);
		tset.PosLocAll(vsOpponentLabel, 10.0f, -0.1f, 0.0f);
		tset.PosLocAll(vsLabel, 0.0f);
		tset.PosLocAll(vsFlare, 0.0f);
		tset.RotAll(vsFlare, 0.0f);
		alpha = 1.0f;
		flareAlpha = 1.0f;
		
		aud.Play(SoundType.Swoosh5);
	}
	
	public void End () {
		ending = true;
		blackoutFlash.ClearPermFlash();
		logic.fovSlideInDelay = 0.0f;
	}
	
	public bool isRunning () {
		return animationOn && !ending;
	}
}
