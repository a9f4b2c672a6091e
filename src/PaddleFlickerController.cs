/*
 * While Space is held, the main paddle's children are hidden and the horn paddle's children are
 * shown; releasing Space swaps them back. Meanwhile the main paddle shakes harder as trembleTimer
 * grows, and once trembleTimer passes 2 it fires single EMP flashes at random.
 */
using UnityEngine;

public class PaddleFlickerController : MonoBehaviour {

    public GameObject MainPaddle, HornPaddle, EMPShockController;

    public float trembleTimer = -3;
    private Vector3 lastTremble = new Vector3();

	// Use this for initialization
	void Start () {
	    SetActiveHorn(false);
	}
	
	// Update is called once per frame
	void Update () {
	
        if (Input.GetKeyDown(KeyCode.Space)) {
            SetActiveHorn(true);
            SetActiveMain(false);
        }

        if (Input.GetKeyUp(KeyCode.Space)) {
            SetActiveHorn(false); SetActiveMain(true);
        }

        trembleTimer += Time.deltaTime;

        // Undoing last frame's offset first keeps the shake centred; without this step the random
        // offsets would add up into a drift.
        MainPaddle.transform.Translate(-lastTremble);
        lastTremble.x = Random.Range(-1f, 1f);
        lastTremble.y = Random.Range(-1f, 1f);
        lastTremble.Normalize();
        // trembleTimer starts at -3, so the offset stays zero for three seconds; at trembleTimer 2
        // each offset has length 0.02.
        lastTremble.x *= Mathf.Max(0,trembleTimer) * 0.01f;
        lastTremble.y *= Mathf.Max(0,trembleTimer) * 0.01f;

        MainPaddle.transform.Translate(lastTremble);

        // The chance per frame is trembleTimer times 0.02, which is 6% at 3 and certain from 50
        // on.
        if (Random.Range(0f, 1f) < trembleTimer * 0.02f && trembleTimer > 2f) {
            EMPShockController.GetComponent<EMPShockControllerTrailer>().TriggerSingle(0,0,0.02f);
        }
	}


    private void SetActiveHorn(bool enabled) {
        foreach (Transform child in HornPaddle.transform) {
            child.gameObject.SetActive(enabled);
        }
    }
    private void SetActiveMain(bool enabled) {
        foreach (Transform child in MainPaddle.transform) {
            child.gameObject.SetActive(enabled);
        }
    }
}
