using UnityEngine;

public class SlowScaleUp : MonoBehaviour {

	public float speed = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 naessa = transform.localScale;
		// Grows all axes by the same amount per second, so non-uniform starting proportions change
		// over time.
		naessa.x += Time.deltaTime * speed;
		naessa.y += Time.deltaTime * speed;
		naessa.z += Time.deltaTime * speed;

		transform.localScale = naessa;
	}
}
