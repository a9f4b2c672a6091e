/*
 * Drives one purchasable ball button built from scene objects found by name: a base sprite, a ball
 * sprite, a bright overlay for each, and name and price labels. Update must run once per frame. It
 * reads touch and mouse input, sets a one-frame trigger flag, and fades the sprites and labels.
 * IsTriggered then reads and clears that flag. SetGray and SetBallUnlocked block input and dim
 * parts, and ResetPrice rewrites the price text.
 */
using UnityEngine;

public class InGameBallButton{
	
	public bool		activateOnRelease = true;

	public bool visible;
	public bool labelGrayed;
	
	private TextAnchor		positionAnchor;

	private float			touchXScaleVal;

	private UIElement		element;
	private UIElement		elementBright;
	private UIElement		elementBall;
	private UIElement		elementBallBright;
	private UILabelNew		lblName;
	private UILabelNew		lblPrice;
	
	private int				activeTouchID;
	private bool			isActive;
	private bool			isHighlighted;
	private bool			isTriggered;

	private bool			isUnlocked = true;

	private float			highlightBrightness;
	private float			primarySpriteAlpha;

	private bool			isGray;
	
	/// <summary>
	/// Every name must match an active scene object carrying the component, since GameObject.Find
	/// skips inactive objects and a miss makes GetComponent throw; Credits becomes the initial
	/// price text.
	/// </summary>
	public InGameBallButton(string elementName, string elementBrightName, string elementBallName, string elementBallBrightName,  string labelName, string labelPrice, float touchXScale, int Credits){

		element				= GameObject.Find(elementName).GetComponent<UIElement>();
		elementBright		= GameObject.Find(elementBrightName).GetComponent<UIElement>();
		elementBall			= GameObject.Find(elementBallName).GetComponent<UIElement>();
		elementBallBright	= GameObject.Find(elementBallBrightName).GetComponent<UIElement>();
		lblName				= GameObject.Find(labelName).GetComponent<UILabelNew>();
		lblPrice			= GameObject.Find(labelPrice).GetComponent<UILabelNew>();

		ResetPrice(Credits);

		touchXScaleVal = touchXScale;

	}


	public void Update(){

		// The trigger lasts only for the frame it was set in, so IsTriggered must be polled after
		// Update in that same frame.
		isTriggered = false;

		for(int i=0;i<Input.touchCount;i++){
			Touch touch = Input.touches[i];

			// A press only captures the button when it is idle, shown, more than half faded in,
			// not gray, unlocked and inside the base sprite; its fingerId then ties all later
			// phases to that finger.
			if(touch.phase == TouchPhase.Began && !isActive && visible && primarySpriteAlpha > 0.5f && !isGray && isUnlocked && touchContained(touch.position)){

				isActive		=	true;
				activeTouchID	=	touch.fingerId;
				isHighlighted 	= 	true;
			}

			if(isActive && activeTouchID == touch.fingerId){
				
				// Sliding off the button unhighlights it and sliding back relights it, without
				// releasing the capture.
				if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved){
					isHighlighted = touchContained(touch.position);
				}
				
				// Release fires only if the finger lifts inside the base sprite, so dragging off
				// and letting go cancels the press.
				if(touch.phase == TouchPhase.Ended){
					if(touchContained(touch.position)){
						isTriggered = true;
					}
					
					isHighlighted = false;
					isActive = false;
				}
				
				// A cancelled touch lets go of the button without firing it.
				if(touch.phase == TouchPhase.Canceled){
					isHighlighted = false;
					isActive = false;
				}
			}
		}

		// Mouse Mode!
		bool mouseAvail = 
			Application.platform == RuntimePlatform.WindowsEditor 	|| 
			Application.platform == RuntimePlatform.WindowsWebPlayer 	|| 
			Application.platform == RuntimePlatform.OSXWebPlayer
		;
		
		// Mouse input fires on press rather than release and sets the highlight, which the
		// mouse-up check below clears only in the Windows editor.
		if(Input.GetMouseButtonDown(0) && mouseAvail && visible && primarySpriteAlpha > 0.5f && !isGray && isUnlocked){
			if(touchContained(new Vector2(Input.mousePosition.x, Input.mousePosition.y))){
				isTriggered = true;
				isHighlighted = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0) && Application.platform == RuntimePlatform.WindowsEditor && visible){
			isHighlighted = false;
		}


