/*
 * Lays out a string as a row of per-character texture sprites. Setting text rebuilds one UIGraphic
 * per character and then copies the label's shared settings onto them, while Draw and SetY forward
 * to every glyph. The glyph x offsets are fixed at rebuild time from the label's alignment, x and
 * invX.
 */
using UnityEngine;

//display <xxx+100%C16> with these graphics:
public class SpriteNumberLabel : UIObject {
	
	private string t;
	private UnityEngine.Texture[] tex;
	public UIGraphic[] chars;
	
	private float[] charWidths = new float[] {0.04f, 0.03f, 0.04f, 0.04f, 0.04f, 0.04f, 0.037f, 0.036f, 0.038f, 0.038f, 0.04f, 0.035f, 0.04f, 0.0075f, 0.0075f, 0.0075f, 0.035f}; //'1' is narrow
	
	public SpriteNumberLabel (Texture[] numberTexture)
	{
		tex = numberTexture;
	}
	
	/// <summary>
	/// Null text throws in initCharTex at t.Length; empty text yields no glyphs.
	/// </summary>
	public string text
	{
		get{ return t;}
		set{
			t=value;
			initCharTex();
			Update();
		}
	}
	
	public override void Draw()
	{
		for(int i=0; i<chars.Length ; i++)
		{
			chars[i].Draw();
		}
	}
	
	/// <summary>
	/// Call each frame: copies colour, scale, order, alignment, visibility and alpha target onto
	/// every glyph, and each glyph then eases on its own.
	/// </summary>
	public void Update()
	{
		UpdateVisibility();
		for(int i=0; i<chars.Length ; i++)
		{
			UIGraphic glyph = chars[i];
			glyph.colorMod=colorMod;
			glyph.scale=scale;
			glyph.renderOrder=renderOrder;
			glyph.alignment=alignment;
			glyph.visible=visible;
			glyph.alphaMod=alphaMod;
			glyph.UpdateVisibility();
		}
	}
	
	public void SetY(float newy)
	{
		y=newy;
		for(int i=0; i<chars.Length ; i++)
		{
			chars[i].y=y;
		}
	}
	
	private void initCharTex()
	{
		float totalWidth=0;
		chars = new UIGraphic[t.Length];
		int[] indexArr = new int[t.Length];
		char[] charArr = t.ToCharArray();
			
		for(int i=0; i<chars.Length; i++)
		{
			// Any character not listed keeps index 0 and shows the '0' texture; tex must hold an
			// entry for each index used.
			int index=0; //0-9 , 10=C, 11=plus, 12=percent, 13=space, 14=comma, 15=period, 16=-
			if(charArr[i]=='0') index=0;
			else if(charArr[i]=='1') index=1;
			else if(charArr[i]=='2') index=2;
			else if(charArr[i]=='3') index=3;
			else if(charArr[i]=='4') index=4;
			else if(charArr[i]=='5') index=5;
			else if(charArr[i]=='6') index=6;
			else if(charArr[i]=='7') index=7;
			else if(charArr[i]=='8') index=8;
			else if(charArr[i]=='9') index=9;
			else if(charArr[i]=='C') index=10;
			else if(charArr[i]=='+') index=11;
			else if(charArr[i]=='%') index=12;
			else if(charArr[i]==' ') index=13;
			else if(charArr[i]==',') index=14;
			else if(charArr[i]=='.') index=15;
			else if(charArr[i]=='-') index=16;
			
			chars[i] = new UIGraphic(tex[index]);
			indexArr[i]=index;
			chars[i].colorMod=colorMod;
			chars[i].visible=visible;
			totalWidth+=charWidths[index];
			chars[i].transitionsEnabled=false;
		}
		
		// Right-aligned labels measure x inward from the right edge, so offsets start at
		// totalWidth and fall, which keeps the first character leftmost.
		bool rightAlign = (alignment==TextAnchor.UpperRight || alignment == TextAnchor.MiddleRight || alignment == TextAnchor.LowerRight);
		
		float xCoordinate = rightAlign ? totalWidth : 0;
		for(int i=0; i<chars.Length; i++)
		{
			if(rightAlign)
			{
				xCoordinate-=charWidths[indexArr[i]]*0.5f;
				chars[i].x=xCoordinate+x;
				chars[i].y=y;
				chars[i].invX=xCoordinate+invX;
				chars[i].invY=invY;
				xCoordinate-=charWidths[indexArr[i]]*0.5f;
			}
			else
			{
				// Each glyph sits at its centre: for "10" (widths 0.03 and 0.04) the left-aligned
				// offsets are 0.015 and 0.05, and the right-aligned ones 0.055 and 0.02.
				xCoordinate+=charWidths[indexArr[i]]*0.5f;
				chars[i].x=xCoordinate+x;
				chars[i].y=y;
				chars[i].invX=xCoordinate+invX;
				chars[i].invY=invY;
				xCoordinate+=charWidths[indexArr[i]]*0.5f;
			}
		}
		
	}
}
