/*
 * Moves an object around its starting local position, offset on each axis by the sin vector times
 * the sine and the cos vector times the cosine of speed-scaled time.
 */
using UnityEngine;

public class SineWaver : MonoBehaviour {

	public Vector3 sin, cos;
	public float speed;
	
	private float progress;
	
	private Vector3 origPosition;

	// Use this for initialization
	void Start () {
		// The origin is captured once here, and Update rewrites the local position every frame
		// relative to it.
		origPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		progress += Time.deltaTime * speed;
		
		float sinVal = Mathf.Sin(progress);
		float cosVal = Mathf.Cos(progress);
		
		tset.PosLocAll(transform, origPosition.x + sin.x * sinVal + cos.x * cosVal, 
							 origPosition.y + sin.y * sinVal + cos.y * cosVal, 
							 origPosition.z + sin.z * sinVal + cos.z * cosVal
		);
	}
}
