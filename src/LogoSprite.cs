using UnityEngine;

public class LogoSprite : MonoBehaviour {

	UIGraphic sprite;
	UIGraphic glow;
	public Texture texture;

	//Scene loading vars
	AsyncOperation loadingTask;
	float minDisplayTimer = 3;

	void Start () {
		//iOS logo
		#if !UNITY_IPHONE && !UNITY_ANDROID
		texture = Resources.Load("Textures/Static/Logo") as Texture;
		#endif

		sprite = new UIGraphic(texture);
		sprite.alignment = TextAnchor.MiddleCenter;
		sprite.colorMod = Color.white;
		sprite.scale = 0.25f;
		sprite.y = -0.2f;

		glow = new UIGraphic(texture);
		glow.alignment = TextAnchor.MiddleCenter;
		glow.colorMod = swatch.alphaSet(Color.white, 3);
		glow.scale = 0.25f;
		glow.y = -0.2f;
		glow.x = 0.1f;
	}

	void Update () {
		//Scene loading
		if (loadingTask == null) {
			loadingTask = Application.LoadLevelAsync("Player");
			loadingTask.allowSceneActivation = false;
		}

		minDisplayTimer -= Time.deltaTime;
		//If the logo has been visible for long enough
		if (minDisplayTimer < 0) {
			//Then load the next scene
			loadingTask.allowSceneActivation = true;
		}
	}

	void OnGUI () {
		glow.colorMod.a = tools.Lerp(glow.colorMod.a, 0, 0.02f);

		if (minDisplayTimer < 1) {
			sprite.colorMod.a = minDisplayTimer;
		}

		sprite.Draw();
		glow.Draw();
	}
}
