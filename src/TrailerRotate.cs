using UnityEngine;

public class TrailerRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Ten degrees per second around local Z.
        transform.Rotate(0, 0, Time.deltaTime * 10);
	}
}
