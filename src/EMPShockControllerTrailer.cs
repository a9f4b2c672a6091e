using UnityEngine;

public class EMPShockControllerTrailer : MonoBehaviour {

    public Material[] ShockMaterials;   //Materials containing the white lightning flares with darkened backgrounds.
    public GameObject EMPShockSub, lightParticles;
	
    private float x_, y_, z_;
    /// <summary>
    /// One timer per flash; each reaching zero shows the shock for that frame.
    /// </summary>
    private float[] timer = new float[1];

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        bool flashedThisFrame = false;

        for (int k = 0; k < timer.Length; k++) {
            if (timer[k] > 0) {
                timer[k] -= Time.deltaTime;

                if (timer[k] <= 0) {
                    SetObjects() ;
                    flashedThisFrame = true;
                }
            }
        }

        // Between flashes the effect and particles are parked far off screen.
        if (!flashedThisFrame) {
            tset.PosZ(transform, -10000);
            tset.PosX(lightParticles.transform, 10000);
        }
	}

    /*	Sets up the main sphere and the sub sphere
     *  Everything is random	*/
    private void SetObjects() {

        int mainIndex = Random.Range(0, ShockMaterials.Length);
        int subIndex = mainIndex;
        // Needs at least two materials, otherwise this loop never ends.
        while (subIndex == mainIndex) {
            subIndex = Random.Range(0, ShockMaterials.Length);
        }

        renderer.material = ShockMaterials[mainIndex];
        EMPShockSub.renderer.material = ShockMaterials[subIndex];

        float rotA = Random.Range(0, 360f);
        float rotB = 180 + Random.Range(-90, 90f);

        tset.RotZ(transform, rotA);
        tset.RotZ(EMPShockSub, rotB);

        transform.localPosition = new Vector3(x_, y_, z_);
        tset.PosX(lightParticles.transform, 3.352378f);

    }

    //Publicly available functions to call EMP
    public void Trigger(float x, float y, float z) {
        // Many flashes spread over up to 2 seconds, against one near-immediate flash in
        // TriggerSingle.
        Trig(x, y, z, Random.Range(16,23),2);
    }

    public void TriggerSingle(float x, float y, float z) {
        Trig(x, y, z, 1, 0.01f);
    }

    //How EMP happens, generates random delays on every iteration
    private void Trig(float x, float y, float z, int iterations, float maxTime) {
        x_ = x;
        y_ = y;
        z_ = z;

        // Replaces any timers still running, cancelling a shock already in progress.
        timer = new float[iterations];

        for (int k = 0; k < timer.Length; k++) {
            timer[k] = Random.Range(0, maxTime);
        }
    }
}
