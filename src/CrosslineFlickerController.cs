/*
 * Flickers the child line objects: after a random delay of up to one second it enables every child
 * renderer, moves this object to a random odd z and restarts the delay, while each counting frame
 * tints the first line's shared material with activeCol at alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrosslineFlickerController : MonoBehaviour {
	public float alpha;
	private List<GameObject> lines;
	private float triggerDelay;
	private LogicController logic;
	Color activeCol = swatch.blue;
	
	// Use this for initialization
	void Start () {
		lines = new List<GameObject>();
		foreach (Transform line in transform) {
			lines.Add(line.gameObject);
		}
		triggerDelay = Random.Range(0f, 1f);
		logic = GameObject.Find("GameLogic").GetComponent<LogicController> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (logic.paused) { return; }
		if (triggerDelay < 0 ) { return; }
		
		triggerDelay -= Time.deltaTime;
		lines[0].renderer.sharedMaterial.SetColor("_Color", swatch.alphaSet(activeCol, alpha));
		if (triggerDelay < 0) {
			
			// The sum spans about -60 to 118; rounding, absolute value, doubling and adding one
			// yield an odd z, e.g. -14.7 becomes 15, then 31.
			Trigger(Mathf.Abs(Mathf.RoundToInt(Random.Range(0,40) + Random.Range(0f,40f) + Random.Range(0,40)-60))* 2f + 1);
		}
	}
	public void Trigger (float z) {
		foreach (GameObject line in lines) {
			line.renderer.enabled = true;
		}
		tset.PosZ(transform, z);
		triggerDelay = Random.Range(0f, 1f);
	}
	
	public void SetColor(Color col) {
		activeCol = col;
	}
	
	
}
