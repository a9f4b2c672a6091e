/*
 * Turns a set of UI graphics and labels into a pressable button. Update reads touches and, on the
 * listed desktop and web platforms, the mouse; it latches click and touchdown flags and refreshes
 * each part's visibility. The owner then polls the Was methods and calls Draw. Hit tests use
 * clickObject's rectangle from its last draw, so it must have been drawn before presses can
 * register.
 */
using UnityEngine;

public class UIButton {
	
	private UIGraphic[] normalObject;
	private UIGraphic[] glowObject;
	private UIText[] label;
	
	private Rect rect;
	private UIGraphic clickObject;
	private bool clicked;
	private bool isTouchdown;
	private bool isTouchdownDisabled;
	private bool isGlow;
	/// <summary>
	/// fingerId of the touch that began inside the button, or -1 when none is tracked.
	/// </summary>
	private int activeTouchID=-1;
	public bool enabled=true;
	public bool visible;
	
	public bool soloFirstGraphic;
	
	public UIButton(UIGraphic[] normalObjects, UIGraphic[] glowObjects, UIText[] labels, UIGraphic clickObject_)
	{
		normalObject=normalObjects;
		glowObject=glowObjects;
		label=labels;
		clickObject=clickObject_;
	}
	
	
	public void Update()	
	{
		// Touchdown flags only last for the frame that sets them, unlike clicked, which stays
		// latched until WasClicked reads it.
		isTouchdown=false;
		isTouchdownDisabled=false;
		for(int i=0; i<Input.touchCount; ++i) //look through all ontouch events - check for hits on buttons
		{
			Touch queriedTouch = Input.touches[i];
			if(visible && enabled)
			{
				if (queriedTouch.phase == TouchPhase.Began && InsideRect(queriedTouch.position)) //newly touching
				{
					activeTouchID=queriedTouch.fingerId; //activate button with this touch index
					isGlow=true; //this finger inside button
					isTouchdown=true;
				}
				else //update the 'currently active' finger if it's inside or released or left the button
				{
					// Only the finger that began inside drives glow and release; that finger
					// ending inside sets clicked even if it slid out and back in.
					if(activeTouchID==queriedTouch.fingerId)
					{
						if(queriedTouch.phase==TouchPhase.Moved || queriedTouch.phase==TouchPhase.Stationary)
						{
							isGlow=InsideRect(queriedTouch.position);
						}
						if(queriedTouch.phase==TouchPhase.Ended)
						{
							isGlow=false;
							activeTouchID=-1;
							if(InsideRect(queriedTouch.position))
							{
								clicked=true;
							}
						}
					}
				}
			}
			else //recover from clean button disabling
			{
				// Hiding or disabling drops the tracked finger, so a touch that ends after the
				// button is re-enabled cannot click.
				activeTouchID=-1;
				isGlow=false;
				if (queriedTouch.phase == TouchPhase.Began && InsideRect(queriedTouch.position)) //newly touching
				{
					isTouchdownDisabled=true;
				}
			}
		}
		//same as above, but for mouse
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform==RuntimePlatform.OSXWebPlayer || Application.platform==RuntimePlatform.WindowsPlayer )
		{
			if(Input.GetMouseButtonDown(0))
			{
				Vector2 queriedTouch =new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				if(InsideRect(queriedTouch) && visible) //newly touching
				{
					if(enabled)
					{
						isTouchdown=true;
						isGlow=true;
					}
					else
					{
						isTouchdownDisabled=true;
					}
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				Vector2 queriedTouch =new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				// The release need not follow a press on this button; any left release inside
				// counts as a click.
				if(InsideRect(queriedTouch) && visible && enabled)
				{
					isGlow=false;
					clicked=true;
				}
			}
			else 
			{
				// On these platforms, any frame without a press or release clears glow, including
				// glow set by a touch above.
				isGlow=false;
			}
		}

		for(int i=0;i<normalObject.Length;i++)
		{
			normalObject[i].visible=visible;
			
			// With soloFirstGraphic set, only the first normal graphic shows; glows and labels
			// stay hidden.
			if(soloFirstGraphic && i > 0) normalObject[i].visible=false;
			normalObject[i].UpdateVisibility();
		}
		for(int i=0;i<glowObject.Length;i++)
		{
			glowObject[i].visible=isGlow && visible;
			if(soloFirstGraphic) glowObject[i].visible=false;

			glowObject[i].UpdateVisibility();
		}
		for(int i=0;i<label.Length;i++)
		{
			label[i].visible=visible;
			if(soloFirstGraphic) label[i].visible=false;
			label[i].UpdateVisibility();
		}
	}
	
	public void Draw()
	{
		for(int i=0;i<normalObject.Length;i++)
		{
			normalObject[i].Draw();
		}
		for(int i=0;i<glowObject.Length;i++)
		{
			glowObject[i].Draw();
		}
		for(int i=0;i<label.Length;i++)
		{
			label[i].Draw();
		}
	}
	
	/// <summary>
	/// Reads and clears the flag, so only the first caller per click sees true.
	/// </summary>
	public bool WasClicked ()
	{
		bool result = clicked;
		clicked = false;
		return result;
	}
	public bool WasTouchdown ()
	{
		bool result = isTouchdown;
		isTouchdown = false;
		return result;
	}
	
	
	public bool WasTouchdownDisabled ()
	{
		bool result = isTouchdownDisabled && visible;
		isTouchdownDisabled = false;
		return result;
	}
	
	public bool InsideRect (Vector2 PixelCoords)
	{
		// Input positions start at the bottom-left while GUI rectangles start at the top-left, so
		// y is flipped using Screen.height.
		return clickObject.GetScreenCoords().Contains (new Vector2(PixelCoords.x, Screen.height-PixelCoords.y) );
	}
	
	public void SetLabelText (int labelNumber, string text)
	{
		if(labelNumber<label.Length) label[labelNumber].text=text;
	}
	
	
	public void SetColor (Color col)
	{
		
		for(int i=0;i<normalObject.Length;i++)
		{
			normalObject[i].colorMod=col;

		}
		for(int i=0;i<glowObject.Length;i++)
		{
			glowObject[i].colorMod=col;

		}
		for(int i=0;i<label.Length;i++)
		{

			label[i].colorMod=col;
		}
		
	}
	public void SetLabelColor (int labelNumber, Color col)
	{
		// Keeps the label's current eased alpha and replaces only its colour, unlike SetColor,
		// which also overwrites alpha.
		label[labelNumber].colorMod = swatch.alphaSet(col,label[labelNumber].colorMod.a);
	}
	
}
