/*
 * Base for immediate-mode UI elements placed in units of the screen's shorter side. A subclass
 * Draw calls CalcAspect, then CalcScreenCoords with its size, to get a pixel rectangle.
 * UpdateVisibility, run once per frame, eases colour alpha and the current position toward the
 * visible target (alphaMod, x, y) or the hidden one (zero, invX, invY).
 */
using UnityEngine;

public class UIObject {
	
	protected UnityEngine.Rect screenCoords;
	private Vector2 screenSize = new Vector2(0.0f,0.0f); //in unity units
	protected float pixPerUnit;
	protected bool thinSideVertical;
	private float xAspect;
	private float yAspect;
	
	public float x;
	public float y;
	public float invX;
	public float invY;
	protected float curX;
	protected float curY;
	
	public bool transitionsEnabled=true;
	private float transDelayTimer=0f;
	public float renderOrder;
	public bool visible;
	public TextAnchor alignment=TextAnchor.MiddleCenter;
	
	public float scale=1.0f;
	/// <summary>
	/// Starts fully transparent, so a newly visible object fades in from nothing.
	/// </summary>
	public Color colorMod=swatch.alphaSet(Color.white,0.0f);
	public float alphaMod=1.0f;
		
	public UIObject()
	{
		
	}
	
	protected void CalcAspect()
	{
		if (Screen.width>Screen.height) //screen is widescreen
		{
			// On a 1920×1080 screen one unit is 1080 pixels, and the screen measures 1.78 by 1
			// units.
			pixPerUnit=Screen.height;
			screenSize.x=(float)Screen.width/(float)Screen.height;
			screenSize.y=1;
			thinSideVertical=true;
			xAspect=(float)Screen.width/(float)Screen.height;
			yAspect=1;
		}
		else
		{
			pixPerUnit=Screen.width;
			screenSize.y=(float)Screen.height/(float)Screen.width;
			screenSize.x=1;
			thinSideVertical=false;
			xAspect=1;
			yAspect=(float)Screen.height/(float)Screen.width;
		}
	}
	protected void CalcScreenCoords (Vector2 objectSize)
	{
		// Without transitions the drawn position is the target itself, so there is no easing.
		if(!transitionsEnabled)
		{
			curX = x;
			curY = y;
		}
		
		screenCoords.width=scale*objectSize.x;
		screenCoords.height=scale*objectSize.y;
		if(alignment == TextAnchor.UpperLeft) {
			screenCoords.x=curX;
			screenCoords.y=curY;
		}
		if(alignment == TextAnchor.UpperRight) {
			// Right and lower anchors measure offsets inward from the far edge; centre anchors
			// offset from the middle of the screen.
			screenCoords.x=screenSize.x-curX-screenCoords.width;
			screenCoords.y=curY;
		}
		if(alignment == TextAnchor.UpperCenter) {
			screenCoords.x=screenSize.x/2+curX-screenCoords.width/2;
			screenCoords.y=curY;
		}
		if(alignment == TextAnchor.LowerLeft) {
			screenCoords.x=curX;
			screenCoords.y=screenSize.y-curY-screenCoords.height;
		}
		if(alignment == TextAnchor.LowerRight) {
			screenCoords.x=screenSize.x-curX-screenCoords.width;
			screenCoords.y=screenSize.y-curY-screenCoords.height;
		}
		if(alignment == TextAnchor.LowerCenter) {
			screenCoords.x=screenSize.x/2+curX-screenCoords.width/2;
			screenCoords.y=screenSize.y-curY-screenCoords.height;
		}
		if(alignment == TextAnchor.MiddleLeft) {
			screenCoords.x=curX;
			screenCoords.y=screenSize.y/2+curY-screenCoords.height/2;
		}
		if(alignment == TextAnchor.MiddleRight) {
			screenCoords.x=screenSize.x-curX-screenCoords.width;
			screenCoords.y=screenSize.y/2+curY-screenCoords.height/2;
		}
		if(alignment == TextAnchor.MiddleCenter) {
			screenCoords.x=screenSize.x/2+curX-screenCoords.width/2;
			screenCoords.y=screenSize.y/2+curY-screenCoords.height/2;
		}
		
		// Example: MiddleCenter with width 0.2 and curX 0 on 1920×1080 gives x = 0.889 − 0.1 =
		// 0.789 units, about 852 pixels.
		screenCoords.x*=pixPerUnit;
		screenCoords.y*=pixPerUnit;
		screenCoords.width*=pixPerUnit;
		screenCoords.height*=pixPerUnit;
	}
	
	public void UpdateVisibility()
	{	
		// A hidden object that is already transparent needs no work.
		if(!visible)
		{
			if(colorMod.a<0.0001f)
			{
				return;
			}
		}
		if(visible)
		{
			if((colorMod.a>alphaMod-0.0001f && colorMod.a <alphaMod+0.0001f) || (!visible && colorMod.a<0.0001f && colorMod.a >-0.0001f))
			{
				if(visible)
				{
					// Only curX is compared, so a visible object at its target alpha and x skips
					// the update even if curY differs.
					if(curX-x >-0.001f && curX-x <0.001f) return;
				}
				else
				{
					if(curX-invX >-0.001f && curX-invX <0.001f) return;
				}
			}
		}
		
		
		
		// Once alpha is above alphaMod − 0.01 (visible) or below 0.01 (hidden), both alpha and
		// position jump straight to their targets.
		if((visible && colorMod.a>alphaMod-0.01f) || (!visible && colorMod.a<0.01f)) 
		{ //snap to target if alpha within 0.01
			colorMod.a=visible ? alphaMod : 0f;
			curX = visible ? x : invX;
			curY = visible ? y : invY;
		}
		
		colorMod.a=SpecialLerp(colorMod.a,(visible ? alphaMod :0.0f),0.2f);
		curX = SpecialLerp(curX,(visible ? x :invX),0.2f);
		curY = SpecialLerp(curY,(visible ? y :invY),0.2f);
	}
	
	
	private float SpecialLerp (float a,float b, float speed) //creates frame-rate-independant movement curve
	{
		float lerpT = speed* Time.deltaTime*60f;
		// At 60 fps t is 0.2 and at 20 fps it is 0.6; slower frames are capped at 0.6, so one long
		// frame moves at most 60% of the way.
		lerpT=Mathf.Min(lerpT,speed*3f);
		return Mathf.Lerp(a,b,lerpT);
	}
	
	public virtual void Draw()
	{
		
	}
	
}
