/*
 * Runs a title change. After delayTime seconds, counted only while D is not held, it flickers
 * StartObjects three times 0.033 s apart, turns on EndObjects and halves the y scale of Particles.
 * It then fades FirstFade and SecondFade in through their _Alpha material value.
 */
using UnityEngine;

public class titleswitcher : MonoBehaviour {
	public GameObject[] StartObjects, EndObjects, FirstFade, SecondFade;
	public GameObject Particles;
	int FlickerCount = 0;

	public float delayTime = 10.0f;
	/// <summary>
	/// Starting at -0.5 keeps the fades at or below zero for half a second after the flickers; they
	/// reach 1 after 1.5 s.
	/// </summary>
	float firstFade = -0.5f;
	float secondFade = -0.5f;

	void Awake(){
	}

	void Start () {
		foreach (var thing in EndObjects) {
			thing.SetActive(false);
		}
		foreach (var thing in FirstFade) {
			thing.renderer.material.SetFloat("_Alpha", 0.0f);
		}
		foreach (var thing in SecondFade) {
			thing.renderer.material.SetFloat("_Alpha", 0.0f);
		}
	}

	void Update () {

		if (!Input.GetKey(KeyCode.D)){
			delayTime -= Time.deltaTime;
		}

		if (delayTime < 0.0f) {
			if(FlickerCount == 0){
				Vector3 localScale = Particles.transform.localScale;
				localScale.y *= 0.5f;
				Particles.transform.localScale = localScale;
			}
			if(FlickerCount < 3){
				FlickerCount++;
				delayTime = 0.033f;
				Flicker();
			} else {
				firstFade = firstFade + Time.deltaTime ;
				firstFade = Mathf.Min(firstFade, 1.0f);
				secondFade = secondFade + Time.deltaTime ;
				secondFade = Mathf.Min(secondFade, 1.0f);
				// Each array needs at least two entries; the second entry is held at 40% of the
				// first.
				FirstFade[0].renderer.material.SetFloat("_Alpha", firstFade);
				FirstFade[1].renderer.material.SetFloat("_Alpha", firstFade*0.4f);
				SecondFade[0].renderer.material.SetFloat("_Alpha", secondFade);
				SecondFade[1].renderer.material.SetFloat("_Alpha", secondFade*0.4f);
			}
		}

	}

	void Flicker (){
		foreach (var thing in StartObjects) {
			thing.SetActive(!thing.activeSelf);
		}
		foreach (var thing in EndObjects) {
			thing.SetActive(true);
		}
	}
}
