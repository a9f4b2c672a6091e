using UnityEngine;

public class PaddleTrailerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        // Moves and turns slowly in local space, independent of frame rate.
        transform.Translate(0,0.1f * Time.deltaTime,0);
        transform.Rotate(0,-3f * Time.deltaTime, 0);
	
	}
}
