using UnityEngine;

public class EMPShockController : MonoBehaviour {
	public Material[] ShockMaterials;
	public GameObject EMPShockSub;
	public LogicController logic;
	private float x_;
	private float y_;
	private float z_;
	private int camFlashDelay = 0;
	
	private float[] timer = new float[1];
	// Use this for initialization
	void Start () {
		logic = GameObject.Find("GameLogic").GetComponent<LogicController> ();
	}
	
	// Update is called once per frame
	void Update () {
		bool flashedThisFrame = false;
		for (int i = 0; i < timer.Length; i++) {
			if (timer[i] > 0) {
				float preTimer = timer[i];
				timer[i] -= Time.deltaTime;
				if (timer[i] <= 0 ) {
					SetObjects ();
					// Only true on the frame a timer crosses zero; on every other frame the object
					// is moved back to z = -10.
					flashedThisFrame = true;		
					logic.FlashGameCamColor();
					// The camera color goes back two frames after the last timer fires.
					camFlashDelay = 2;
				}
			}
		}
		
		//stop following the ball when the shock fades
		if (!flashedThisFrame) {
			tset.PosZ(transform, -10);
		}
		
		if (camFlashDelay > 0) { 
			camFlashDelay--; 
			if (camFlashDelay == 0) {
				logic.UnflashGameCamColor();
			}
		}
	}
	private void SetObjects () {
		int mainIndex = Random.Range(0, ShockMaterials.Length);
		
		int subIndex = mainIndex;
		while (subIndex == mainIndex) {
			subIndex = Random.Range(0, ShockMaterials.Length);
		}
		
	
		renderer.material = ShockMaterials[mainIndex];
		EMPShockSub.renderer.material = ShockMaterials[subIndex]; //we make sure that the two sub-pieces aren't the SAME, so there's double the shapes
		float rotation = Random.Range(0f, 360f);
		float rotation2 = 180f + Random.Range(-90f, 90f); //random added just to make things look tighter
		
		tset.RotZ(transform, rotation);
		tset.RotZ(EMPShockSub, rotation2);
		
		tset.PosX(transform, x_);
		tset.PosY (transform, y_);
		tset.PosZ(transform, z_);
	}
	
	public void Trigger(float x, float y, float z) {
		Trig (x, y, z, Random.Range(16,23), 2f);
	}
	
	public void TriggerSingle (float x, float y, float z) {
		Trig (x, y, z, 1, .01f);
	}
	
	private void Trig (float x, float y, float z, int iterations, float maxTime) {
		x_ = x;
		y_ = y;
		z_ = z;
		// Replaces all pending timers, so a new trigger cancels any flashes still waiting from the
		// previous one.
		timer = new float[iterations];
		for (int i = 0; i < timer.Length; i++) {
			timer[i] = Random.Range(0f, maxTime);
		}
	}
	
}
