/*
 * Drives a GUIText that Start adds in a disabled state. Every Update recomputes the aspect factors
 * and the anchored position. It then copies the text, anchor, font, style, colour and a pixel font
 * size onto the GUIText, and mirrors showing into its enabled flag. Because every field is
 * re-applied each frame, edits take effect on the next Update.
 */
using UnityEngine;

public class UILabelNew : MonoBehaviour {
	private GUIText obj;
	private float PixPerUnit;
	public string text = "Label";
	public float fontSize = 0.1f;
	public Color fontColor = Color.white;
	public TextAnchor textOrientation = TextAnchor.MiddleCenter;
	public Font font;
	public FontStyle fontStyle;
	public Vector2 position;
	public TextAnchor positionOrientation = TextAnchor.MiddleCenter;
	public float renderOrder = 0.5f;
	public bool showing = true;
	private Vector2 ScreenSize = new Vector2(0.0f, 0.0f);
	private float xAspect = 1.0f;
	private float yAspect = 1.0f;
	
	void Start () {
		obj = gameObject.AddComponent<GUIText>();
		obj.enabled = false;
	}
	
	void Update () {
		// Must run before the font size line, because the CalcAspect call inside it sets
		// PixPerUnit. For example, fontSize 0.1 on 1920x1080 gives 108 pixels.
		CalcPosition();
		
		obj.text = text;
		obj.anchor = textOrientation;
		obj.font = font;
		obj.fontSize = Mathf.RoundToInt(fontSize*PixPerUnit);
		obj.fontStyle = fontStyle;
		obj.color = fontColor;
		tset.PosZ(transform, renderOrder);
		if(showing != obj.enabled)
			obj.enabled = showing;
	}

	void CalcAspect () {
		if(Screen.width > Screen.height){
			PixPerUnit = Screen.height;
			ScreenSize.x = (float)Screen.width / (float)Screen.height;
			ScreenSize.y = 1;
			xAspect = (float)Screen.width / (float)Screen.height;
			yAspect = 1;
		} else {
			PixPerUnit = Screen.width;
			ScreenSize.y = (float)Screen.height / (float)Screen.width;
			ScreenSize.x = 1;
			xAspect = 1;
			yAspect = (float)Screen.height / (float)Screen.width;
		}
	}

	void CalcPosition () {
		CalcAspect();
		Vector2 pos;;
		pos = new Vector2();
		
		// Both offsets are halved and divided by their aspect factor. On 1920x1080, position (0.2,
		// 0.1) with UpperLeft gives modX ≈ 0.056 and modY = 0.05, so pos ≈ (0.056, 0.95).
		var modX = position.x/2.0f/xAspect;
		var modY = position.y/2.0f/yAspect;
		
		// The anchor chooses the edge or centre that the offset is measured from; textOrientation
		// then sets how the text sits around that point.
		switch(positionOrientation){
		case TextAnchor.UpperLeft:
			pos = new Vector2(modX, (1.0f - modY));
			break;
		case TextAnchor.UpperRight:
			pos = new Vector2((1.0f - modX), (1.0f - modY));
			break;
		case TextAnchor.UpperCenter:
			pos = new Vector2(modX + 0.5f, (1.0f - modY));
			break;
		case TextAnchor.MiddleLeft:
			pos = new Vector2(modX, modY + 0.5f);
			break;
		case TextAnchor.MiddleRight:
			pos = new Vector2((1.0f - modX), modY + 0.5f);
			break;
		case TextAnchor.MiddleCenter:
			pos = new Vector2(modX + 0.5f, modY + 0.5f);
			break;
		case TextAnchor.LowerLeft:
			pos = new Vector2(modX, modY);
			break;
		case TextAnchor.LowerRight:
			pos = new Vector2((1.0f - modX), modY);
			break;
		case TextAnchor.LowerCenter:
			pos = new Vector2(modX + 0.5f, modY);
			break;
		}
		tset.PosX(transform, pos.x);
		tset.PosY(transform, pos.y);
	}
}
