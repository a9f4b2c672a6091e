/*
 * Draws one texture through the immediate-mode GUI, sized so that at scale 1 it spans the screen's
 * shorter side.
 */
using UnityEngine;

public class UIGraphic : UIObject {
	
	public Texture tex;
	private Vector2 texSize = new Vector2(0.0f,0.0f); //in unity units
	
	public UIGraphic(Texture t)
	{
		tex=t;
	}
	
	public override void Draw()
	{
		if(colorMod.a<=0.05f || tex == null) return;
		CalcAspect();
		CalcTexSize();
		CalcScreenCoords(texSize);
		
		GUI.color=colorMod;
		GUI.DrawTexture(screenCoords, tex);
	}
	
	private void CalcTexSize ()
	{
		// On a landscape screen a 512×256 texture gets (2, 1) units: at scale 1 it is twice the
		// screen height wide.
		if(thinSideVertical)
		{
			texSize.y=1;
			texSize.x=(float)tex.width/tex.height;
		}
		else
		{
			texSize.x=1;
			texSize.y=(float)tex.height/tex.width;
		}
	}
	
	public UnityEngine.Rect GetScreenCoords ()
	{
		return screenCoords;
		 
	}
	
}
