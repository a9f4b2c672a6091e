/*
 * Drives a scoreboard of player lives, opponent lives and game number, where each piece is a main
 * object plus faint reflection copies. SetData sets the target counts and the text. Update runs
 * each frame: it moves the shown counts toward their targets, and when a rounded value changes it
 * swaps digit materials and pulses the digit. It also fades everything in or out by visible. Scene
 * objects are found by name on first use, and all colour goes through UpdateColor so tint and fade
 * stay in step.
 */
using UnityEngine;

class LifeDisplay {

	public bool visible = true;
	public bool lerpHold = true;

	private float alphaMod = 1;
	private float playerSizeMod = 1;
	private float opponentSizeMod = 1;

	/// <summary>
	/// Digit materials indexed by number, with matching reflection materials, used for both the
	/// life counts and the game number.
	/// </summary>
	private LivesDispalyMaterialsList matList;

	private GameObject playerLivesLabel;
	private GameObject playerLivesLabelLeftReflect;
	private GameObject playerLivesLabelTopReflect;
	private GameObject playerLivesNumber;
	private GameObject playerLivesNumberLeftReflect;
	private GameObject playerLivesNumberTopReflect;
	
	private GameObject opponentLivesLabel;
	private GameObject opponentLivesLabelLeftReflect;
	private GameObject opponentLivesLabelTopReflect;
	private GameObject opponentLivesNumber;
	private GameObject opponentLivesNumberLeftReflect;
	private GameObject opponentLivesNumberTopReflect;
	
	private GameObject gamenumberLabel;
	private GameObject gamenumberNumber;
	private GameObject gamenumberLabelReflect;
	private GameObject gamenumberNumberReflect;

	private Color color;

	/// <summary>
	/// Each side has three layers: the target from SetData, a float that moves toward it, and that
	/// float rounded, which is what is drawn.
	/// </summary>
	private int opponentLives;
	private int playerLives;

	private float opponentLivesLerp;
	private float playerLivesLerp;

	private int opponentLivesDisp;
	private int playerLivesDisp;
	
	private LogicController logic;


	/// <summary>
	/// Finds every object by its scene name, so a renamed scene object leaves its field null.
	/// Update and UpdateColor call this lazily while playerLivesLabel is still null.
	/// </summary>
	private void GetObjectRefs() {
		matList 			 = GameObject.Find("LivesDisplay").GetComponent<LivesDispalyMaterialsList>();
		playerLivesLabel 		 = GameObject.Find("PlayerNameLabel");
		playerLivesLabelLeftReflect  = GameObject.Find("PlayerNameLabelLeftReflect");
		playerLivesLabelTopReflect 	 = GameObject.Find("PlayerNameLabelTopReflect");
		playerLivesNumber 			 = GameObject.Find("PlayerLivesNumber");
		playerLivesNumberLeftReflect = GameObject.Find("PlayerLivesNumberLeftReflect");
		playerLivesNumberTopReflect  = GameObject.Find("PlayerLivesNumberTopReflect");
		opponentLivesLabel 			 = GameObject.Find("OpponentNameLabel");
		opponentLivesLabelLeftReflect  = GameObject.Find("OpponentNameLabelLeftReflect");
		opponentLivesLabelTopReflect 	 = GameObject.Find("OpponentNameLabelTopReflect");
		opponentLivesNumber 			 = GameObject.Find("OpponentLivesNumber");
		opponentLivesNumberLeftReflect = GameObject.Find("OpponentLivesNumberLeftReflect");
		opponentLivesNumberTopReflect  = GameObject.Find("OpponentLivesNumberTopReflect");
		gamenumberLabel  		= GameObject.Find("GameNumLabel");
		gamenumberNumber  		= GameObject.Find("GameNumNumber");
		gamenumberLabelReflect  = GameObject.Find("GameNumLabelReflect");
		gamenumberNumberReflect = GameObject.Find("GameNumNumberReflect");
		    logic              = GameObject.Find("GameLogic").GetComponent<LogicController>();

	}

