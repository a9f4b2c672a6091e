/*
 * Shows Tex as a GUITexture that Start adds to this object. On the first Update it sizes and
 * positions the texture once, against the screen corner, edge or centre chosen by Anchor.
 * CalcAspect must run before SetTransform, because it sets the PixPerUnit, aspect and TexSize
 * values that the layout reads. Every Update copies ColorMod onto the texture and mirrors Showing
 * into its enabled flag. Once Showing is false the component disables itself, so Update stops
 * until something re-enables it. InsideRect tests against the viewport rectangle that SetTransform
 * caches, so it depends on the first Update having run.
 */
using UnityEngine;
using System;

public class UIElement : MonoBehaviour {
	public Texture Tex;
	private Vector2 TexSize = new Vector2(0.0f, 0.0f);
	public float X;
	public float Y;
	public TextAnchor Anchor;
	public float Scale = 0.5f;
	private float PixPerUnit;
	private bool ThinSideVertical;
	private GUITexture obj;
	private Rect ScreenCoords;
	/// <summary>
	/// Centre position and size of the element as 0..1 screen fractions, cached by SetTransform for
	/// InsideRect.
	/// </summary>
	private Rect YodaCoords;
	private float xAspect = 1.0f;
	private float yAspect = 1.0f;
	private Vector2 ScreenSize = new Vector2(0.0f, 0.0f);
	private bool transformCalced = false;
	public float RenderOrder;

	public bool Showing = true;
	public Color ColorMod = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	void Start () {
		obj = gameObject.AddComponent<GUITexture>();
		obj.texture = Tex;
		obj.color = ColorMod;
	}

	void Update () {
		// Layout runs only once, so later changes to X, Y, Scale, Anchor or the screen size do not
		// move the element.
		if(!transformCalced){
			SetTransform();
			transformCalced = true;
			tset.PosZ(transform, RenderOrder);
		}
		obj.color = ColorMod;
		if(Showing != obj.enabled)
			obj.enabled = Showing;
		if(!Showing)
			enabled = false;
	}

	public bool InsideRect(Vector2 PixelCoords){
		Vector2 p1;
		p1.x = PixelCoords.x / Screen.width;
		p1.y = PixelCoords.y / Screen.height;
		// The pixel point is now a 0..1 fraction, but YodaCoords holds a centre, so the copy is
		// shifted back by half its size to a corner before Contains. With pos (0.28, 0.75) and
		// size (0.56, 0.5), the tested box spans x 0..0.56 and y 0.5..1.
		Rect r1 = new Rect(YodaCoords);
		r1.x -= r1.width/2;
		r1.y -= r1.height/2;

		return r1.Contains(p1);
	}

	void SetTransform () {
		CalcAspect();
		Vector2 pos;;
		pos = new Vector2();

// SET AND GET SIZE
		float aspect = (float)Tex.width / (float)Tex.height;
		// Width is the texture's aspect times Scale, divided by xAspect so the texture keeps its
		// proportions on wide screens. For example, a 256x128 texture with Scale 0.5 on 1920x1080
		// gives sx = 0.5*2/1.78 ≈ 0.56 and sy = 0.5.
		float sx = Scale * aspect / xAspect;
		float sy = Scale;
		tset.ScaleX(transform, sx);
		tset.ScaleY(transform, sy);

		// Offsets become viewport fractions through the same aspect factors; Y is also halved here
		// while X is not.
		var modX = X/xAspect;
		var modY = Y/2.0f/yAspect;

		// Each case turns the anchor-relative offset into the element's centre: left and lower
		// cases add half the size, while right and upper cases subtract it from 1. With UpperLeft,
		// X = Y = 0 and the sizes above, pos = (0.28, 0.75).
		switch(Anchor){
		case TextAnchor.UpperLeft:
			pos = new Vector2(modX + sx/2, (1.0f - modY) - sy/2);
			break;
		case TextAnchor.UpperRight:
			pos = new Vector2((1.0f - modX) - sx/2, (1.0f - modY) - sy/2);
			break;
		case TextAnchor.UpperCenter:
			pos = new Vector2(modX + 0.5f, (1.0f - modY) - sy/2);
			break;
		case TextAnchor.MiddleLeft:
			pos = new Vector2(modX + sx/2, modY + 0.5f);
			break;
		case TextAnchor.MiddleRight:
			pos = new Vector2((1.0f - modX) - sx/2, modY + 0.5f);
			break;
		case TextAnchor.MiddleCenter:
			pos = new Vector2(modX + 0.5f, modY + 0.5f);
			break;
		case TextAnchor.LowerLeft:
			pos = new Vector2(modX + sx/2, modY + sy/2);
			break;
		case TextAnchor.LowerRight:
			pos = new Vector2((1.0f - modX) - sx/2, modY + sy/2);
			break;
		case TextAnchor.LowerCenter:
			pos = new Vector2(modX + 0.5f, modY + sy/2);
			break;
		}
		tset.PosX(transform, pos.x);
		tset.PosY(transform, pos.y);
		YodaCoords.x = pos.x;
		YodaCoords.y = pos.y;
		YodaCoords.width = sx;
		YodaCoords.height = sy;

		// Pixel rectangle with a negative height; GetScreenCoords returns it.
		ScreenCoords.x = pos.x*PixPerUnit*xAspect;
		ScreenCoords.y = pos.y*yAspect;
		ScreenCoords.y *= PixPerUnit;
		ScreenCoords.width = Scale*TexSize.x*PixPerUnit;
		ScreenCoords.height = -Scale*TexSize.y*PixPerUnit;
	}

