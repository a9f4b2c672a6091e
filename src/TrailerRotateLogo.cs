using UnityEngine;

public class TrailerRotateLogo : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Eases toward no rotation only while time runs; the fixed 1% per frame depends on the
        // frame rate.
        if (Time.timeScale > 0.5f) {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 0.01f);
        }
    }
}