	public void Update() {
		if(playerLivesLabel == null) { GetObjectRefs(); }
		// Either lerpHold or a paused game freezes the count animation, so the drawn digits stay
		// put even if the targets have changed.
		if(!lerpHold && !logic.paused) {
			opponentLivesLerp= tools.Lerp(opponentLivesLerp, opponentLives, 0.03f);
			playerLivesLerp	= tools.Lerp(playerLivesLerp, playerLives, 0.03f);
		}

		// Comparing the old and new rounded values makes the material swap, pulse and sound fire
		// once per whole-number step. Counting from 0 to 3 gives three ticks.
		float prevOpponentDisp	= opponentLivesDisp;
		float prevPlayerDisp	= playerLivesDisp;


		opponentLivesDisp = Mathf.RoundToInt(opponentLivesLerp);
		playerLivesDisp   = Mathf.RoundToInt(playerLivesLerp);

		if(prevOpponentDisp != opponentLivesDisp) {
			SetLifeMaterials(playerLivesDisp, opponentLivesDisp);
			opponentSizeMod = 1.5f;
			aud.Play(SoundType.ScoreScroll);
		}

		if(prevPlayerDisp != playerLivesDisp) {
			SetLifeMaterials(playerLivesDisp, opponentLivesDisp);
			playerSizeMod = 1.5f;
			aud.Play(SoundType.ScoreScroll);
		}

		float 	 prevAlpha 		= alphaMod;
		if(visible) { alphaMod = tools.Lerp(alphaMod, 1, 0.1f); } 
		       else { alphaMod = tools.Lerp(alphaMod, 0, 0.1f); }

		// This is measured before snapping, so the frame that snaps to 1 or 0 still refreshes the
		// colour with the snapped value. After that, a fully shown or hidden display does no
		// colour work.
		bool change = alphaMod < 0.99f && alphaMod > 0.01f;

		if(alphaMod > 0.95f) { alphaMod = 1; }
		if(alphaMod < 0.05f) { alphaMod = 0; }

		// Objects are toggled only on the frame alpha reaches or leaves exactly 0, not every
		// frame.
		if(alphaMod == 0f && prevAlpha != 0f ) { SetActiveAll(false); }
		if(alphaMod != 0f && prevAlpha == 0f ) { SetActiveAll(true);  }

		if(change) { UpdateColor(); }

		playerSizeMod 		= tools.Lerp(playerSizeMod, 1f, 0.2f);
		opponentSizeMod 	= tools.Lerp(opponentSizeMod, 1f, 0.2f);
		// The pulse of 1.5 eases back to 1, so the scale argument settles at 4.
		tset.ScaleAll(playerLivesNumber, playerSizeMod * 4f);
		tset.ScaleAll(opponentLivesNumber, opponentSizeMod * 4f);

	}

	public void SetColor(Color col) {
		color = col;
		UpdateColor();
	}

	/// <summary>
	/// gameNumber must be a valid index into both matList arrays. The scene lookups must already
	/// have run, for example through an earlier Update or SetColor call. Only the targets change
	/// here, and the life digits catch up over later Updates.
	/// </summary>
	public void SetData(int player, int opponent, int gameNumber, string opponentName) {
		playerLives = player;
		opponentLives = opponent;
		gamenumberNumber.renderer.material = matList.materials[gameNumber];
		gamenumberNumberReflect.renderer.material = matList.reflect[gameNumber];
		opponentLivesLabel.GetComponent<TextureLabel>().Text = opponentName;
		opponentLivesLabelTopReflect.GetComponent<TextureLabel>().Text = opponentName;
		opponentLivesLabelLeftReflect.GetComponent<TextureLabel>().Text = opponentName;
		UpdateColor();
	}

