/*
 * Draws Text with the immediate-mode GUI on each OnGUI call, sized and placed in units of the
 * screen's shorter side. Awake starts a coroutine that asks TextFont to rasterise one glyph per
 * frame, at the pixel size the label will use. The first OnGUI builds a GUIStyle from the
 * alignment, wrap, clipping, font and size fields, and that style is never rebuilt. Later calls
 * only refresh the colour and bold/italic, recompute the pixel rectangle from Position and
 * PositionOrientation, and draw an optional frame plus the label. Nothing is drawn while TextFont
 * is null.
 */
using UnityEngine;
using System.Collections;

public class UILabel : MonoBehaviour {
	//Class member vars
	public string Text = string.Empty;
	public float TextSize = 0.08f;
	public Color TextColor = Color.white;
	public TextAnchor TextOrientation = TextAnchor.MiddleCenter;
	public Rect Position = new Rect(0f,0f,0.5f,0.1f);
	public TextAnchor PositionOrientation = TextAnchor.MiddleCenter;
	public bool ShowFrame = false;
	public bool Wordwrap = false;
	public bool Clipping = false;
	public int RenderOrder = 0;
	public bool Showing = true;
	/// <summary>
	/// Set at the end of each OnGUI from TextColor. A label whose alpha drops to 0.05 or below
	/// stops drawing from the next OnGUI call, and it draws again one call after the alpha rises.
	/// </summary>
	private bool AlphaShowing = true;
	private float PixPerUnit;
	private Vector2 ScreenSize = new Vector2(0.0f, 0.0f);
	private Rect ScreenCoords;
	private GUIStyle Style;

	//FONT VARS
	public Font TextFont = null;
	public bool Bold = false;
	public bool Italic = false;
	private bool FontDataIsBuilt = false;

	//FONT CACHING CODE
	static readonly string kPrecacheFontGlyphsString = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!@#$%^&*()-_+=~`[]{}|\\:;\"'<>,.?/ ";

	void Start () {
		
	} //Start

	//FONT INITIALIZATION
	void Awake () {
		// Uses the same short-side rule as CalcAspect. On 1920x1080 with TextSize 0.08, glyphs are
		// cached at round(86.4) = 86 pixels, which matches the style's fontSize.
		int pixPerUnit = Screen.width > Screen.height ? Screen.height : Screen.width;
		if(TextFont != null) StartCoroutine(PrecacheFontGlyphs(TextFont, Mathf.RoundToInt(TextSize*pixPerUnit), FontStyle.Normal, kPrecacheFontGlyphsString));
	} //Awake

	//FONT INITIALIZER
	IEnumerator PrecacheFontGlyphs (Font theFont, int fontSize, FontStyle style, string glyphs) {
		for (int i = 0; i < glyphs.Length; i++) {
			theFont.RequestCharactersInTexture(glyphs[i].ToString(), fontSize, style);
			yield return null; // Wait a frame until we do the next one
		} //for
	} //PrecacheFontGlyphs

	void OnGUI () {
		// Actual Building of FONT
		if(!FontDataIsBuilt){
			BuildFontData();
			FontDataIsBuilt =  true;
		}

		if(Showing && AlphaShowing && TextFont != null){
			CalcAspect();
			// Actual Setting of Label
			Style.normal.textColor = TextColor;
			// The four branches cover every Bold/Italic combination, so fontStyle follows the
			// flags even though BuildFontData left it Normal.
			if(!Bold && !Italic){
				Style.fontStyle = FontStyle.Normal;
			} else if( Bold && !Italic){
				Style.fontStyle = FontStyle.Bold;
			} else if(!Bold &&  Italic){
				Style.fontStyle = FontStyle.Italic;
			} else if( Bold &&  Italic){
				Style.fontStyle = FontStyle.BoldAndItalic;
			}
			CalcScreenCoords();
			if(ShowFrame){
				GUI.Box(ScreenCoords, string.Empty);
			}
			GUI.depth = RenderOrder;
			GUI.Label(ScreenCoords, Text, Style);
		}
		AlphaShowing = TextColor.a > 0.05f;
	} //OnGUI

