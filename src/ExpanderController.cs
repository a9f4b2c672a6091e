using UnityEngine;

public class ExpanderController : MonoBehaviour {

	private Vector3 originalScale;
	private float glowTimer; //1 second glow , 1 second expand, 1 second pause, repeat
	private float expandTimer;
	private float afterTimer;
	
	// Use this for initialization
	void Start () {
		originalScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(glowTimer<1)
		{
			glowTimer+=Time.deltaTime;
			// Alpha rises from 0 to 1 over the first second, falls back to 0 over the next, then
			// holds about a second before the cycle restarts.
			renderer.material.SetFloat("_Alpha",glowTimer);
		}
		if(glowTimer>=1 && expandTimer<1)
		{
			expandTimer+=Time.deltaTime;
			renderer.material.SetFloat("_Alpha",1-expandTimer);
		}
		if(expandTimer>=1)
		{
			afterTimer+=Time.deltaTime;
			if(afterTimer>1)
			{
				glowTimer=0f;
				expandTimer=0f;
				afterTimer=0f;
				renderer.material.SetFloat("_Alpha",glowTimer);
			}
		}
	}
}
