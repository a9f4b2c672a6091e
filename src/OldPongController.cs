/*
 * Moves the object back and forth on the line between two fixed points, taking 1.5 seconds each
 * way, by ramping timer between 0 and 1 and lerping the position from it.
 */
using UnityEngine;

public class OldPongController : MonoBehaviour {

    private float timer = 0;
    private bool goingDown = false;

    private Vector3 topPoint = new Vector3(3.298774f, 5.503174f, 0),
        bottomPoint = new Vector3(2.002539f, -3.384178f, 0);
	
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (goingDown) {
            timer -= Time.deltaTime / 1.5f;
            if (timer < 0) {
                goingDown = false;
            }
        }
        else {
            timer += Time.deltaTime / 1.5f;
            if (timer > 1) {
                goingDown = true;
            }
        }

        // Vector3.Lerp clamps timer, so the small overshoot past 0 or 1 on a turning frame leaves
        // the object at the endpoint.
        transform.position = Vector3.Lerp(bottomPoint, topPoint, timer);
	
	}

}
