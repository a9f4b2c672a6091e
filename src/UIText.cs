using UnityEngine;

public class UIText : UIObject {
	
	private GUIStyle style;
	
	//Text properties
	public string text=string.Empty; //what is displayed in the text object
	//Every of 0.07 is a font height of 1/15 screen, the text render bounding box is boxSize
	public float fontSize=0.38f; 
	public TextAnchor textOrientation;
	public bool ShowFrame;
	public bool Wordwrap;
	public bool Clipping;
	public Vector2 boxSize = new Vector2(0.0f,0.0f); //in unity units
	public Font font;
	
	public UIText(string text_)
	{
		text=text_;
		style = new GUIStyle();
	}
	
	public override void Draw()
	{
		// BuildFontData has to follow CalcAspect because the font size depends on pixPerUnit.
		if(colorMod.a<=0.05f ) return;
		CalcAspect();
		BuildFontData();
		CalcScreenCoords(boxSize);
		if(ShowFrame==true)
		{
			GUI.Box(screenCoords,string.Empty); //show bounding box
		}
		GUI.color=colorMod;
		GUI.Label(screenCoords,text,style);
	}
	
	
	public void BuildFontData ()
	{
		style.name="datstyle";
		style.alignment=textOrientation;
		style.wordWrap=Wordwrap;
		style.clipping=Clipping ? TextClipping.Clip : TextClipping.Overflow;
		style.font=font;
		// The font size in pixels is fontSize * pixPerUnit. For example, 0.07 * 1080 = 75.6, which
		// rounds to 76.
		style.fontSize=(Mathf.RoundToInt(fontSize*pixPerUnit));
		style.fontStyle=FontStyle.Normal;
		// The text stays white so that GUI.color can apply the tint and alpha.
		style.normal.textColor=new Color(1,1,1,1);
	}
}
