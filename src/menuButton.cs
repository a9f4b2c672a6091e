using UnityEngine;


public class MenuButton {

	public GameObject button;
	public GameObject reflection;
	public float glow = 1;
	public float glowIdeal = 1;

	public float flickerMod;

	public bool grayed;
	public bool visible = true;
	public bool mute;
	public bool flickerEnabled = true;

	public float alpha = 1;
	
	string buttonObjectName;

	bool wasScreenTouchedLastFrame;
	bool wasButtonTouchedLastFrame;
	bool isActiveButton;//True means that the button was initialized by a press on it

	bool trigger;

	SoundType sound;

	public MenuButton(string buttonName, string reflectionName, SoundType soundType) {
		button = UnityEngine.GameObject.Find(buttonName);
		buttonObjectName = buttonName;
		reflection = UnityEngine.GameObject.Find(reflectionName);
		sound = soundType;
	}

	public bool IsTriggered(string raycastHitName, bool enabled) {
		// A disabled button still runs until its glow settles, so a flash can fade out.
		if (!enabled && glow <= 1.05f) return false;

		//Bools from the inputs
		bool screenUntouched = raycastHitName == "released";
		// "released" is the hit name meaning no touch at all, so a button must never be named
		// that.
		bool buttonTouched = raycastHitName == buttonObjectName;

		//If the player has just touched down
		if (buttonTouched && !wasScreenTouchedLastFrame) {
			if (enabled) {
				glow = 2;
			}
			isActiveButton = true;

			//Sounds
			if (enabled) {
				if (!grayed && !mute) {
					aud.Play(sound);
				} else if (!mute) {
					aud.Play(SoundType.Disabled);
				}
			}
		}

		glowIdeal = 1;

		//Visuals
		if (isActiveButton && !screenUntouched && buttonTouched) {
			glowIdeal = 1.7f;
		}

		//Trigger
		trigger = false;
		// The button fires on the frame the finger lifts, and only if it was still over the button
		// on the frame before.
		if (isActiveButton && wasButtonTouchedLastFrame && screenUntouched) {
			trigger = true;
			isActiveButton = false;
		}

		//In case
		if (!wasScreenTouchedLastFrame && screenUntouched) {
			trigger = false;
			isActiveButton = false;
		}

		//Update bools
		wasButtonTouchedLastFrame = buttonTouched;
		wasScreenTouchedLastFrame = !screenUntouched;

		//Flicker
		if (Random.Range(0.0f, 1.0f) < 0.01f && flickerEnabled) {
			flickerMod = 1;
		} else {
			flickerMod = tools.Lerp(flickerMod, 0, 0.02f);
		}

		//Glow tools
		if (!enabled) {
			glowIdeal = 1;
		}
		glow = tools.Lerp(glow, glowIdeal, 0.1f);


		//Glow and flicker
		if (glow > 1.05f || glow < 0.95f || flickerMod > 0.005f) {
			button.renderer.material.SetFloat("_Alpha",(glow + flickerMod) * alpha);
			reflection.renderer.material.SetFloat("_Alpha", glow * alpha);
		}

		//Visible or not (alpha stuff)
		float visibleFloat = visible?1:0;
		alpha = tools.Lerp(alpha, visibleFloat, 0.2f);

		//Disabling the collider
		if (Mathf.Abs(alpha - visibleFloat) < 0.01f) {
			//Set the alpha and shut off the collider if the button is invisible.
			alpha = visibleFloat;
			// The collider turns off only once the button is fully hidden, so a fading button
			// still takes touches.
			if (alpha < 0.001f) {
				button.collider.enabled = false;
			}
		} else {
			//Turn on the collider and the button visuals
			button.collider.enabled = true;
			button.renderer.material.SetFloat("_Alpha", alpha);
			reflection.renderer.material.SetFloat("_Alpha", alpha);
		}

		//Trigger event
		return (trigger && enabled);
	}

	//Call this to:
	//A. Change the material of the button (material)
	//B. Change the material of the reflection (reflectionMaterial)
	public void ChangeMaterials(Material primaryMaterial, Material reflectionMaterial) {
		button.renderer.material = primaryMaterial;
		reflection.renderer.material = reflectionMaterial;
	}

	//Call this to create a flash animation
	public void MakeGlow() {
		glow = 2;
	}
}
