// Stand-in for SoundController, the fireworks-audio script of an outside asset that was never
// checked in. Only the member the game writes is here; it compiles into the game's assembly, as
// Unity compiles asset scripts with the game's.
using UnityEngine;

public class SoundController : MonoBehaviour {
	public float _masterVol = 1f;
}
