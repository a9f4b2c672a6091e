using UnityEngine;

public class MenuCamController : MonoBehaviour {

	float time;

	Vector3[] positions;
	Quaternion[] rotations;

	GameObject floor;

	MenuCamPosition curPos;

	void Start () {
		// The random start phase makes the floor's sway begin from a different point on each
		// launch.
		time = Random.Range(0, 2f*Mathf.PI);

		// This runs before the first Update, so MoveCamera always has arrays to index.
		InitializeIdealTransforms();

		floor = GameObject.Find("MenuFloor");
	}

	void Update () {
		RotateFloor();
		MoveCamera();
	}

	public void SetIdealPosition(MenuCamPosition position) {
		curPos = position;
	}

	void RotateFloor() {
		time += Time.deltaTime * 0.01f;
		Vector3 floorPos = floor.transform.position;
		floorPos.x = Mathf.Sin(time) * 10;
		floorPos.z = Mathf.Cos(time) * 10;

		floor.transform.Rotate(new Vector3(0,0,Time.deltaTime * 3));
	}

	void MoveCamera() {
		// The arrays are indexed by the MenuCamPosition value, so each enum value must equal the
		// slot filled for its viewpoint in InitializeIdealTransforms.
		Vector3 idealPos = positions[(int)curPos];
		Quaternion idealRot = rotations[(int)curPos];

		// Each frame closes 10% of the remaining gap, so the glide speed depends on frame rate.
		transform.localPosition = tools.Lerp(transform.localPosition, idealPos, 0.1f);
		transform.localRotation = tools.Lerp(transform.localRotation, idealRot, 0.1f);
	}

	public void ResetCamera() {
		// The camera snaps to the reset viewpoint, then glides from there towards the viewpoint
		// stored for Main.
		transform.localPosition = positions[0];
		transform.localRotation = rotations[0];

		curPos = MenuCamPosition.Main;
	}

	//Logic based
	void InitializeIdealTransforms() {
		// The size 10 must cover every MenuCamPosition value, or MoveCamera throws
		// IndexOutOfRangeException.
		positions = new Vector3[10];
		rotations = new Quaternion[10];

		GameObject temp;
		// Every named object must exist in the scene, because a failed Find returns null and
		// reading its transform throws.
		temp = GameObject.Find("ResetPoint");
		positions[0] = temp.transform.localPosition;
		rotations[0] = temp.transform.localRotation;

		temp = GameObject.Find("MainMenu");
		positions[1] = temp.transform.localPosition;
		rotations[1] = temp.transform.localRotation;

		temp = GameObject.Find("InfoMenu");
		positions[2] = temp.transform.localPosition;
		rotations[2] = temp.transform.localRotation;

		temp = GameObject.Find("OptionsMenu");
		positions[3] = temp.transform.localPosition;
		rotations[3] = temp.transform.localRotation;

		temp = GameObject.Find("UpgradeMenu");
		positions[4] = temp.transform.localPosition;
		rotations[4] = temp.transform.localRotation;

		temp = GameObject.Find("LeagueMenu");
		positions[5] = temp.transform.localPosition;
		rotations[5] = temp.transform.localRotation;


		temp = GameObject.Find("ZoomOutPoint");
		positions[6] = temp.transform.localPosition;
		rotations[6] = temp.transform.localRotation;

		temp = GameObject.Find("BallUpgradeMenu");
		positions[7] = temp.transform.localPosition;
		rotations[7] = temp.transform.localRotation;

		temp = GameObject.Find("PaddleUpgradeMenu");
		positions[8] = temp.transform.localPosition;
		rotations[8] = temp.transform.localRotation;

		temp = GameObject.Find("LeagueUnlockMenu");
		positions[9] = temp.transform.localPosition;
		rotations[9] = temp.transform.localRotation;
	}
}
