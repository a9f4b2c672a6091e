using UnityEngine;

public class SlowScaleUp : MonoBehaviour {

	public float speed = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 scale = transform.localScale;
		// Grows all axes by the same amount per second, so non-uniform starting proportions change
		// over time.
		scale.x += Time.deltaTime * speed;
		scale.y += Time.deltaTime * speed;
		scale.z += Time.deltaTime * speed;

		transform.localScale = scale;
	}
}
