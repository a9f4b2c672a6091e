/*
 * Moves the menu camera between fixed viewpoints while spinning the menu floor. Start reads each
 * named viewpoint object once and stores its local position and rotation in two arrays indexed by
 * MenuCamPosition. Update then moves the camera each frame toward the entry chosen by curPos.
 * Callers choose a target with SetIdealPosition, or call ResetCamera to jump to the startup point
 * and then head for the main menu.
 */
using UnityEngine;

public class MenuCamController : MonoBehaviour {

	float time;

	/// <summary>
	/// These parallel arrays have length 10 and are indexed by the int value of MenuCamPosition, so
	/// any enum value of 10 or more would throw.
	/// </summary>
	Vector3[] positions;
	Quaternion[] rotations;

	GameObject floor;

	/// <summary>
	/// This is the target viewpoint, and it holds the enum's zero value until SetIdealPosition or
	/// ResetCamera runs.
	/// </summary>
	MenuCamPosition curPos;

	void Start () {
		time = Random.Range(0, 2f*Mathf.PI);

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

		// Spins the floor about its local z axis at 3 degrees per second.
		floor.transform.Rotate(new Vector3(0,0,Time.deltaTime * 3));
	}

	void MoveCamera() {
		// Each frame steps toward the stored pose with factor 0.1 via tools.Lerp, so changing
		// curPos gives a gradual move.
		Vector3 idealPos = positions[(int)curPos];
		Quaternion idealRot = rotations[(int)curPos];

		transform.localPosition = tools.Lerp(transform.localPosition, idealPos, 0.1f);
		transform.localRotation = tools.Lerp(transform.localRotation, idealRot, 0.1f);
	}

	public void ResetCamera() {
		// Snapping to the startup pose and then targeting Main lets the following Updates carry
		// the camera to the main menu.
		transform.localPosition = positions[(int)MenuCamPosition.Startup];
		transform.localRotation = rotations[(int)MenuCamPosition.Startup];

		curPos = MenuCamPosition.Main;
	}

	//Logic based
	void InitializeIdealTransforms() {
		positions = new Vector3[10];
		rotations = new Quaternion[10];

		// GameObject.Find returns null for a missing name, so each viewpoint object must exist at
		// Start.
		GameObject viewpoint;
		viewpoint = GameObject.Find("ResetPoint");
		positions[(int)MenuCamPosition.Startup] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.Startup] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("MainMenu");
		positions[(int)MenuCamPosition.Main] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.Main] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("InfoMenu");
		positions[(int)MenuCamPosition.Info] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.Info] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("OptionsMenu");
		positions[(int)MenuCamPosition.Options] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.Options] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("UpgradeMenu");
		positions[(int)MenuCamPosition.Upgrade] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.Upgrade] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("LeagueMenu");
		positions[(int)MenuCamPosition.League] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.League] = viewpoint.transform.localRotation;


		viewpoint = GameObject.Find("ZoomOutPoint");
		positions[(int)MenuCamPosition.ZoomOut] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.ZoomOut] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("BallUpgradeMenu");
		positions[(int)MenuCamPosition.BallUpgrade] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.BallUpgrade] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("PaddleUpgradeMenu");
		positions[(int)MenuCamPosition.PaddleUpgrade] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.PaddleUpgrade] = viewpoint.transform.localRotation;

		viewpoint = GameObject.Find("LeagueUnlockMenu");
		positions[(int)MenuCamPosition.UnlockLeague] = viewpoint.transform.localPosition;
		rotations[(int)MenuCamPosition.UnlockLeague] = viewpoint.transform.localRotation;
	}
}
