/*
 * Freezes game time every frame and unfreezes it only while Space is held; on those frames the
 * object moves a hundredth of its remaining distance toward finalPos.
 */
using UnityEngine;

public class ClipZoomIn : MonoBehaviour {
    public Vector3 finalPos;

	// Use this for initialization
	void Start () {
        QualitySettings.vSyncCount = 1;
	}
	
	// Update is called once per frame
	void Update () {
        Time.timeScale = 0;

        if (Input.GetKey(KeyCode.Space)) {
            Time.timeScale = 1;
        }

        if (Time.timeScale > 0.5f) {
            Vector3 curPos = transform.position;

            curPos = Vector3.Lerp(curPos, finalPos, 0.01f);

            transform.position = curPos;
        }
	}
}