		// A locked ball zeroes the alpha of the ball sprite, its bright overlay and both labels,
		// while the base sprite and its overlay still show.
		float unlockBrightness = 1.0f;

		if( ! isUnlocked){
			unlockBrightness = 0.0f;
		}
		
		// The highlight snaps to full while held, then after release decays through tools.Lerp
		// with factor 0.1 each frame.
		if(isHighlighted && visible){
			highlightBrightness = 1.0f;
		}else{
			highlightBrightness = tools.Lerp(highlightBrightness, 0.0f, 0.1f);
		}
		
		elementBright.ColorMod = new Color(1.0f, 1.0f, 1.0f, highlightBrightness);
		elementBallBright.ColorMod = new Color(1.0f, 1.0f, 1.0f, highlightBrightness * unlockBrightness);
		
		// Fading in uses factor 0.1 and fading out 0.2, so the button hides faster than it
		// appears.
		if(visible){
			primarySpriteAlpha = tools.Lerp(primarySpriteAlpha, 1.0f, 0.1f);
		}else{
			primarySpriteAlpha = tools.Lerp(primarySpriteAlpha, 0.0f, 0.2f);
		}
		
		element.ColorMod = new Color(0.5f, 0.5f, 0.5f, primarySpriteAlpha * 0.5f);
		elementBall.ColorMod = new Color(0.5f, 0.5f, 0.5f, primarySpriteAlpha * unlockBrightness * 0.5f);
		
		lblName.fontColor.a = primarySpriteAlpha * unlockBrightness;
		lblPrice.fontColor.a = primarySpriteAlpha * unlockBrightness;
		
		// Objects stay active while either the fade or the highlight is above 0.05, so the
		// highlight can finish decaying after the button is hidden.
		SetObjectsEnabled(primarySpriteAlpha > 0.05f || highlightBrightness > 0.05f);
	}
	
	/// <summary>
	/// Read-and-clear: a second call in the same frame returns false.
	/// </summary>
	public bool IsTriggered(){
		bool triggered = isTriggered;
		isTriggered = false;
		return triggered;
	}
	
	
	
	private Vector2 PixelToYoda(Vector2 PixelCoords){
		
		float widthRatio					= Screen.width / (float)Screen.height;
		return new Vector2(PixelCoords.x / Screen.height * 2.0f - widthRatio, PixelCoords.y / Screen.height * 2.0f - 1.0f);
	}
	
	private bool touchContained(Vector2 pixelCoords){
		return element.InsideRect(pixelCoords);
	}

	/// <summary>
	/// Gray blocks presses in Update; the zero alpha set here is replaced by the fade alpha on the
	/// next Update.
	/// </summary>
	public void SetGray(bool IsGray){
		isGray = IsGray;

		if(IsGray){
			Color greyBlock = new Color(0.4f, 0.4f, 0.4f, 0);

			lblName.fontColor = greyBlock;
			lblPrice.fontColor = greyBlock;
		}else{
			Color cyanBlock = new Color(0.0f, 1.0f, 1.0f, 0);
			
			lblName.fontColor = cyanBlock;
			lblPrice.fontColor = cyanBlock;
		}
	}

	public void SetBallUnlocked(bool IsUnlocked){
		isUnlocked = IsUnlocked;
	}

	/// <summary>
	/// Deactivating while highlighted drops the highlight so a reshown button does not start lit.
	/// </summary>
	private void SetObjectsEnabled(bool isEnabled){
		element.gameObject.SetActive(isEnabled);
		elementBright.gameObject.SetActive(isEnabled);
		elementBall.gameObject.SetActive(isEnabled);
		elementBallBright.gameObject.SetActive(isEnabled);
		lblName.gameObject.SetActive(isEnabled);
		lblPrice.gameObject.SetActive(isEnabled);

		if(isHighlighted && !isEnabled){
			isHighlighted = false;
		}
	}

	/// <summary>
	/// For example, a price of 250 shows as "250 C".
	/// </summary>
	public void ResetPrice(int newPrice){
		lblPrice.text = newPrice.ToString() + " C";
	}
}