	/// <summary>
	/// Returns with nothing changed if either count is outside the bounds of matList.materials.
	/// reflect uses the same indices, so it needs at least as many entries. Example: with 10
	/// materials, a count of 10 keeps the old digits.
	/// </summary>
	public void SetLifeMaterials(int player, int opponent) {
		if(player   >= matList.materials.Length || player   < 0) { return; }
		if(opponent >= matList.materials.Length || opponent < 0) { return; }

		Material playerMat  = matList.materials[player];
		Material playerMatR = matList.reflect  [player];

		Material opponentMat  = matList.materials[opponent];
		Material opponentMatR = matList.reflect  [opponent];

		playerLivesNumber.renderer.material			= playerMat;
		playerLivesNumberLeftReflect.renderer.material 	= playerMatR;
		playerLivesNumberTopReflect.renderer.material 	= playerMatR;


		opponentLivesNumber.renderer.material			= opponentMat;
		opponentLivesNumberLeftReflect.renderer.material 	= opponentMatR;
		opponentLivesNumberTopReflect.renderer.material 	= opponentMatR;
		
		UpdateColor();
	}

	/// <summary>
	/// Zeroing the targets and the animated values together makes the next SetData count up from 0.
	/// Materials stay as they are until a rounded value next differs.
	/// </summary>
	public void Reset() {
		opponentLivesLerp = 0;
		playerLivesLerp = 0;
		opponentLivesDisp = 0;
		playerLivesDisp = 0;
		opponentLives = 0;
		playerLives = 0;
	}

	/// <summary>
	/// Reflections get 20% of the main alpha, and both are scaled by alphaMod. A half-faded display
	/// draws main at 0.5 and reflections at 0.1.
	/// </summary>
	private void UpdateColor() {
		if(playerLivesLabel == null) { GetObjectRefs(); }

		Color mainCol    = swatch.alphaSet(color, 1f * alphaMod);
		Color reflectCol = swatch.alphaSet(color, 0.2f * alphaMod);

		playerLivesLabel.GetComponent<TextureLabel>().SetColor(reflectCol);
		playerLivesLabelTopReflect.GetComponent<TextureLabel>().SetColor(reflectCol);
		playerLivesLabelLeftReflect.GetComponent<TextureLabel>().SetColor(reflectCol);

		playerLivesNumber.renderer.material.SetColor("_Color", mainCol);
		playerLivesNumberLeftReflect.renderer.material.SetColor("_Color", reflectCol);
		playerLivesNumberTopReflect.renderer.material.SetColor("_Color", reflectCol);

		opponentLivesLabel.GetComponent<TextureLabel>().SetColor(mainCol);
		opponentLivesLabelTopReflect.GetComponent<TextureLabel>().SetColor(reflectCol);
		opponentLivesLabelLeftReflect.GetComponent<TextureLabel>().SetColor(reflectCol);

		opponentLivesNumber.renderer.material.SetColor("_Color", mainCol);
		opponentLivesNumberLeftReflect.renderer.material.SetColor("_Color", reflectCol);
		opponentLivesNumberTopReflect.renderer.material.SetColor("_Color", reflectCol);

		gamenumberLabel.renderer.material.SetColor("_Color", mainCol);
		gamenumberNumber.renderer.material.SetColor("_Color", mainCol);
		gamenumberLabelReflect.renderer.material.SetColor("_Color", reflectCol);
		gamenumberNumberReflect.renderer.material.SetColor("_Color", reflectCol);
	}

	/// <summary>
	/// Switches all sixteen display objects together.
	/// </summary>
	private void SetActiveAll(bool active) {

		playerLivesLabel.SetActive(active);
		playerLivesLabelLeftReflect.SetActive(active);
		playerLivesLabelTopReflect.SetActive(active);
		playerLivesNumber.SetActive(active);
		playerLivesNumberLeftReflect.SetActive(active);
		playerLivesNumberTopReflect.SetActive(active);
		
		opponentLivesLabel.SetActive(active);
		opponentLivesLabelLeftReflect.SetActive(active);
		opponentLivesLabelTopReflect.SetActive(active);
		opponentLivesNumber.SetActive(active);
		opponentLivesNumberLeftReflect.SetActive(active);
		opponentLivesNumberTopReflect.SetActive(active);

		gamenumberLabel.SetActive(active);
		gamenumberNumber.SetActive(active);
		gamenumberLabelReflect.SetActive(active);
		gamenumberNumberReflect.SetActive(active);
	}
}