	void CalcAspect () {
		// The shorter screen side becomes one unit. On 1920x1080, PixPerUnit is 1080, xAspect is
		// about 1.78 and yAspect is 1.
		if(Screen.width > Screen.height){
			PixPerUnit = Screen.height;
			ScreenSize.x = (float)Screen.width / (float)Screen.height;
			ScreenSize.y = 1;
			ThinSideVertical = true;
			xAspect = (float)Screen.width / (float)Screen.height;
			yAspect = 1;
		} else {
			PixPerUnit = Screen.width;
			ScreenSize.y = (float)Screen.height / (float)Screen.width;
			ScreenSize.x = 1;
			ThinSideVertical = false;
			xAspect = 1;
			yAspect = (float)Screen.height / (float)Screen.width;
		}
		// TexSize scales the texture so that the side lying along the screen's short side is 1.
		if(ThinSideVertical){
			TexSize.y = 1;
			TexSize.x = (float)Tex.width / Tex.height;
		} else {
			TexSize.x = 1;
			TexSize.y = (float)Tex.height / Tex.width;
		}
	}

	/// <summary>
	/// Lays the rectangle out in short-side units measured from the anchor, then scales all four
	/// values to pixels by PixPerUnit.
	/// </summary>
	void CalcScreenCoords () {
		ScreenCoords.width = Scale*TexSize.x;
		ScreenCoords.height = -Scale*TexSize.y;

		switch(Anchor){
		case TextAnchor.UpperLeft:
			ScreenCoords.x = X;
			ScreenCoords.y = Y;
			break;
		case TextAnchor.UpperRight:
			ScreenCoords.x = ScreenSize.x - X - ScreenCoords.width;
			ScreenCoords.y = Y;
			break;
		case TextAnchor.UpperCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + X - ScreenCoords.width/2.0f;
			ScreenCoords.y = Y;
			break;

		case TextAnchor.MiddleLeft:
			ScreenCoords.x = X;
			ScreenCoords.y = ScreenSize.y - Y - ScreenCoords.height;
			break;
		case TextAnchor.MiddleRight:
			ScreenCoords.x = ScreenSize.x - X - ScreenCoords.width;
			ScreenCoords.y = ScreenSize.y - Y - ScreenCoords.height;
			break;
		case TextAnchor.MiddleCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + X - ScreenCoords.width/2.0f;
			ScreenCoords.y = ScreenSize.y - Y - ScreenCoords.height;
			break;

		case TextAnchor.LowerLeft:
			ScreenCoords.x = X;
			ScreenCoords.y = ScreenSize.y/2.0f + Y - ScreenCoords.height/2.0f;
			break;
		case TextAnchor.LowerRight:
			ScreenCoords.x = ScreenSize.x - X - ScreenCoords.width;
			ScreenCoords.y = ScreenSize.y/2.0f + Y - ScreenCoords.height/2.0f;
			break;
		case TextAnchor.LowerCenter:
			ScreenCoords.x = ScreenSize.x/2.0f + X - ScreenCoords.width/2.0f;
			ScreenCoords.y = ScreenSize.y/2.0f + Y - ScreenCoords.height/2.0f;
			break;
		}
		ScreenCoords.x *= PixPerUnit;
		ScreenCoords.y *= PixPerUnit;
		ScreenCoords.width *= PixPerUnit;
		ScreenCoords.height *= PixPerUnit;
	}

	public Rect GetScreenCoords () {
		return ScreenCoords;
	}
}
