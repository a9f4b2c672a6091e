/*
 * Shows a flash in the given colour whose alpha eases toward alphaFadeLevel each frame; the
 * renderer switches off once alpha is 0.01 or below.
 */
using UnityEngine;

public class FlashController : MonoBehaviour {
	
	public Color color;
	public float lerpSpeed;
	private float alpha;
	private float alphaFadeLevel;
	private float delayTimer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(alpha > 0.01f)
		{
			renderer.enabled=true;
			if(delayTimer <= 0f)
			{
				
				if(alpha<alphaFadeLevel)
				{
					alpha=tools.Lerp(alpha,alphaFadeLevel,lerpSpeed*2f); //flash up
				}
				else
				{
					alpha=tools.Lerp(alpha,alphaFadeLevel,lerpSpeed); //flash down
				}
				UpdateColor();
			}
			else
			{
				delayTimer-=Time.deltaTime;
			}
		}
		else
		{
			renderer.enabled=false;
		}
	}
	
	public void Flash ()
	{
		renderer.enabled=true;
		tset.PosZ(transform,-0.6f);
		// Starting at 2 rather than 1 lengthens the decay before alpha reaches alphaFadeLevel.
		alpha=2f;
		UpdateColor();
	}
	
	public void PermFlash()
	{
		renderer.enabled=true;
		tset.PosZ(transform,-0.6f);
		alpha=2f;
		UpdateColor();
		// With this delay Update only counts it down, so alpha stays at 2 until ClearPermFlash
		// zeroes it; Flash does not reset it.
		delayTimer = float.MaxValue;
	}
	public void ClearPermFlash()
	{
		delayTimer = 0f;
	}
	void UpdateColor()
	{
		Color colorMod = color;
		colorMod.a=alpha;
		renderer.material.SetColor("_Color",colorMod);
	}
	
	public void SetLerpAlpha (float alphaLevel)
	{
		alphaFadeLevel = alphaLevel;
		// Lifts alpha just past the 0.01 cut-off so Update takes the easing branch instead of
		// disabling the renderer.
		if(alphaLevel > 0.01f && alpha <= 0.01f) alpha = 0.011f;
		tset.PosZ(transform,-0.6f);
	}
}
