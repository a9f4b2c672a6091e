/*
 * Fades one centred text label in and out as a click-driven sequence. Start builds the UIText
 * fully transparent, Update advances the AnimationMode state machine and pushes the position every
 * frame, and OnGUI draws it. The step from FullAlpha to FadeOut also waits on the SwitchToPlayer
 * component of SwitchTimer, and PostFade tells that component the next scene may load.
 */
using UnityEngine;

public class FadeLabel : MonoBehaviour {
	
	UIText label;
	public Font labelfont;
	public string text;
	public float x;
	public float y;
	public float fadeDelay;
	public float fadeTime;
	public float fullBrightnessTime;
	private float timer;
	private int periods;
	
	public enum AnimationMode {PreFade,FadeInSlow,FadeInFast,FullAlpha,FadeOut,PostFade};
	public AnimationMode mode;
	
	public GameObject SwitchTimer;
	
	// Use this for initialization
	void Start () {
		label = new UIText(text);
		label.colorMod=swatch.blue;
		label.alignment=TextAnchor.MiddleCenter;
		label.textOrientation = TextAnchor.MiddleCenter;
		label.alphaMod=0f;
		label.boxSize=new Vector2(0.23f,0.1f);
		label.Clipping=false;
		label.Wordwrap=false;
		label.font = labelfont;
		label.fontSize=0.07f;
		label.visible=true;
		label.ShowFrame=false;
	}
	
	// Update is called once per frame
	void Update () {
		timer+=Time.deltaTime;
		if(mode==AnimationMode.PreFade)
		{
			if(timer>fadeDelay)
			{
				mode=AnimationMode.FadeInSlow;
			}
			// Checked after the delay test, so a click on the same frame wins over the slow
			// fade-in.
			if(Input.GetMouseButtonDown(0)) mode=AnimationMode.FadeInFast;
		}
		else if(mode==AnimationMode.FadeInSlow)
		{
			if(label.alphaMod<1f)
			{
				// alphaMod is the target that UIText.UpdateVisibility eases toward; with fadeTime
				// 2 it rises by 1/120 per frame at 60 fps, taking 2 s, while FadeInFast takes 1 s.
				label.alphaMod+=Time.deltaTime/fadeTime;
				if(label.alphaMod>=1f)
				{
					label.alphaMod=1f;
					mode=AnimationMode.FullAlpha;
				}
			}
			if(Input.GetMouseButtonDown(0)) mode=AnimationMode.FadeInFast;
		}
		else if(mode==AnimationMode.FadeInFast)
		{
			
			if(label.alphaMod<1f)
			{
				label.alphaMod+=(Time.deltaTime/fadeTime)*2.0f;
				if(label.alphaMod>=1f)
				{
					label.alphaMod=1f;
					mode=AnimationMode.FullAlpha;
				}
			}
		}
		else if(mode==AnimationMode.FullAlpha)
		{
			if(Input.GetMouseButtonDown(0) && SwitchTimer.GetComponent<SwitchToPlayer>().ReadyForFadeout()) mode=AnimationMode.FadeOut;
			
		}
		else if(mode==AnimationMode.FadeOut)
		{
			if(label.alphaMod>0f)
			{
				label.alphaMod-=Time.deltaTime/fadeTime;
				if(label.alphaMod<=0f)
				{
					label.alphaMod=0f;
					mode=AnimationMode.PostFade;
				}
			}
		}
		else if(mode==AnimationMode.PostFade)
		{
			// Runs on every frame spent in PostFade, so ReadyForNextScene is called repeatedly.
			SwitchTimer.GetComponent<SwitchToPlayer>().ReadyForNextScene();
		}
		label.x=x;
		label.y=y;
		label.UpdateVisibility();
	}
	
	void OnGUI () {

		label.Draw();
	}
	
	
}
