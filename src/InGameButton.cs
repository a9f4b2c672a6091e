/*
 * Drives a simple labelled button made of a base sprite, a bright overlay and a label, all found
 * by name. Update is called each frame. It tracks one captured finger, sets a one-frame trigger
 * flag and fades the parts in or out following visible. IsTriggered reads and clears that flag.
 */
using UnityEngine;

public class InGameButton{
	
	public bool	activateOnRelease = true;

	public bool visible;
	
	private TextAnchor		positionAnchor;

	private UIElement		element;
	private UIElement		elementBright;
	private UILabelNew		label;
	
	private int				activeTouchID;
	private bool			isActive;
	private bool			isHighlighted;
	private bool			isTriggered;
	
	private float			highlightBrightness;
	private float			primarySpriteAlpha;
	
	/// <summary>
	/// Each name must resolve to an active scene object with the component, since GameObject.Find
	/// skips inactive ones and a miss makes GetComponent throw.
	/// </summary>
	public InGameButton(string elementName, string elementBrightName, string labelName, Rect touchArea_){

		element			= GameObject.Find(elementName).GetComponent<UIElement>();
		elementBright	= GameObject.Find(elementBrightName).GetComponent<UIElement>();
		label			= GameObject.Find(labelName).GetComponent<UILabelNew>();

	}


	public void Update(){

		isTriggered = false;

		for(int i=0;i<Input.touchCount;i++){
			Touch touch = Input.touches[i];

			// Only an idle, visible button captures a touch that begins inside the base sprite,
			// and there is no fade-in threshold here.
			if(touch.phase == TouchPhase.Began && !isActive && visible && touchContained(touch.position)){

				isActive		=	true;
				activeTouchID	=	touch.fingerId;
				isHighlighted 	= 	true;
			}

			if(isActive && activeTouchID == touch.fingerId){

				if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved){
					isHighlighted = touchContained(touch.position);
				}

				// Lifting inside fires; lifting outside just releases the capture.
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

		// Mouse presses fire immediately and leave the highlight unset.
		if(Input.GetMouseButtonDown(0) && mouseAvail && visible){
			if(touchContained(new Vector2(Input.mousePosition.x, Input.mousePosition.y))){
				isTriggered = true;
			}
		}


		// The overlay peaks at half alpha while held, then decays through tools.Lerp with factor
		// 0.1 each frame.
		if(isHighlighted && visible){
			highlightBrightness = 0.5f;
		}else{
			highlightBrightness = tools.Lerp(highlightBrightness, 0.0f, 0.1f);
		}

		elementBright.ColorMod = new Color(0.5f, 0.5f, 0.5f, highlightBrightness);

		if(visible){
			primarySpriteAlpha = tools.Lerp(primarySpriteAlpha, 1.0f, 0.1f);
		}else{
			primarySpriteAlpha = tools.Lerp(primarySpriteAlpha, 0.0f, 0.2f);
		}

		element.ColorMod = new Color(0.5f, 0.5f, 0.5f, primarySpriteAlpha * 0.5f);

		label.fontColor.a = primarySpriteAlpha;



		// Only the main fade decides activation, so a hidden button can deactivate its overlay
		// before the highlight decay ends.
		SetObjectsEnabled(primarySpriteAlpha > 0.05f);
	}


	/// <summary>
	/// Clears on read, so only the first caller in a frame sees true.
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

	private void SetObjectsEnabled(bool isEnabled){
		element.transform.gameObject.SetActive(isEnabled);
		elementBright.transform.gameObject.SetActive(isEnabled);
		label.gameObject.SetActive(isEnabled);
	}
}