	void BuildFontData () {
		CalcAspect();
		Style = new GUIStyle();
		Style.name = "datstyle";
		Style.alignment = TextOrientation;
		Style.wordWrap = Wordwrap;
		if(Clipping){
			Style.clipping = TextClipping.Clip;
		} else {
			Style.clipping = TextClipping.Overflow;
		}
		Style.font = TextFont;
		// The pixel size is fixed from the screen at the first draw; resizing later keeps this
		// size.
		Style.fontSize = Mathf.RoundToInt(TextSize*PixPerUnit);
		Style.fontStyle = FontStyle.Normal;
		Style.normal.textColor = TextColor;
	} //BuildFontData

	void CalcAspect () {
		if(Screen.width > Screen.height){
			PixPerUnit = Screen.height;
			ScreenSize.x = (float)Screen.width / (float)Screen.height;
			ScreenSize.y = 1;
		} else {
			PixPerUnit = Screen.width;
			ScreenSize.y = (float)Screen.height / (float)Screen.width;
			ScreenSize.x = 1;
		}
	}

	/// <summary>
	/// Position is in short-side units: x and y are offsets from the anchored edge or centre, and
	/// width and height give the box size. Upper cases measure y down from the top, lower cases
	/// measure it up from the bottom, and middle cases measure from the centre. On 1920x1080, the
	/// default MiddleCenter (0, 0, 0.5, 0.1) gives x = (0.889 - 0.25)*1080 ≈ 690 and y = (0.5 -
	/// 0.05)*1080 = 486, with a size of 540 by 108.
	/// </summary>
	void CalcScreenCoords () {
		float mx = Position.x;
		float my = Position.y;
		float sx = Position.width;
		float sy = Position.height;
		ScreenCoords.width = sx;
		ScreenCoords.height = sy;

		switch(PositionOrientation){
		case TextAnchor.UpperLeft:
			ScreenCoords.x = mx;
			ScreenCoords.y = my;
			break;
		case TextAnchor.UpperRight:
			ScreenCoords.x = ScreenSize.x - mx - ScreenCoords.width;
			ScreenCoords.y = my;
			break;
		case TextAnchor.UpperCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + mx - ScreenCoords.width/2.0f;
			ScreenCoords.y = my;
			break;
		
		case TextAnchor.MiddleLeft:
			ScreenCoords.x = mx;
			ScreenCoords.y = ScreenSize.y/2.0f + my - ScreenCoords.height/2.0f;
			break;
		case TextAnchor.MiddleRight:
			ScreenCoords.x = ScreenSize.x - mx - ScreenCoords.width;
			ScreenCoords.y = ScreenSize.y/2.0f + my - ScreenCoords.height/2.0f;
			break;
		case TextAnchor.MiddleCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + mx - ScreenCoords.width/2.0f;
			ScreenCoords.y = ScreenSize.y/2.0f + my - ScreenCoords.height/2.0f;
			break;
				
		case TextAnchor.LowerLeft:
			ScreenCoords.x = mx;
			ScreenCoords.y = ScreenSize.y - my - ScreenCoords.height;
			break;
		case TextAnchor.LowerRight:
			ScreenCoords.x = ScreenSize.x - mx - ScreenCoords.width;
			ScreenCoords.y = ScreenSize.y - my - ScreenCoords.height;
			break;
		case TextAnchor.LowerCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + mx - ScreenCoords.width/2.0f;
			ScreenCoords.y = ScreenSize.y - my - ScreenCoords.height;
			break;
		}

		ScreenCoords.x *= PixPerUnit;
		ScreenCoords.y *= PixPerUnit;
		ScreenCoords.width *= PixPerUnit;
		ScreenCoords.height *= PixPerUnit;
	}
}
