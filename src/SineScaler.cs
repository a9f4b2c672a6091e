/*
 * Pulses an object's scale between minSize and maxSize times the scale captured in Awake; Disable
 * restores that scale and stops updating.
 */
using UnityEngine;

public class SineScaler : MonoBehaviour {

	public float maxSize, minSize, speed;
	
	private float progress;
	
	private Vector3 initialScale;
	
	void Awake () {
		initialScale 						= transform.localScale;
	}
		
	// Update is called once per frame
	void Update () {
		progress += Time.deltaTime;
		
		// The sine is remapped to 0..1, so with min 1 and max 2 a sine of 0 gives a factor of 1.5.
		float newScale						= Mathf.Lerp(minSize, maxSize, Mathf.Sin(progress * speed) * 0.5f + 0.5f);
		
		tset.ScaleAll(transform, initialScale.x * newScale, initialScale.y * newScale, initialScale.z * newScale);
	}
	
	public void Disable(){
		transform.localScale 				= initialScale;
		enabled 							= false;
	}
}
