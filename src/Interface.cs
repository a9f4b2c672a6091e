/*
 * Builds and runs an immediate-mode GUI overlay with several screens: the in-game HUD, pause, an
 * end-of-game credit breakdown, a ball shop, a new-ball notice, a continue-after-loss prompt and a
 * rating request. Start creates every UIGraphic, UIText and UIButton once. SetInterfaceType then
 * sets which elements are visible for the activeType screen, and the other public setters push in
 * text, prices, colours and damage values. Each frame, Update recomputes derived state (the eased
 * credit readout, the credit-gain popup, damage percentages, digit glows and the sliding credit
 * rows) and updates each element, and OnGUI draws all elements in a fixed order. Those setters
 * dereference elements made in Start, so they fail if called before Start has run.
 */
using UnityEngine;

/// <summary>
/// Holds every UI element as a field. Unity calls Start once before the first Update, then calls
/// Update each frame and OnGUI for each GUI event.
/// </summary>
public class Interface : MonoBehaviour
{
	/// <summary>
	/// Distance the credit rows start from their resting x of plus or minus 0.38.
	/// ResetCreditProperties loads it into every slide offset, and UpdateCreditMenuAnim eases each
	/// offset back to 0.
	/// </summary>
	private const float startScoreX = 3;
	
	/// <summary>
	/// Read by fixed index throughout: 0 and 1 for the scoreboard pieces, 2 to 5 for the normal and
	/// bright left and right button frames, 9 for the shop panel, 10 to 15 for the ball images, and
	/// 6, 7, 8, 18, 19, 21, 23, 24 and 25 for titles, icons and the credit box. The highest index
	/// used is 25, so the array needs at least 26 entries.
	/// </summary>
	public Texture[] UITexture;
	public Texture[] UIDigits;
	/// <summary>
	/// GetDigitGlow reads these arrays at digit count minus 1, for counts 1 to 9, so both sets need
	/// at least nine entries. Slot 8 of the right-hand set is also the startup texture for the
	/// three HUD glows.
	/// </summary>
	public Texture[] UIDigitGlowRight;
	public Texture[] UIDigitGlowLeft;
	public Font mainFont;
	public Font simplerFont;
	
	/// <summary>
	/// Current screen, written by SetInterfaceType. Update reads it for bio/EMP visibility and for
	/// the new-ball text, and UpdateCreditMenuAnim only animates while it is GameCredits.
	/// </summary>
	public InterfaceType activeType;
	
	/// <summary>
	/// Side the player is on. SetHUDProperties stores it, and Update passes it to GetDigitGlow each
	/// frame to pick the glow texture set.
	/// </summary>
	private InputSide curInputSide;
	
	/// <summary>
	/// Seconds since the last SetCreditGain. Starting at 10 keeps the gain popup's alphaMod at 2.5
	/// - 10 = -7.5 until the first gain resets the timer to 0.
	/// </summary>
	private float creditGainTimer = 10;
	private int lastCreditGain;
	
	
	// Gameplay HUD
	private UIGraphic scoreboardLeft, scoreboardRight;
	/// <summary>
	/// Scoreboard texts written by SetPlayerLives, SetEnemyLives, SetPlayerScore and SetGameNumber.
	/// SetInterfaceType makes them visible only on GameHUD.
	/// </summary>
	private UIText playerLives, enemyLives, playerScore, gameNumber;
	private UIGraphic hudBio;
	private UIText hudBioNum;
	private UIGraphic hudEMP;
	private UIText hudEMPNum;
	private UIGraphic pauseGraphic;
	public UIButton butPauseGame;
	private UIText hudCredits, hudCreditsGain;
	/// <summary>
	/// Glow graphics drawn under the credit, bio and EMP numbers. Update swaps their texture every
	/// frame to match the number's digit count.
	/// </summary>
	private UIGraphic hudCreditsGlow, hudEMPGlow, hudBioGlow;
	/// <summary>
	/// Four copies of the tip text used as an outline. DrawGameTip addresses indexes 0 to 3
	/// directly, so the length must stay 4.
	/// </summary>
	private UIText[] hudGameTipBorder = new UIText[4];
	private UIText hudGameTip;
	/// <summary>
	/// Paddle damage values stored by SetPaddleDamageIndicators and shown as 100 - value * 100
	/// percent. The default of 1 reads as 0 % and keeps the indicators hidden, because they only
	/// show below 0.995.
	/// </summary>
	private float empDamage = 1f;
	private float bioDamage = 1f;
	/// <summary>
	/// True while no tip is pending. SetGameTip clears it and HideGameTip sets it, and
	/// SetInterfaceType shows the tip only on GameHUD while it is false.
	/// </summary>
	private bool gameTipHasShown = true;
	
	/// <summary>
	/// Credit value shown in the HUD. Update moves it toward the real balance every frame, and it
	/// is kept as a double so the fraction carries over between frames.
	/// </summary>
	private double creditLerp;
	
	// Pause and credit menus
	private UIGraphic pauseTitle;
	private UIGraphic pauseLeftButton, pauseRightButton;
	private UIGraphic pauseLeftButtonBright, pauseRightButtonBright;
	private UIText pauseLeftText, pauseRightText;
	public UIButton butPauseMenu, butPauseResume;
	
	private UIGraphic creditsTitle;
	private UIGraphic creditsLeftButton, creditsRightButton;
	private UIGraphic creditsLeftButtonBright, creditsRightButtonBright;
	private UIText creditsLeftText, creditsRightText;
	public UIButton butCreditsMenu, butCreditsReplay;
	
	private UIText creditsAccuracyLabel, creditsAccuracyNum, creditsBaseLabel, creditsBaseNum;
	private UIText creditsCurveLabel, creditsCurveNum, creditsChampionLabel, creditsChampionNum;
	private UIText creditsSpentLabel, creditsSpentNum, creditsEarnedLabel, creditsEarnedNum;
    private UIText creditsTotalLabel, creditsTotalNum;
	
	/// <summary>
	/// Current sideways offsets for each credit row's label and number. SetCreditProperties
	/// subtracts a label offset from -0.38 and adds a number offset to 0.38, so 0 is the resting
	/// place and startScoreX puts the row well off to the side.
	/// </summary>
	private float baseCreditsXOffset, accuracyCreditsXOffset, curveCreditsXOffset, spentCreditsXOffset, earnedCreditsXOffset, totalCreditsXOffset;
	private float baseCreditsXOffsetNum, accuracyCreditsXOffsetNum, curveCreditsXOffsetNum, spentCreditsXOffsetNum, earnedCreditsXOffsetNum, totalCreditsXOffsetNum;
	
	// For the left and right labels
	private float baseCreditsXOffsetStart = 0;
	/// <summary>
	/// Time into the credit screen at which each row starts sliding, read by UpdateCreditMenuAnim.
	/// These stay 0 until ResetCreditProperties staggers them 0.1 apart.
	/// </summary>
	private float accuracyCreditsXOffsetStart;
	private float curveCreditsXOffsetStart;
	private float spentCreditsXOffsetStart;
	private float earnedCreditsXOffsetStart;
	private float totalCreditsXOffsetStart;
	
	// For the right hand side numbers
	private float baseCreditsXOffsetStartNum = 0;
	private float accuracyCreditsXOffsetStartNum;
	private float curveCreditsXOffsetStartNum;
	private float spentCreditsXOffsetStartNum;
	private float earnedCreditsXOffsetStartNum;
	private float totalCreditsXOffsetStartNum;
	
	/// <summary>
	/// Seconds since the screen last changed. SetInterfaceType resets it to 0 on every switch, and
	/// UpdateCreditMenuAnim advances it only on GameCredits.
	/// </summary>
	private float creditMenuAnimElapsed = 0;
	
	private bool baseCreditsSwooshPlayed = false;
	private bool accuracyCreditsSwooshPlayed = false;
	private bool curveCreditsSwooshPlayed = false;
	private bool spentCreditsSwooshPlayed = false;
	private bool earnedCreditsSwooshPlayed = false;
	private bool totalCreditsSwooshPlayed = false;
	
	private bool baseCreditsSwooshPlayedNum = false;
	private bool accuracyCreditsSwooshPlayedNum = false;
	private bool curveCreditsSwooshPlayedNum = false;
	private bool spentCreditsSwooshPlayedNum = false;
	private bool earnedCreditsSwooshPlayedNum = false;
	private bool totalCreditsSwooshPlayedNum = false;
	
	// Ball select screen, where the player can buy new ball types
	public UIButton butSelStandardBall, butSelClownBall, butSelBioBall, butSelPowerBall, butSelEMPBall, butSelNuclearBall;
	
	/// <summary>
	/// Shop credit box and count. SetInterfaceType keeps both hidden, and selCredits is also the
	/// element the test values move.
	/// </summary>
	private UIGraphic selCreditBox;
	private UIText selCredits;
	private UIGraphic selTitle;
	
	private UIGraphic selStandard, selStandardBright, selStandardBall, selStandardBallBright;
	private UIText selStandardName, selStandardPrice;
	
	private UIGraphic selClown, selClownBright, selClownBall, selClownBallBright;
	private UIText selClownName, selClownPrice;
	
	private UIGraphic selBio, selBioBright, selBioBall, selBioBallBright;
	private UIText selBioName, selBioPrice;
	
	private UIGraphic selEMP, selEMPBright, selEMPBall, selEMPBallBright;
	private UIText selEMPName, selEMPPrice;
	
	private UIGraphic selPower, selPowerBright, selPowerBall, selPowerBallBright;
	private UIText selPowerName, selPowerPrice;
	
	private UIGraphic selNuclear, selNuclearBright, selNuclearBall, selNuclearBallBright;
	private UIText selNuclearName, selNuclearPrice;
	
	
	// New Ball descriptions
	private UIGraphic newBallTitle;
	private UIText newBallName, newBallDesc1, newBallDesc2;
	
	public UIButton butNewBallOkay;
	private UIGraphic newBallOkay, newBallOkayBright;
	private UIText newBallOkayText;
	/// <summary>
	/// Ball stored by SetNewBallType. While the NewBall screen is active, Update maps it to the
	/// name and two description lines every frame.
	/// </summary>
	private BallType newBallBallType;
	
	
	// Continue playing screen
	private UIGraphic continueTitle;
	private UIText continueDescription, continueEncouragement;
	private UIGraphic continueLeftButton, continueRightButton;
	private UIGraphic continueLeftButtonBright, continueRightButtonBright;
	private UIText continueLeftText, continueRightText;
	
	public UIButton butContinueWatchAd, butContinueSkip;
	
	
	// Five Star
	private UIText[] fivestarText;
	
	private UIGraphic fivestarLeftButton, fivestarRightButton;
	private UIGraphic fivestarLeftButtonBright, fivestarRightButtonBright;
	private UIText fivestarLeftText, fivestarRightText;
	
	public UIButton butFivestarYes, butFivestarNo;
	
	
	
	// Test vars
	public float x, y, scale;
	public TextAnchor alignment;
	/// <summary>
	/// Element that updateTestControl moves every frame using the public x, y, scale and alignment
	/// fields. If it is pointed at another element, those four must be reseeded from it too, or the
	/// next Update moves it to the old values.
	/// </summary>
	private UIObject selectedGraphic;
	
	
	void Start()
	{
		// Each Initialize call creates and configures only its own screen's elements, so their
		// order among themselves does not matter. Update and OnGUI read all of these fields from
		// the first frame on.
		InitializeGameHUD();
		
		InitializePause();
		
		InitializeCredits();
		
		InitializeBallSelect();
		
		InitializeNewBallDescription();
		
		InitializeContinue();
		
		InitializeFiveStar();
		
		// Must come after InitializeBallSelect, which creates selCredits. Copying its current
		// values into the test fields means updateTestControl's first write leaves it where it is.
		selectedGraphic = selCredits;
		x = selectedGraphic.x;
		y = selectedGraphic.y;
		scale = selectedGraphic.scale;
		alignment = selectedGraphic.alignment;
	}
	
	private void InitializeGameHUD()
	{
		// Every HUD element is created at alpha 0. SetHUDProperties later sets the hue, and
		// SetCreditGain sets the popup's alpha.
		scoreboardLeft = new UIGraphic(UITexture[0]);
		scoreboardLeft.scale = 0.31f;
		scoreboardLeft.alignment = TextAnchor.UpperLeft;
		scoreboardLeft.colorMod = Color.white.alphaSet(0.000f);
		
		scoreboardRight = new UIGraphic(UITexture[1]);
		scoreboardRight.scale = 0.31f;
		scoreboardRight.alignment = TextAnchor.UpperRight;
		scoreboardRight.colorMod = Color.white.alphaSet(0.000f);
		
		// playerLives and enemyLives share every setting except their anchor, UpperLeft versus
		// UpperRight.
		playerLives = new UIText("0");
		playerLives.font = mainFont;
		playerLives.fontSize = 0.13f;
		playerLives.colorMod = swatch.blue.alphaSet(0.000f);
		playerLives.textOrientation = TextAnchor.MiddleCenter;
		playerLives.x			= 0.057f;
		playerLives.y			= 0.052f;
		playerLives.boxSize		= new Vector2(0.12f, 0.1f);
		playerLives.alignment	= TextAnchor.UpperLeft;
		
		enemyLives = new UIText("0");
		enemyLives.font = mainFont;
		enemyLives.fontSize = 0.13f;
		enemyLives.colorMod = swatch.blue.alphaSet(0.000f);
		enemyLives.textOrientation = TextAnchor.MiddleCenter;
		enemyLives.x			= 0.057f;
		enemyLives.y			= 0.052f;
		enemyLives.boxSize		= new Vector2(0.12f, 0.1f);
		enemyLives.alignment	= TextAnchor.UpperRight;
		
		// Placeholder until SetPlayerScore runs. playerScore and gameNumber use the same box and
		// offsets at opposite anchors, with right- and left-oriented text respectively.
		playerScore = new UIText("438159");
		playerScore.font = mainFont;
		playerScore.fontSize = 0.065f;
		playerScore.colorMod = swatch.blue.alphaSet(0.000f);
		playerScore.textOrientation = TextAnchor.MiddleRight;
		playerScore.x			= 0.290f;
		playerScore.y			= 0.021f;
		playerScore.boxSize		= new Vector2(0.20f, 0.1f);
		playerScore.alignment	= TextAnchor.UpperLeft;
		
		gameNumber = new UIText("GAME 10");
		gameNumber.font = mainFont;
		gameNumber.fontSize = 0.055f;
		gameNumber.colorMod = swatch.blue.alphaSet(0.000f);
		gameNumber.textOrientation = TextAnchor.MiddleLeft;
		gameNumber.x			= 0.290f;
		gameNumber.y			= 0.021f;
		gameNumber.boxSize		= new Vector2(0.20f, 0.1f);
		gameNumber.alignment	= TextAnchor.UpperRight;
		
		
		// Bio damage indicator: an icon, a percentage text and a glow. visible starts false and
		// Update recomputes it every frame from bioDamage and activeType.
		hudBio = new UIGraphic(UITexture[19]);
		hudBio.scale = 0.11f;
		hudBio.alignment = TextAnchor.LowerLeft;
		hudBio.colorMod = swatch.blue.alphaSet(0f);
		hudBio.visible = false;
		hudBio.transitionsEnabled = false;
		
		hudBioNum = new UIText(string.Empty);
		hudBioNum.font = mainFont;
		hudBioNum.fontSize = 0.07f;
		hudBioNum.colorMod = Color.white.alphaSet(0f);
		hudBioNum.textOrientation = TextAnchor.MiddleRight;
		hudBioNum.x			= 0.12f;
		hudBioNum.y			= 0.02f;
		hudBioNum.boxSize		= new Vector2(0.2f, 0.07f);
		hudBioNum.alignment	= TextAnchor.UpperRight;
		hudBioNum.transitionsEnabled = false;
		
		// Starts on slot 8 of the right-hand set, which GetDigitGlow maps to nine digits. Update
		// replaces it each frame with the texture for the percentage's actual digit count.
		hudBioGlow = new UIGraphic(UIDigitGlowRight[8]);
		hudBioGlow.scale = 0.11f;
		hudBioGlow.alignment = TextAnchor.UpperRight;
		hudBioGlow.colorMod = swatch.blue.alphaSet(0.000f);
		hudBioGlow.visible = false;
		hudBioGlow.transitionsEnabled = false;
		hudBioGlow.x = 0.10f;
		hudBioGlow.y = -0.01f;
		
		
		// Same layout as the bio indicator, moved along x: the icon at 0.29 instead of 0, the
		// number at 0.4 instead of 0.12 and the glow at 0.38 instead of 0.10.
		hudEMP = new UIGraphic(UITexture[23]);
		hudEMP.scale = 0.11f;
		hudEMP.alignment = TextAnchor.LowerLeft;
		hudEMP.colorMod = swatch.blue.alphaSet(0f);
		hudEMP.x = 0.29f;
		hudEMP.visible = false;
		hudEMP.transitionsEnabled = false;
		
		hudEMPNum = new UIText(string.Empty);
		hudEMPNum.font = mainFont;
		hudEMPNum.fontSize = 0.07f;
		hudEMPNum.colorMod = Color.white.alphaSet(0f);
		hudEMPNum.textOrientation = TextAnchor.MiddleRight;
		hudEMPNum.x			= 0.4f;
		hudEMPNum.y			= 0.02f;
		hudEMPNum.boxSize		= new Vector2(0.2f, 0.07f);
		hudEMPNum.alignment	= TextAnchor.UpperRight;
		hudEMPNum.transitionsEnabled = false;
		
		hudEMPGlow = new UIGraphic(UIDigitGlowRight[8]);
		hudEMPGlow.scale = 0.11f;
		hudEMPGlow.alignment = TextAnchor.UpperRight;
		hudEMPGlow.colorMod = swatch.blue.alphaSet(0.000f);
		hudEMPGlow.visible = false;
		hudEMPGlow.transitionsEnabled = false;
		hudEMPGlow.x = 0.38f;
		hudEMPGlow.y = -0.01f;
		
		// The pause icon is the button's only graphic. It has no bright copy and no label, so
		// empty arrays are passed, and the same graphic is given as the last argument.
		pauseGraphic = new UIGraphic(UITexture[21]);
		pauseGraphic.scale = 0.11f;
		pauseGraphic.alignment = TextAnchor.UpperLeft;
		pauseGraphic.colorMod = swatch.green.alphaSet(0.000f);
		
		butPauseGame = new UIButton(new UIGraphic[1]{pauseGraphic}, new UIGraphic[0], new UIText[0], pauseGraphic);
		
		
		// Placeholder texts. Update overwrites hudCredits with the eased balance every frame, and
		// SetCreditGain writes hudCreditsGain.
		hudCredits = new UIText("Standard Ball");
		hudCredits.font = mainFont;
		hudCredits.fontSize = 0.07f;
		hudCredits.colorMod = Color.white.alphaSet(0f);
		hudCredits.textOrientation = TextAnchor.MiddleRight;
		hudCredits.x			= 0.03f;
		hudCredits.y			= 0.015f;
		hudCredits.boxSize		= new Vector2(0.4f, 0.07f);
		hudCredits.alignment	= TextAnchor.UpperRight;
		
		hudCreditsGain = new UIText("Standard Ball");
		hudCreditsGain.font = mainFont;
		hudCreditsGain.fontSize = 0.07f;
		hudCreditsGain.colorMod = Color.white.alphaSet(0f);
		hudCreditsGain.textOrientation = TextAnchor.MiddleRight;
		hudCreditsGain.x			= 0.03f;
		hudCreditsGain.y			= 0.015f;
		hudCreditsGain.boxSize		= new Vector2(0.4f, 0.07f);
		hudCreditsGain.alignment	= TextAnchor.UpperRight;
		hudCreditsGain.transitionsEnabled = false;
		
		hudCreditsGlow = new UIGraphic(UIDigitGlowRight[8]);
		hudCreditsGlow.scale = 0.11f;
		hudCreditsGlow.alignment = TextAnchor.UpperRight;
		hudCreditsGlow.colorMod = swatch.blue.alphaSet(0.000f);
		hudCreditsGlow.visible = false;
		hudCreditsGlow.transitionsEnabled = true;
		
		// Default text, replaced by SetGameTip. The box width is the aspect ratio times 0.9, so
		// 1920x1080 gives 1.778 * 0.9 = 1.6. The float casts stop integer division, which would
		// truncate 1920/1080 to 1.
		hudGameTip = new UIText("Each player in the tournament plays against ten other players, or until eliminated.\nThe victor of the tenth match wins the tournament.");
		hudGameTip.font = mainFont;
		hudGameTip.fontSize = 0.05f;
		hudGameTip.colorMod = Color.white.alphaSet(0f);
		hudGameTip.textOrientation = TextAnchor.LowerCenter;
		hudGameTip.x			= 0f;
		hudGameTip.y			= 0.015f;
		hudGameTip.invY			= -0.1f;
		hudGameTip.boxSize		= new Vector2((float) Screen.width / (float) Screen.height * 0.9f, 0.07f);
		hudGameTip.Wordwrap		= true;
		hudGameTip.alignment	= TextAnchor.LowerCenter;
		
		// The outline copies must keep the same font, size, box and anchor as hudGameTip so they
		// line up. DrawGameTip only changes their x or y.
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			hudGameTipBorder[i] = new UIText("Each player in the tournament plays against ten other players, or until eliminated.\nThe victor of the tenth match wins the tournament.");
			hudGameTipBorder[i].font = mainFont;
			hudGameTipBorder[i].fontSize = 0.05f;
			hudGameTipBorder[i].colorMod = Color.white.alphaSet(0f);
			hudGameTipBorder[i].textOrientation = TextAnchor.LowerCenter;
			hudGameTipBorder[i].x			= 0f;
			hudGameTipBorder[i].y			= 0.015f;
			hudGameTipBorder[i].invY		= -0.1f;
			hudGameTipBorder[i].boxSize		= new Vector2((float) Screen.width / (float) Screen.height * 0.9f, 0.07f);
			hudGameTipBorder[i].Wordwrap	= true;
			hudGameTipBorder[i].alignment	= TextAnchor.LowerCenter;
		}
	}
	
	/// <summary>
	/// Pause screen: a title, Quit on the left and Resume on the right. Each button pairs a normal
	/// frame (UITexture 2 or 3) with a bright frame (4 or 5) at the same scale, anchor and invX, so
	/// the two line up.
	/// </summary>
	private void InitializePause()
	{
		pauseTitle = new UIGraphic(UITexture[6]);
		pauseTitle.y = -0.10f;
		pauseTitle.invY = -1;
		pauseTitle.scale = 0.20f;
		pauseTitle.alignment = TextAnchor.MiddleCenter;
		pauseTitle.colorMod = Color.white.alphaSet(0f);
		
		pauseLeftButton = new UIGraphic(UITexture[2]);
		pauseLeftButton.scale = 0.2f;
		pauseLeftButton.alignment = TextAnchor.LowerLeft;
		pauseLeftButton.colorMod = Color.white.alphaSet(0f);
		pauseLeftButton.invX = -0.6f;
		
		pauseRightButton = new UIGraphic(UITexture[3]);
		pauseRightButton.scale = 0.2f;
		pauseRightButton.alignment = TextAnchor.LowerRight;
		pauseRightButton.colorMod = Color.white.alphaSet(0f);
		pauseRightButton.invX = -0.6f;
		
		pauseLeftButtonBright = new UIGraphic (UITexture[4]);
		pauseLeftButtonBright.scale = 0.2f;
		pauseLeftButtonBright.alignment = TextAnchor.LowerLeft;
		pauseLeftButtonBright.colorMod = Color.white.alphaSet(0f);
		pauseLeftButtonBright.invX = -0.6f;
		pauseLeftButtonBright.transitionsEnabled = false;
		
		pauseRightButtonBright = new UIGraphic (UITexture[5]);
		pauseRightButtonBright.scale = 0.2f;
		pauseRightButtonBright.alignment = TextAnchor.LowerRight;
		pauseRightButtonBright.colorMod = Color.white.alphaSet(0f);
		pauseRightButtonBright.invX = -0.6f;
		pauseRightButtonBright.transitionsEnabled = false;
		
		pauseLeftText = new UIText("Quit");
		pauseLeftText.font = mainFont;
		pauseLeftText.fontSize = 0.07f;
		pauseLeftText.colorMod = swatch.blue.alphaSet(0.000f);
		pauseLeftText.textOrientation = TextAnchor.MiddleCenter;
		pauseLeftText.x			= 0.22f;
		pauseLeftText.invX		= -0.4f;
		pauseLeftText.y			= 0.06f;
		pauseLeftText.invY		= 0.06f;
		pauseLeftText.boxSize		= new Vector2(0.12f, 0.1f);
		pauseLeftText.alignment	= TextAnchor.LowerLeft;
		
		pauseRightText = new UIText("Resume");
		pauseRightText.font = mainFont;
		pauseRightText.fontSize = 0.07f;
		pauseRightText.colorMod = swatch.blue.alphaSet(0.000f);
		pauseRightText.textOrientation = TextAnchor.MiddleCenter;
		pauseRightText.x			= 0.22f;
		pauseRightText.invX		= -0.4f;
		pauseRightText.y			= 0.06f;
		pauseRightText.invY		= 0.06f;
		pauseRightText.boxSize		= new Vector2(0.12f, 0.1f);
		pauseRightText.alignment	= TextAnchor.LowerRight;
		
		// butPauseMenu wraps the left button labelled Quit, and butPauseResume wraps the right
		// button labelled Resume.
		butPauseMenu = new UIButton(new UIGraphic[1]{pauseLeftButton}, new UIGraphic[1]{pauseLeftButtonBright}, new UIText[1]{pauseLeftText}, pauseLeftButton);
		butPauseResume = new UIButton(new UIGraphic[1]{pauseRightButton}, new UIGraphic[1]{pauseRightButtonBright}, new UIText[1]{pauseRightText}, pauseRightButton);
	}
	
	/// <summary>
	/// Credit summary screen: a title, Replay and Menu buttons, and seven label/number rows. The
	/// rows step 0.07 from -0.195 to 0.085, then jump 0.11 to 0.195 and step 0.07 to 0.265 for the
	/// last two.
	/// </summary>
	private void InitializeCredits()
	{
		creditsTitle = new UIGraphic(UITexture[7]);
		creditsTitle.y = -0.33f;
		creditsTitle.invY = -1;
		creditsTitle.scale = 0.14f;
		creditsTitle.alignment = TextAnchor.MiddleCenter;
		creditsTitle.colorMod = Color.white.alphaSet(0f);
		
		creditsLeftButton = new UIGraphic(UITexture[2]);
		creditsLeftButton.scale = 0.2f;
		creditsLeftButton.alignment = TextAnchor.LowerLeft;
		creditsLeftButton.colorMod = Color.white.alphaSet(0f);
		creditsLeftButton.invX = -0.6f;
		
		creditsRightButton = new UIGraphic(UITexture[3]);
		creditsRightButton.scale = 0.2f;
		creditsRightButton.alignment = TextAnchor.LowerRight;
		creditsRightButton.colorMod = Color.white.alphaSet(0f);
		creditsRightButton.invX = -0.6f;
		
		creditsLeftButtonBright = new UIGraphic (UITexture[4]);
		creditsLeftButtonBright.scale = 0.2f;
		creditsLeftButtonBright.alignment = TextAnchor.LowerLeft;
		creditsLeftButtonBright.colorMod = Color.white.alphaSet(0f);
		creditsLeftButtonBright.invX = -0.6f;
		creditsLeftButtonBright.transitionsEnabled = false;
		
		creditsRightButtonBright = new UIGraphic (UITexture[5]);
		creditsRightButtonBright.scale = 0.2f;
		creditsRightButtonBright.alignment = TextAnchor.LowerRight;
		creditsRightButtonBright.colorMod = Color.white.alphaSet(0f);
		creditsRightButtonBright.invX = -0.6f;
		creditsRightButtonBright.transitionsEnabled = false;
		
		creditsLeftText = new UIText("Replay");
		creditsLeftText.font = mainFont;
		creditsLeftText.fontSize = 0.07f;
		creditsLeftText.colorMod = swatch.blue.alphaSet(0.000f);
		creditsLeftText.textOrientation = TextAnchor.MiddleCenter;
		creditsLeftText.x			= 0.22f;
		creditsLeftText.invX		= -0.4f;
		creditsLeftText.y			= 0.06f;
		creditsLeftText.invY		= 0.06f;
		creditsLeftText.boxSize		= new Vector2(0.12f, 0.1f);
		creditsLeftText.alignment	= TextAnchor.LowerLeft;
		
		creditsRightText = new UIText("Menu");
		creditsRightText.font = mainFont;
		creditsRightText.fontSize = 0.07f;
		creditsRightText.colorMod = swatch.blue.alphaSet(0.000f);
		creditsRightText.textOrientation = TextAnchor.MiddleCenter;
		creditsRightText.x			= 0.22f;
		creditsRightText.invX		= -0.4f;
		creditsRightText.y			= 0.06f;
		creditsRightText.invY		= 0.06f;
		creditsRightText.boxSize		= new Vector2(0.12f, 0.1f);
		creditsRightText.alignment	= TextAnchor.LowerRight;
		
		// Menu uses the right-hand frame and Replay the left. SetInterfaceType keeps
		// butCreditsReplay hidden for every screen type.
		butCreditsMenu   = new UIButton(new UIGraphic[1]{creditsRightButton}, new UIGraphic[1]{creditsRightButtonBright}, new UIText[1]{creditsRightText}, creditsRightButton);
		butCreditsReplay = new UIButton(new UIGraphic[1]{creditsLeftButton} , new UIGraphic[1]{creditsLeftButtonBright} , new UIText[1]{creditsLeftText} , creditsLeftButton);
		
		// Credit's Labels
		creditsBaseLabel = new UIText("Base Score");
		// Labels sit at x -0.38 with right-oriented text, and the numbers below sit at 0.38 with
		// left-oriented text, so each row's two halves face each other across the centre.
		// SetCreditProperties rewrites these x values during the slide.
		creditsBaseLabel.font = mainFont;
		creditsBaseLabel.fontSize = 0.06f;
		creditsBaseLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsBaseLabel.textOrientation = TextAnchor.MiddleRight;
		creditsBaseLabel.x			= -0.38f;
		creditsBaseLabel.y			= -0.195f;
		creditsBaseLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsBaseLabel.alignment	= TextAnchor.MiddleCenter;
		
		creditsAccuracyLabel = new UIText("Accuracy Bonus");
		creditsAccuracyLabel.font = mainFont;
		creditsAccuracyLabel.fontSize = 0.06f;
		creditsAccuracyLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsAccuracyLabel.textOrientation = TextAnchor.MiddleRight;
		creditsAccuracyLabel.x			= -0.38f;
		creditsAccuracyLabel.y			= -0.125f;
		creditsAccuracyLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsAccuracyLabel.alignment	= TextAnchor.MiddleCenter;
		
		creditsCurveLabel = new UIText("Curve Bonus");
		creditsCurveLabel.font = mainFont;
		creditsCurveLabel.fontSize = 0.06f;
		creditsCurveLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsCurveLabel.textOrientation = TextAnchor.MiddleRight;
		creditsCurveLabel.x			= -0.38f;
		creditsCurveLabel.y			= -0.055f;
		creditsCurveLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsCurveLabel.alignment	= TextAnchor.MiddleCenter;
		
		creditsChampionLabel = new UIText("Champion Bonus");
		creditsChampionLabel.font = mainFont;
		creditsChampionLabel.fontSize = 0.06f;
		creditsChampionLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsChampionLabel.textOrientation = TextAnchor.MiddleRight;
		creditsChampionLabel.x			= -0.38f;
		creditsChampionLabel.y			= 0.015f;
		creditsChampionLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsChampionLabel.alignment	= TextAnchor.MiddleCenter;
		
		creditsSpentLabel = new UIText("Spent");
		creditsSpentLabel.font = mainFont;
		creditsSpentLabel.fontSize = 0.06f;
		creditsSpentLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsSpentLabel.textOrientation = TextAnchor.MiddleRight;
		creditsSpentLabel.x			= -0.38f;
		creditsSpentLabel.y			= 0.085f;
		creditsSpentLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsSpentLabel.alignment	= TextAnchor.MiddleCenter;
		
		// The field names and shown words differ here: creditsEarnedLabel reads Total and
		// creditsTotalLabel reads Balance.
		creditsEarnedLabel = new UIText("Total");
		creditsEarnedLabel.font = mainFont;
		creditsEarnedLabel.fontSize = 0.06f;
		creditsEarnedLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsEarnedLabel.textOrientation = TextAnchor.MiddleRight;
		creditsEarnedLabel.x			= -0.38f;
		creditsEarnedLabel.y			= 0.195f;
		creditsEarnedLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsEarnedLabel.alignment	= TextAnchor.MiddleCenter;
		
		creditsTotalLabel = new UIText("Balance");
		creditsTotalLabel.font = mainFont;
		creditsTotalLabel.fontSize = 0.06f;
		creditsTotalLabel.colorMod = swatch.blue.alphaSet(0.000f);
		creditsTotalLabel.textOrientation = TextAnchor.MiddleRight;
		creditsTotalLabel.x			= -0.38f;
		creditsTotalLabel.y			= 0.265f;
		creditsTotalLabel.boxSize		= new Vector2(0.5f, 0.1f);
		creditsTotalLabel.alignment	= TextAnchor.MiddleCenter;
		
		// Credit's #s
		creditsBaseNum = new UIText("100 C");
		// Placeholder amounts until SetCreditProperties writes the real values.
		creditsBaseNum.font = mainFont;
		creditsBaseNum.fontSize = 0.06f;
		creditsBaseNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsBaseNum.textOrientation = TextAnchor.MiddleLeft;
		creditsBaseNum.x			= 0.38f;
		creditsBaseNum.y			= -0.195f;
		creditsBaseNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsBaseNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsAccuracyNum = new UIText("100 C");
		creditsAccuracyNum.font = mainFont;
		creditsAccuracyNum.fontSize = 0.06f;
		creditsAccuracyNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsAccuracyNum.textOrientation = TextAnchor.MiddleLeft;
		creditsAccuracyNum.x			= 0.38f;
		creditsAccuracyNum.y			= -0.125f;
		creditsAccuracyNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsAccuracyNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsCurveNum = new UIText("100 C");
		creditsCurveNum.font = mainFont;
		creditsCurveNum.fontSize = 0.06f;
		creditsCurveNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsCurveNum.textOrientation = TextAnchor.MiddleLeft;
		creditsCurveNum.x			= 0.38f;
		creditsCurveNum.y			= -0.055f;
		creditsCurveNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsCurveNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsChampionNum = new UIText("100 C");
		creditsChampionNum.font = mainFont;
		creditsChampionNum.fontSize = 0.06f;
		creditsChampionNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsChampionNum.textOrientation = TextAnchor.MiddleLeft;
		creditsChampionNum.x			= 0.38f;
		creditsChampionNum.y			= 0.015f;
		creditsChampionNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsChampionNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsSpentNum = new UIText("100 C");
		creditsSpentNum.font = mainFont;
		creditsSpentNum.fontSize = 0.06f;
		creditsSpentNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsSpentNum.textOrientation = TextAnchor.MiddleLeft;
		creditsSpentNum.x			= 0.38f;
		creditsSpentNum.y			= 0.085f;
		creditsSpentNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsSpentNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsEarnedNum = new UIText("100 C");
		creditsEarnedNum.font = mainFont;
		creditsEarnedNum.fontSize = 0.06f;
		creditsEarnedNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsEarnedNum.textOrientation = TextAnchor.MiddleLeft;
		creditsEarnedNum.x			= 0.38f;
		creditsEarnedNum.y			= 0.195f;
		creditsEarnedNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsEarnedNum.alignment	= TextAnchor.MiddleCenter;
		
		creditsTotalNum = new UIText("100 C");
		creditsTotalNum.font = mainFont;
		creditsTotalNum.fontSize = 0.06f;
		creditsTotalNum.colorMod = swatch.blue.alphaSet(0.000f);
		creditsTotalNum.textOrientation = TextAnchor.MiddleLeft;
		creditsTotalNum.x			= 0.38f;
		creditsTotalNum.y			= 0.265f;
		creditsTotalNum.boxSize		= new Vector2(0.5f, 0.1f);
		creditsTotalNum.alignment	= TextAnchor.MiddleCenter;
	}
	
	/// <summary>
	/// Ball shop: six panels in two columns. Standard and Clown are at y -0.05, Bio and Power at
	/// 0.15, EMP and Nuclear at 0.35. The left column is anchored MiddleLeft and the right
	/// MiddleRight with the same offsets. Each name sits at y - 0.025 and each price at about y +
	/// 0.025.
	/// </summary>
	private void InitializeBallSelect()
	{
		selTitle = new UIGraphic(UITexture[8]);
		selTitle.y = -0.25f;
		selTitle.scale = 0.14f;
		selTitle.alignment = TextAnchor.MiddleCenter;
		selTitle.colorMod = Color.white.alphaSet(0f);
		
		// The credit box and count are built here, but SetInterfaceType hides both on every
		// screen.
		selCreditBox = new UIGraphic(UITexture[18]);
		selCreditBox.y = 0f;
		selCreditBox.x = 0f;
		selCreditBox.scale = 0.185f;
		selCreditBox.alignment = TextAnchor.UpperRight;
		selCreditBox.colorMod = Color.white.alphaSet(0f);
		
		selCredits = new UIText("165000 C");
		selCredits.font = mainFont;
		selCredits.fontSize = 0.057f;
		selCredits.colorMod = swatch.blue.alphaSet(0.000f);
		selCredits.textOrientation = TextAnchor.MiddleRight;
		selCredits.x			= 0.13f;
		selCredits.y			= 0.04f;
		selCredits.boxSize		= new Vector2(0.37f, 0.0925f);
		selCredits.alignment	= TextAnchor.UpperRight;
		
		
		// Standard panel: a frame and a ball image, each with a bright copy made from the same
		// texture and set to transitionsEnabled = false. The bright copies go into the button's
		// second array.
		selStandard = new UIGraphic(UITexture[9]);
		selStandard.y = -0.05f;
		selStandard.scale = 0.185f;
		selStandard.alignment = TextAnchor.MiddleLeft;
		selStandard.colorMod = Color.white.alphaSet(0f);
		
		selStandardBright = new UIGraphic(UITexture[9]);
		selStandardBright.y = -0.05f;
		selStandardBright.scale = 0.185f;
		selStandardBright.alignment = TextAnchor.MiddleLeft;
		selStandardBright.colorMod = Color.white.alphaSet(0f);
		selStandardBright.transitionsEnabled = false;
		
		selStandardBall = new UIGraphic(UITexture[10]);
		selStandardBall.x = 0.45f;
		selStandardBall.y = -0.05f;
		selStandardBall.scale = 0.15f;
		selStandardBall.alignment = TextAnchor.MiddleLeft;
		selStandardBall.colorMod = Color.white.alphaSet(0f);
		
		selStandardBallBright = new UIGraphic(UITexture[10]);
		selStandardBallBright.x = 0.45f;
		selStandardBallBright.y = -0.05f;
		selStandardBallBright.scale = 0.15f;
		selStandardBallBright.alignment = TextAnchor.MiddleLeft;
		selStandardBallBright.colorMod = Color.white.alphaSet(0f);
		selStandardBallBright.transitionsEnabled = false;
		
		selStandardName = new UIText("Standard Ball");
		selStandardName.font = mainFont;
		selStandardName.fontSize = 0.057f;
		selStandardName.colorMod = swatch.blue.alphaSet(0.000f);
		selStandardName.textOrientation = TextAnchor.MiddleCenter;
		selStandardName.x			= 0.09f;
		selStandardName.y			= -0.075f;
		selStandardName.boxSize		= new Vector2(0.4f, 0.1f);
		selStandardName.alignment	= TextAnchor.MiddleLeft;
		
		// SetBallProperties never writes Standard's price, so this stays 0 C.
		selStandardPrice = new UIText("0 C");
		selStandardPrice.font = mainFont;
		selStandardPrice.fontSize = 0.0405f;
		selStandardPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selStandardPrice.textOrientation = TextAnchor.MiddleCenter;
		selStandardPrice.x			= 0.09f;
		selStandardPrice.y			= -0.0245f;
		selStandardPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selStandardPrice.alignment	= TextAnchor.MiddleLeft;
		
		selStandard.UpdateVisibility();
		
		// The order of the UIText array matters: the name is label 0 and the price label 1, which
		// is how SetInterfaceType colours both.
		butSelStandardBall = new UIButton(new UIGraphic[2]{selStandard, selStandardBall}, new UIGraphic[2]{selStandardBright, selStandardBallBright}, new UIText[2]{selStandardName, selStandardPrice}, selStandard);
		
		
		// Same layout as Standard but anchored MiddleRight, which makes it the right-hand column.
		selClown = new UIGraphic(UITexture[9]);
		selClown.y = -0.05f;
		selClown.scale = 0.185f;
		selClown.alignment = TextAnchor.MiddleRight;
		selClown.colorMod = Color.white.alphaSet(0f);
		
		selClownBright = new UIGraphic(UITexture[9]);
		selClownBright.y = -0.05f;
		selClownBright.scale = 0.185f;
		selClownBright.alignment = TextAnchor.MiddleRight;
		selClownBright.colorMod = Color.white.alphaSet(0f);
		selClownBright.transitionsEnabled = false;
		
		selClownBall = new UIGraphic(UITexture[11]);
		selClownBall.x = 0.45f;
		selClownBall.y = -0.05f;
		selClownBall.scale = 0.15f;
		selClownBall.alignment = TextAnchor.MiddleRight;
		selClownBall.colorMod = Color.white.alphaSet(0f);
		
		selClownBallBright = new UIGraphic(UITexture[11]);
		selClownBallBright.x = 0.45f;
		selClownBallBright.y = -0.05f;
		selClownBallBright.scale = 0.15f;
		selClownBallBright.alignment = TextAnchor.MiddleRight;
		selClownBallBright.colorMod = Color.white.alphaSet(0f);
		selClownBallBright.transitionsEnabled = false;
		
		selClownName = new UIText("Clown Ball");
		selClownName.font = mainFont;
		selClownName.fontSize = 0.057f;
		selClownName.colorMod = swatch.blue.alphaSet(0.000f);
		selClownName.textOrientation = TextAnchor.MiddleCenter;
		selClownName.x			= 0.09f;
		selClownName.y			= -0.075f;
		selClownName.boxSize		= new Vector2(0.4f, 0.1f);
		selClownName.alignment	= TextAnchor.MiddleRight;
		
		selClownPrice = new UIText("0 C");
		selClownPrice.font = mainFont;
		selClownPrice.fontSize = 0.0405f;
		selClownPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selClownPrice.textOrientation = TextAnchor.MiddleCenter;
		selClownPrice.x			= 0.09f;
		selClownPrice.y			= -0.0245f;
		selClownPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selClownPrice.alignment	= TextAnchor.MiddleRight;
		
		selClown.UpdateVisibility();
		
		butSelClownBall = new UIButton(new UIGraphic[2]{selClown, selClownBall}, new UIGraphic[2]{selClownBright, selClownBallBright}, new UIText[2]{selClownName, selClownPrice}, selClown);
		
		
		// Second row, left column; its texts sit 0.025 either side of y 0.15.
		selBio = new UIGraphic(UITexture[9]);
		selBio.y = 0.15f;
		selBio.scale = 0.185f;
		selBio.alignment = TextAnchor.MiddleLeft;
		selBio.colorMod = Color.white.alphaSet(0f);
		
		selBioBright = new UIGraphic(UITexture[9]);
		selBioBright.y = 0.15f;
		selBioBright.scale = 0.185f;
		selBioBright.alignment = TextAnchor.MiddleLeft;
		selBioBright.colorMod = Color.white.alphaSet(0f);
		selBioBright.transitionsEnabled = false;
		
		selBioBall = new UIGraphic(UITexture[12]);
		selBioBall.x = 0.45f;
		selBioBall.y = 0.15f;
		selBioBall.scale = 0.15f;
		selBioBall.alignment = TextAnchor.MiddleLeft;
		selBioBall.colorMod = Color.white.alphaSet(0f);
		
		selBioBallBright = new UIGraphic(UITexture[12]);
		selBioBallBright.x = 0.45f;
		selBioBallBright.y = 0.15f;
		selBioBallBright.scale = 0.15f;
		selBioBallBright.alignment = TextAnchor.MiddleLeft;
		selBioBallBright.colorMod = Color.white.alphaSet(0f);
		selBioBallBright.transitionsEnabled = false;
		
		selBioName = new UIText("Bio Ball");
		selBioName.font = mainFont;
		selBioName.fontSize = 0.057f;
		selBioName.colorMod = swatch.blue.alphaSet(0.000f);
		selBioName.textOrientation = TextAnchor.MiddleCenter;
		selBioName.x			= 0.09f;
		selBioName.y			= 0.125f;
		selBioName.boxSize		= new Vector2(0.4f, 0.1f);
		selBioName.alignment	= TextAnchor.MiddleLeft;
		
		selBioPrice = new UIText("0 C");
		selBioPrice.font = mainFont;
		selBioPrice.fontSize = 0.0405f;
		selBioPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selBioPrice.textOrientation = TextAnchor.MiddleCenter;
		selBioPrice.x			= 0.09f;
		selBioPrice.y			= 0.175f;
		selBioPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selBioPrice.alignment	= TextAnchor.MiddleLeft;
		
		selBio.UpdateVisibility();
		
		butSelBioBall = new UIButton(new UIGraphic[2]{selBio, selBioBall}, new UIGraphic[2]{selBioBright, selBioBallBright}, new UIText[2]{selBioName, selBioPrice}, selBio);
		
		
		// Second row, right column, mirroring Bio.
		selPower = new UIGraphic(UITexture[9]);
		selPower.y = 0.15f;
		selPower.scale = 0.185f;
		selPower.alignment = TextAnchor.MiddleRight;
		selPower.colorMod = Color.white.alphaSet(0f);
		
		selPowerBright = new UIGraphic(UITexture[9]);
		selPowerBright.y = 0.15f;
		selPowerBright.scale = 0.185f;
		selPowerBright.alignment = TextAnchor.MiddleRight;
		selPowerBright.colorMod = Color.white.alphaSet(0f);
		selPowerBright.transitionsEnabled = false;
		
		selPowerBall = new UIGraphic(UITexture[13]);
		selPowerBall.x = 0.45f;
		selPowerBall.y = 0.15f;
		selPowerBall.scale = 0.15f;
		selPowerBall.alignment = TextAnchor.MiddleRight;
		selPowerBall.colorMod = Color.white.alphaSet(0f);
		
		selPowerBallBright = new UIGraphic(UITexture[13]);
		selPowerBallBright.x = 0.45f;
		selPowerBallBright.y = 0.15f;
		selPowerBallBright.scale = 0.15f;
		selPowerBallBright.alignment = TextAnchor.MiddleRight;
		selPowerBallBright.colorMod = Color.white.alphaSet(0f);
		selPowerBallBright.transitionsEnabled = false;
		
		selPowerName = new UIText("Power Ball");
		selPowerName.font = mainFont;
		selPowerName.fontSize = 0.057f;
		selPowerName.colorMod = swatch.blue.alphaSet(0.000f);
		selPowerName.textOrientation = TextAnchor.MiddleCenter;
		selPowerName.x			= 0.09f;
		selPowerName.y			= 0.125f;
		selPowerName.boxSize		= new Vector2(0.4f, 0.1f);
		selPowerName.alignment	= TextAnchor.MiddleRight;
		
		selPowerPrice = new UIText("0 C");
		selPowerPrice.font = mainFont;
		selPowerPrice.fontSize = 0.0405f;
		selPowerPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selPowerPrice.textOrientation = TextAnchor.MiddleCenter;
		selPowerPrice.x			= 0.09f;
		selPowerPrice.y			= 0.175f;
		selPowerPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selPowerPrice.alignment	= TextAnchor.MiddleRight;
		
		selPower.UpdateVisibility();
		
		butSelPowerBall = new UIButton(new UIGraphic[2]{selPower, selPowerBall}, new UIGraphic[2]{selPowerBright, selPowerBallBright}, new UIText[2]{selPowerName, selPowerPrice}, selPower);
		
		
		// Third row at y 0.35, left column.
		selEMP = new UIGraphic(UITexture[9]);
		selEMP.y = 0.35f;
		selEMP.scale = 0.185f;
		selEMP.alignment = TextAnchor.MiddleLeft;
		selEMP.colorMod = Color.white.alphaSet(0f);
		
		selEMPBright = new UIGraphic(UITexture[9]);
		selEMPBright.y = 0.35f;
		selEMPBright.scale = 0.185f;
		selEMPBright.alignment = TextAnchor.MiddleLeft;
		selEMPBright.colorMod = Color.white.alphaSet(0f);
		selEMPBright.transitionsEnabled = false;
		
		selEMPBall = new UIGraphic(UITexture[14]);
		selEMPBall.x = 0.45f;
		selEMPBall.y = 0.35f;
		selEMPBall.scale = 0.15f;
		selEMPBall.alignment = TextAnchor.MiddleLeft;
		selEMPBall.colorMod = Color.white.alphaSet(0f);
		
		selEMPBallBright = new UIGraphic(UITexture[14]);
		selEMPBallBright.x = 0.45f;
		selEMPBallBright.y = 0.35f;
		selEMPBallBright.scale = 0.15f;
		selEMPBallBright.alignment = TextAnchor.MiddleLeft;
		selEMPBallBright.colorMod = Color.white.alphaSet(0f);
		selEMPBallBright.transitionsEnabled = false;
		
		selEMPName = new UIText("EMP Ball");
		selEMPName.font = mainFont;
		selEMPName.fontSize = 0.057f;
		selEMPName.colorMod = swatch.blue.alphaSet(0.000f);
		selEMPName.textOrientation = TextAnchor.MiddleCenter;
		selEMPName.x			= 0.09f;
		selEMPName.y			= 0.325f;
		selEMPName.boxSize		= new Vector2(0.4f, 0.1f);
		selEMPName.alignment	= TextAnchor.MiddleLeft;
		
		selEMPPrice = new UIText("0 C");
		selEMPPrice.font = mainFont;
		selEMPPrice.fontSize = 0.0405f;
		selEMPPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selEMPPrice.textOrientation = TextAnchor.MiddleCenter;
		selEMPPrice.x			= 0.09f;
		selEMPPrice.y			= 0.3745f;
		selEMPPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selEMPPrice.alignment	= TextAnchor.MiddleLeft;
		
		selEMP.UpdateVisibility();
		
		butSelEMPBall = new UIButton(new UIGraphic[2]{selEMP, selEMPBall}, new UIGraphic[2]{selEMPBright, selEMPBallBright}, new UIText[2]{selEMPName, selEMPPrice}, selEMP);
		
		
		// Third row, right column, mirroring EMP.
		selNuclear = new UIGraphic(UITexture[9]);
		selNuclear.y = 0.35f;
		selNuclear.scale = 0.185f;
		selNuclear.alignment = TextAnchor.MiddleRight;
		selNuclear.colorMod = Color.white.alphaSet(0f);
		
		selNuclearBright = new UIGraphic(UITexture[9]);
		selNuclearBright.y = 0.35f;
		selNuclearBright.scale = 0.185f;
		selNuclearBright.alignment = TextAnchor.MiddleRight;
		selNuclearBright.colorMod = Color.white.alphaSet(0f);
		selNuclearBright.transitionsEnabled = false;
		
		selNuclearBall = new UIGraphic(UITexture[15]);
		selNuclearBall.x = 0.45f;
		selNuclearBall.y = 0.35f;
		selNuclearBall.scale = 0.15f;
		selNuclearBall.alignment = TextAnchor.MiddleRight;
		selNuclearBall.colorMod = Color.white.alphaSet(0f);
		
		selNuclearBallBright = new UIGraphic(UITexture[15]);
		selNuclearBallBright.x = 0.45f;
		selNuclearBallBright.y = 0.35f;
		selNuclearBallBright.scale = 0.15f;
		selNuclearBallBright.alignment = TextAnchor.MiddleRight;
		selNuclearBallBright.colorMod = Color.white.alphaSet(0f);
		selNuclearBallBright.transitionsEnabled = false;
		
		selNuclearName = new UIText("Nuclear Ball");
		selNuclearName.font = mainFont;
		selNuclearName.fontSize = 0.057f;
		selNuclearName.colorMod = swatch.blue.alphaSet(0.000f);
		selNuclearName.textOrientation = TextAnchor.MiddleCenter;
		selNuclearName.x			= 0.09f;
		selNuclearName.y			= 0.325f;
		selNuclearName.boxSize		= new Vector2(0.4f, 0.1f);
		selNuclearName.alignment	= TextAnchor.MiddleRight;
		
		selNuclearPrice = new UIText("0 C");
		selNuclearPrice.font = mainFont;
		selNuclearPrice.fontSize = 0.0405f;
		selNuclearPrice.colorMod = swatch.blue.alphaSet(0.000f);
		selNuclearPrice.textOrientation = TextAnchor.MiddleCenter;
		selNuclearPrice.x			= 0.09f;
		selNuclearPrice.y			= 0.3745f;
		selNuclearPrice.boxSize	= new Vector2(0.4f, 0.1f);
		selNuclearPrice.alignment	= TextAnchor.MiddleRight;
		
		selNuclear.UpdateVisibility();
		
		butSelNuclearBall = new UIButton(new UIGraphic[2]{selNuclear, selNuclearBall}, new UIGraphic[2]{selNuclearBright, selNuclearBallBright}, new UIText[2]{selNuclearName, selNuclearPrice}, selNuclear);
		
	}
	
	/// <summary>
	/// New-ball notice: a title, the ball name and two description lines, all at x 0.3, plus one
	/// Okay button using the right-hand frame textures. Update fills the texts from
	/// newBallBallType.
	/// </summary>
	private void InitializeNewBallDescription()
	{
		newBallTitle = new UIGraphic(UITexture[24]);
		newBallTitle.y = -0.2f;
		newBallTitle.x = 0.3f;
		newBallTitle.scale = 0.2f;
		newBallTitle.alignment = TextAnchor.MiddleCenter;
		newBallTitle.colorMod = Color.white.alphaSet(0f);
		
		newBallName = new UIText("Ball Name");
		newBallName.font = mainFont;
		newBallName.fontSize = 0.07f;
		newBallName.colorMod = swatch.blue.alphaSet(0.000f);
		newBallName.textOrientation = TextAnchor.MiddleCenter;
		newBallName.x			= 0.3f;
		newBallName.y			= 0f;
		newBallName.boxSize		= new Vector2(0.12f, 0.1f);
		newBallName.alignment	= TextAnchor.MiddleCenter;
		
		newBallDesc1 = new UIText("Short ball description goes here...");
		newBallDesc1.font = mainFont;
		newBallDesc1.fontSize = 0.05f;
		newBallDesc1.colorMod = swatch.blue.alphaSet(0.000f);
		newBallDesc1.textOrientation = TextAnchor.MiddleCenter;
		newBallDesc1.x			= 0.3f;
		newBallDesc1.y			= 0.1f;
		newBallDesc1.boxSize		= new Vector2(0.12f, 0.1f);
		newBallDesc1.alignment	= TextAnchor.MiddleCenter;
		
		newBallDesc2 = new UIText("Short ball description goes here...");
		newBallDesc2.font = mainFont;
		newBallDesc2.fontSize = 0.05f;
		newBallDesc2.colorMod = swatch.blue.alphaSet(0.000f);
		newBallDesc2.textOrientation = TextAnchor.MiddleCenter;
		newBallDesc2.x			= 0.3f;
		newBallDesc2.y			= 0.16f;
		newBallDesc2.boxSize		= new Vector2(0.12f, 0.1f);
		newBallDesc2.alignment	= TextAnchor.MiddleCenter;
		
		// Uses UITexture 3 and 5, the same right-hand frames as Resume, Menu and Skip.
		newBallOkay = new UIGraphic(UITexture[3]);
		newBallOkay.scale = 0.2f;
		newBallOkay.alignment = TextAnchor.LowerRight;
		newBallOkay.colorMod = Color.white.alphaSet(0f);
		newBallOkay.invX = -0.6f;
		
		newBallOkayBright = new UIGraphic (UITexture[5]);
		newBallOkayBright.scale = 0.2f;
		newBallOkayBright.alignment = TextAnchor.LowerRight;
		newBallOkayBright.colorMod = Color.white.alphaSet(0f);
		newBallOkayBright.invX = -0.6f;
		newBallOkayBright.transitionsEnabled = false;
		
		newBallOkayText = new UIText("Okay");
		newBallOkayText.font = mainFont;
		newBallOkayText.fontSize = 0.07f;
		newBallOkayText.colorMod = swatch.blue.alphaSet(0.000f);
		newBallOkayText.textOrientation = TextAnchor.MiddleCenter;
		newBallOkayText.x			= 0.22f;
		newBallOkayText.invX		= -0.4f;
		newBallOkayText.y			= 0.06f;
		newBallOkayText.invY		= 0.06f;
		newBallOkayText.boxSize		= new Vector2(0.12f, 0.1f);
		newBallOkayText.alignment	= TextAnchor.LowerRight;
		
		butNewBallOkay = new UIButton(new UIGraphic[1]{newBallOkay}, new UIGraphic[1]{newBallOkayBright}, new UIText[1]{newBallOkayText}, newBallOkay);
	}
	
	/// <summary>
	/// Continue prompt: a title, a description line and an encouragement line in simplerFont, plus
	/// Watch Ad and Skip buttons. SetToContinuePlaying and SetAdButtonEnabled change the texts
	/// later.
	/// </summary>
	private void InitializeContinue()
	{
		continueTitle = new UIGraphic(UITexture[25]);
		continueTitle.y = -0.2f;
		continueTitle.invY = -1;
		continueTitle.scale = 0.2f;
		continueTitle.alignment = TextAnchor.MiddleCenter;
		continueTitle.colorMod = Color.white.alphaSet(0f);
		
		continueDescription = new UIText("Watch an ad to continue playing with 1 life");
		continueDescription.font = simplerFont;
		continueDescription.fontSize = 0.06f;
		continueDescription.colorMod = swatch.blue.alphaSet(0.000f);
		continueDescription.textOrientation = TextAnchor.MiddleCenter;
		continueDescription.x			= 0f;
		continueDescription.invX		= 0f;
		continueDescription.y			= 0f;
		continueDescription.invY		= -1f;
		continueDescription.boxSize		= new Vector2(0.12f, 0.1f);
		continueDescription.alignment	= TextAnchor.MiddleCenter;
		
		continueEncouragement = new UIText("Try out some of these games. A lot of them are fun!");
		continueEncouragement.font = simplerFont;
		continueEncouragement.fontSize = 0.045f;
		continueEncouragement.colorMod = swatch.blue.alphaSet(0.000f);
		continueEncouragement.textOrientation = TextAnchor.MiddleCenter;
		continueEncouragement.x			= 0f;
		continueEncouragement.invX		= 0f;
		continueEncouragement.y			= 0.12f;
		continueEncouragement.invY		= -1f;
		continueEncouragement.boxSize		= new Vector2(0.12f, 0.1f);
		continueEncouragement.alignment	= TextAnchor.MiddleCenter;
		
		continueLeftButton = new UIGraphic(UITexture[2]);
		continueLeftButton.scale = 0.2f;
		continueLeftButton.alignment = TextAnchor.LowerLeft;
		continueLeftButton.colorMod = Color.white.alphaSet(0f);
		continueLeftButton.invX = -0.6f;
		
		continueRightButton = new UIGraphic(UITexture[3]);
		continueRightButton.scale = 0.2f;
		continueRightButton.alignment = TextAnchor.LowerRight;
		continueRightButton.colorMod = Color.white.alphaSet(0f);
		continueRightButton.invX = -0.6f;
		
		continueLeftButtonBright = new UIGraphic (UITexture[4]);
		continueLeftButtonBright.scale = 0.2f;
		continueLeftButtonBright.alignment = TextAnchor.LowerLeft;
		continueLeftButtonBright.colorMod = Color.white.alphaSet(0f);
		continueLeftButtonBright.invX = -0.6f;
		continueLeftButtonBright.transitionsEnabled = false;
		
		continueRightButtonBright = new UIGraphic (UITexture[5]);
		continueRightButtonBright.scale = 0.2f;
		continueRightButtonBright.alignment = TextAnchor.LowerRight;
		continueRightButtonBright.colorMod = Color.white.alphaSet(0f);
		continueRightButtonBright.invX = -0.6f;
		continueRightButtonBright.transitionsEnabled = false;
		
		continueLeftText = new UIText("Watch Ad");
		continueLeftText.font = mainFont;
		continueLeftText.fontSize = 0.07f;
		continueLeftText.colorMod = swatch.blue.alphaSet(0.000f);
		continueLeftText.textOrientation = TextAnchor.MiddleCenter;
		continueLeftText.x			= 0.22f;
		continueLeftText.invX		= -0.4f;
		continueLeftText.y			= 0.06f;
		continueLeftText.invY		= 0.06f;
		continueLeftText.boxSize		= new Vector2(0.12f, 0.1f);
		continueLeftText.alignment	= TextAnchor.LowerLeft;
		
		continueRightText = new UIText("Skip");
		continueRightText.font = mainFont;
		continueRightText.fontSize = 0.07f;
		continueRightText.colorMod = swatch.blue.alphaSet(0.000f);
		continueRightText.textOrientation = TextAnchor.MiddleCenter;
		continueRightText.x			= 0.22f;
		continueRightText.invX		= -0.4f;
		continueRightText.y			= 0.06f;
		continueRightText.invY		= 0.06f;
		continueRightText.boxSize		= new Vector2(0.12f, 0.1f);
		continueRightText.alignment	= TextAnchor.LowerRight;
		
		// Watch Ad is the left button, and its only label, continueLeftText, is index 0 for the
		// SetLabelColor calls in SetAdButtonEnabled.
		butContinueWatchAd = new UIButton(new UIGraphic[1]{continueLeftButton}, new UIGraphic[1]{continueLeftButtonBright}, new UIText[1]{continueLeftText}, continueLeftButton);
		butContinueSkip = new UIButton(new UIGraphic[1]{continueRightButton}, new UIGraphic[1]{continueRightButtonBright}, new UIText[1]{continueRightText}, continueRightButton);
	}
	
	private void InitializeFiveStar()
	{
		fivestarText = new UIText[8];
		
		for(int i = 0; i < fivestarText.Length; i++)
		{
			fivestarText[i] = new UIText(string.Empty);
			fivestarText[i].font = simplerFont;
			fivestarText[i].fontSize = 0.06f;
			fivestarText[i].colorMod = swatch.blue.alphaSet(0.000f);
			fivestarText[i].textOrientation = TextAnchor.MiddleCenter;
			fivestarText[i].x			= 0f;
			fivestarText[i].invX		= 0f;
			fivestarText[i].y			= -0.38f + 0.08f * i;
			fivestarText[i].invY		= -1f;
			fivestarText[i].boxSize		= new Vector2(0.5f, 0.1f);
			fivestarText[i].alignment	= TextAnchor.MiddleCenter;
		}
		
		fivestarText[0].text = string.Empty;
		fivestarText[1].text = "We need your help!";
		fivestarText[2].text = string.Empty;
		fivestarText[3].text = string.Empty;
		fivestarText[4].text = "Do take a moment to rate Electro Rush five stars.";
		fivestarText[5].text = "(if you think we deserve it, of course)";
		// Only this line uses the smaller 0.045 size.
		fivestarText[5].fontSize = 0.045f;
		fivestarText[6].text = string.Empty;
		fivestarText[7].text = "Thanks!";
		
		fivestarLeftButton = new UIGraphic(UITexture[2]);
		fivestarLeftButton.scale = 0.2f;
		fivestarLeftButton.alignment = TextAnchor.LowerLeft;
		fivestarLeftButton.colorMod = Color.white.alphaSet(0f);
		fivestarLeftButton.invX = -0.6f;
		
		fivestarRightButton = new UIGraphic(UITexture[3]);
		fivestarRightButton.scale = 0.2f;
		fivestarRightButton.alignment = TextAnchor.LowerRight;
		fivestarRightButton.colorMod = Color.white.alphaSet(0f);
		fivestarRightButton.invX = -0.6f;
		
		fivestarLeftButtonBright = new UIGraphic (UITexture[4]);
		fivestarLeftButtonBright.scale = 0.2f;
		fivestarLeftButtonBright.alignment = TextAnchor.LowerLeft;
		fivestarLeftButtonBright.colorMod = Color.white.alphaSet(0f);
		fivestarLeftButtonBright.invX = -0.6f;
		fivestarLeftButtonBright.transitionsEnabled = false;
		
		fivestarRightButtonBright = new UIGraphic (UITexture[5]);
		fivestarRightButtonBright.scale = 0.2f;
		fivestarRightButtonBright.alignment = TextAnchor.LowerRight;
		fivestarRightButtonBright.colorMod = Color.white.alphaSet(0f);
		fivestarRightButtonBright.invX = -0.6f;
		fivestarRightButtonBright.transitionsEnabled = false;
		
		fivestarLeftText = new UIText("NO! >:(");
		fivestarLeftText.font = simplerFont;
		fivestarLeftText.fontSize = 0.06f;
		fivestarLeftText.colorMod = swatch.blue.alphaSet(0.000f);
		fivestarLeftText.textOrientation = TextAnchor.MiddleCenter;
		fivestarLeftText.x			= 0.22f;
		fivestarLeftText.invX		= -0.4f;
		fivestarLeftText.y			= 0.047f;
		fivestarLeftText.invY		= 0.06f;
		fivestarLeftText.boxSize		= new Vector2(0.12f, 0.1f);
		fivestarLeftText.alignment	= TextAnchor.LowerLeft;
		
		fivestarRightText = new UIText("Sure :)");
		fivestarRightText.font = simplerFont;
		fivestarRightText.fontSize = 0.06f;
		fivestarRightText.colorMod = swatch.blue.alphaSet(0.000f);
		fivestarRightText.textOrientation = TextAnchor.MiddleCenter;
		
		fivestarRightText.x			= 0.22f;
		fivestarRightText.invX		= -0.4f;
		fivestarRightText.y			= 0.047f;
		fivestarRightText.invY		= 0.06f;
		fivestarRightText.boxSize		= new Vector2(0.12f, 0.1f);
		fivestarRightText.alignment	= TextAnchor.LowerRight;
		
		// Yes wraps the right-hand button with the Sure text, and No wraps the left-hand one.
		butFivestarYes = new UIButton(new UIGraphic[1]{fivestarRightButton}, new UIGraphic[1]{fivestarRightButtonBright}, new UIText[1]{fivestarRightText}, fivestarRightButton);
		butFivestarNo = new UIButton(new UIGraphic[1]{fivestarLeftButton}, new UIGraphic[1]{fivestarLeftButtonBright}, new UIText[1]{fivestarLeftText}, fivestarLeftButton);
	}
	
	/// <summary>
	/// Updates every screen's elements each frame whatever the active screen is; which ones appear
	/// depends on their visible flags. updateTestControl runs first so edited test values reach
	/// selCredits before it updates. UpdateCreditMenuAnim moves the slide offsets, which only
	/// SetCreditProperties turns into positions.
	/// </summary>
	void Update()
	{
		updateTestControl();
		
		UpdateCreditMenuAnim();
		
		// Run Game HUD code
		playerLives.UpdateVisibility();
		enemyLives.UpdateVisibility();
		playerScore.UpdateVisibility();
		gameNumber.UpdateVisibility();
		scoreboardLeft.UpdateVisibility();
		scoreboardRight.UpdateVisibility();
		hudBio.UpdateVisibility();
		hudBioNum.UpdateVisibility();
		hudBioGlow.UpdateVisibility();
		hudEMP.UpdateVisibility();
		hudEMPNum.UpdateVisibility();
		hudEMPGlow.UpdateVisibility();
		butPauseGame.Update();
		hudCredits.UpdateVisibility();
		hudCreditsGlow.UpdateVisibility();
		hudGameTip.UpdateVisibility();
		// The outline copies update alongside the tip, and SetInterfaceType and HideGameTip always
		// give them the tip's visible value.
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			hudGameTipBorder[i].UpdateVisibility();
		}
		// End Game HUD code
		
		// Run Score code
		creditLerp = tools.DoubleLerp(creditLerp, PlayerData.GetCredits(), 0.1);
		// The line above passes creditLerp back into tools.DoubleLerp each frame, with the balance
		// as target and 0.1 as factor. This cap keeps the value at nine digits, the most
		// DigitCount allows, and inside int range for the cast below.
		if(creditLerp > 999999999)
		{
			creditLerp = 999999999;
		}
		
		// Rounded rather than truncated, so an eased value of 1499.6 shows as 1500. The glow is
		// picked from the same eased value, so its width follows the shown text.
		hudCredits.text = tools.Commafy((int)System.Math.Round(creditLerp)) + " C";
		hudCreditsGlow.tex = GetDigitGlow(creditLerp, curInputSide);
		
		// The popup changes with the timer: at 0 alphaMod is 2.5 and y is 0.1, at 1 second they
		// are 1.5 and 0.075, and at 2.5 seconds alphaMod reaches 0.
		hudCreditsGain.alphaMod = 2.5f - creditGainTimer;
		hudCreditsGain.y = 0.1f - creditGainTimer * 0.025f;
		hudCreditsGain.UpdateVisibility();
		creditGainTimer += Time.deltaTime; // Has to always run so that this number is updated even when the original event occurs, in the actual game
		
		// Converts damage to percent: bioDamage 0.6 gives RoundToInt(40) = 40, shown as 40 %, and
		// the default 1 gives 0 %.
		int bioPercent = Mathf.RoundToInt(100 - bioDamage * 100);
		int empPercent = Mathf.RoundToInt(100 - empDamage * 100);
		
		hudBioNum.text = bioPercent.ToString() + " %";
		hudEMPNum.text = empPercent.ToString() + " %";
		
		// Recomputed every frame so the icon, number and glow follow the latest damage values. A
		// value of 0.995 or more, which rounds to 0 %, hides them, while 0.99 shows as 1 %.
		hudBio.visible = hudBioNum.visible = hudBioGlow.visible = (activeType == InterfaceType.GameHUD) && bioDamage < 0.995f;
		hudEMP.visible = hudEMPNum.visible = hudEMPGlow.visible = (activeType == InterfaceType.GameHUD) && empDamage < 0.995f;
		
		// The glow follows the percentage's digit count: 40 has two digits, so it takes index 1 of
		// the set chosen for curInputSide.
		hudBioGlow.tex = GetDigitGlow(bioPercent, curInputSide);
		hudEMPGlow.tex = GetDigitGlow(empPercent, curInputSide);
		// End score code
		
		// Run Pause code
		pauseTitle.UpdateVisibility();
		butPauseMenu.Update();
		butPauseResume.Update();
		// End pause code
		
		// Run Credit code
		creditsTitle.UpdateVisibility();
		butCreditsMenu.Update();
		butCreditsReplay.Update();
		
		// Labels
		creditsAccuracyLabel.UpdateVisibility();
		creditsBaseLabel.UpdateVisibility();
		creditsCurveLabel.UpdateVisibility();
		creditsChampionLabel.UpdateVisibility();
		creditsSpentLabel.UpdateVisibility();
		creditsEarnedLabel.UpdateVisibility();
		creditsTotalLabel.UpdateVisibility();
		
		// Numbers
		creditsAccuracyNum.UpdateVisibility();
		creditsBaseNum.UpdateVisibility();
		creditsCurveNum.UpdateVisibility();
		creditsChampionNum.UpdateVisibility();
		creditsSpentNum.UpdateVisibility();
		creditsEarnedNum.UpdateVisibility();
		creditsTotalNum.UpdateVisibility();
		// End Credit code
		
		// Run Ball Select Code
		selTitle.UpdateVisibility();
		selCreditBox.UpdateVisibility();
		selCredits.UpdateVisibility();
		// All six shop buttons update every frame; SetInterfaceType sets their visibility and
		// label colours.
		butSelStandardBall.Update();
		
		butSelClownBall.Update();
		
		butSelBioBall.Update();
		
		butSelPowerBall.Update();
		
		butSelEMPBall.Update();
		
		butSelNuclearBall.Update();
		
		// Run newBallDescription
		newBallTitle.UpdateVisibility();
		butNewBallOkay.Update();
		newBallName.UpdateVisibility();
		newBallDesc1.UpdateVisibility();
		newBallDesc2.UpdateVisibility();
		// The texts are rewritten every frame while NewBall is active, so SetNewBallType can be
		// called before or after SetInterfaceType. A BallType with no case here leaves the
		// previous texts in place.
		if(activeType == InterfaceType.NewBall)
		{
			switch(newBallBallType)
			{
			case BallType.Standard:
				newBallName.text = "Standard Ball";
				newBallDesc1.text = "This will never show in the";
				newBallDesc2.text = "final version.";
				break;
			case BallType.Clown:
				newBallName.text = "Clown Ball";
				newBallDesc1.text = "Curves at random to surprise you.";
				newBallDesc2.text = string.Empty;
				break;
			case BallType.Bio:
				newBallName.text = "Bio Ball";
				newBallDesc1.text = "Spreads a highly corrosive cloud that";
				newBallDesc2.text = "slows you down.";
				break;
			case BallType.Power:
				newBallName.text = "Power Ball";
				newBallDesc1.text = "Moves super fast. Watch out!";
				newBallDesc2.text = string.Empty;
				break;
			case BallType.EMP:
				newBallName.text = "EMP Ball";
				newBallDesc1.text = "Damages your paddle controls with";
				newBallDesc2.text = "high voltage shockwaves.";
				break;
			case BallType.Nuclear:
				newBallName.text = "Nuclear Ball";
				newBallDesc1.text = "Destroys the player who loses";
				newBallDesc2.text = "and ends the game!";
				break;
			}
		}
		// End Ball Select Code
		
		// Run Continue code
		continueTitle.UpdateVisibility();
		continueDescription.UpdateVisibility();
		continueEncouragement.UpdateVisibility();
		butContinueWatchAd.Update();
		butContinueSkip.Update();
		// End Continue code
		
		// Run Fivestar code
		butFivestarYes.Update();
		butFivestarNo.Update();
		for(int i = 0; i < fivestarText.Length; i++)
		{
			fivestarText[i].UpdateVisibility();
		}
		// End Fivestar code
	}
	
	// Test
	private void updateTestControl()
	{
		// Runs every frame, so a position, scale or alignment set on selectedGraphic anywhere else
		// is overwritten by the public test values on the next Update.
		selectedGraphic.x = x;
		selectedGraphic.y = y;
		selectedGraphic.scale = scale;
		selectedGraphic.alignment = alignment;
	}
	
	/// <summary>
	/// Draws every screen's elements on each GUI event in this fixed order. With Unity's
	/// immediate-mode GUI, later calls paint over earlier ones, so hudCredits covers its glow and
	/// gain popup, and each screen's later items cover its earlier ones.
	/// </summary>
	void OnGUI()
	{
		{
			butPauseGame.Draw();
			hudCreditsGain.Draw();
			hudCreditsGlow.Draw();
			hudCredits.Draw();
			hudBio.Draw();
			hudBioGlow.Draw();
			hudBioNum.Draw();
			hudEMP.Draw();
			hudEMPGlow.Draw();
			hudEMPNum.Draw();
			// DrawGameTip also repositions the outline copies just before drawing them.
			DrawGameTip();
		}
		{
			pauseTitle.Draw();
			butPauseMenu.Draw();
			butPauseResume.Draw();
		}
		{
			creditsTitle.Draw();
			butCreditsMenu.Draw();
			butCreditsReplay.Draw();
			
			//Labels
			creditsAccuracyLabel.Draw();
			creditsBaseLabel.Draw();
			creditsCurveLabel.Draw();
			creditsChampionLabel.Draw();
			creditsSpentLabel.Draw();
			creditsEarnedLabel.Draw();
			creditsTotalLabel.Draw();
			
			// Numbers
			creditsAccuracyNum.Draw();
			creditsBaseNum.Draw();
			creditsCurveNum.Draw();
			creditsChampionNum.Draw();
			creditsSpentNum.Draw();
			creditsEarnedNum.Draw();
			creditsTotalNum.Draw();
			
		}
		
		{
			selTitle.Draw();
			selCreditBox.Draw();
			selCredits.Draw();
			
			butSelStandardBall.Draw();
			
			butSelClownBall.Draw();
			
			butSelBioBall.Draw();
			
			butSelPowerBall.Draw();
			
			butSelEMPBall.Draw();
			
			butSelNuclearBall.Draw();
		}
		{
			newBallTitle.Draw();
			butNewBallOkay.Draw();
			newBallName.Draw();
			newBallDesc1.Draw();
			newBallDesc2.Draw();
		}
		{
			continueTitle.Draw();
			continueDescription.Draw();
			continueEncouragement.Draw();
			butContinueWatchAd.Draw();
			butContinueSkip.Draw();
		}
		{
			butFivestarYes.Draw();
			butFivestarNo.Draw();
			
			for(int i = 0; i < fivestarText.Length; i++)
			{
				fivestarText[i].Draw();
			}
		}
	}
	
	/// <summary>
	/// Set the interface type, controls whether or not to draw core interface GUI such as pause button and credit display
	/// 
	/// Can also be used to determine how to move the player's ball around and what buttons to display
	/// </summary>
	public void SetInterfaceType(InterfaceType type)
	{
		// Switches screens by recomputing each listed element's visible flag from type. An element
		// not assigned here keeps its old flag. The pause button and credit readout show on both
		// GameHUD and GameBallpick, while the scoreboard shows only on GameHUD.
		activeType = type;
		butPauseGame.visible = (type == InterfaceType.GameHUD || type == InterfaceType.GameBallpick);
		hudCredits.visible = (type == InterfaceType.GameHUD || type == InterfaceType.GameBallpick);
		hudCreditsGain.visible = (type == InterfaceType.GameHUD || type == InterfaceType.GameBallpick);
		hudCreditsGlow.visible = (type == InterfaceType.GameHUD || type == InterfaceType.GameBallpick);
		playerLives.visible = (type == InterfaceType.GameHUD);
		enemyLives.visible = (type == InterfaceType.GameHUD);
		playerScore.visible = (type == InterfaceType.GameHUD);
		gameNumber.visible = (type == InterfaceType.GameHUD);
		scoreboardLeft.visible = (type == InterfaceType.GameHUD);
		scoreboardRight.visible = (type == InterfaceType.GameHUD);
		// Uses the same damage rule as Update, so the icon and number are correct before the next
		// frame.
		hudBio.visible = hudBioNum.visible = (activeType == InterfaceType.GameHUD) && bioDamage < 0.995f;
		hudEMP.visible = hudEMPNum.visible = (activeType == InterfaceType.GameHUD) && empDamage < 0.995f;
		
		// A tip stored by SetGameTip appears only when this method is called with GameHUD, and
		// stays hidden after HideGameTip.
		hudGameTip.visible = (type == InterfaceType.GameHUD) && !gameTipHasShown;
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			hudGameTipBorder[i].visible = (type == InterfaceType.GameHUD) && !gameTipHasShown;
		}
		
		pauseTitle.visible = (type == InterfaceType.GamePause);
		butPauseMenu.visible = (type == InterfaceType.GamePause);
		butPauseResume.visible = (type == InterfaceType.GamePause);
		
		creditsTitle.visible = (type == InterfaceType.GameCredits);
		butCreditsMenu.visible = (type == InterfaceType.GameCredits);
		// Replay stays hidden whatever the type.
		butCreditsReplay.visible = false;
		
		creditsAccuracyLabel.visible = (type == InterfaceType.GameCredits);
		creditsBaseLabel.visible = (type == InterfaceType.GameCredits);
		creditsCurveLabel.visible = (type == InterfaceType.GameCredits);
		creditsChampionLabel.visible = (type == InterfaceType.GameCredits);
		creditsSpentLabel.visible = (type == InterfaceType.GameCredits);
		creditsEarnedLabel.visible = (type == InterfaceType.GameCredits);
		creditsTotalLabel.visible = (type == InterfaceType.GameCredits);
		
		// Numbers
		creditsAccuracyNum.visible = (type == InterfaceType.GameCredits);
		creditsBaseNum.visible = (type == InterfaceType.GameCredits);
		creditsCurveNum.visible = (type == InterfaceType.GameCredits);
		creditsChampionNum.visible = (type == InterfaceType.GameCredits);
		creditsSpentNum.visible = (type == InterfaceType.GameCredits);
		creditsEarnedNum.visible = (type == InterfaceType.GameCredits);
		creditsTotalNum.visible = (type == InterfaceType.GameCredits);
		
		// Resetting the clock on every switch makes the staggered slide start over whenever
		// GameCredits is entered. The offsets themselves are only pushed back out by
		// ResetCreditProperties.
		creditMenuAnimElapsed = 0;
		
		selTitle.visible = (type == InterfaceType.GameBallpick);
		// The shop's credit box and count stay hidden for every type, though the count text is
		// still refreshed below.
		selCreditBox.visible = false;
		selCredits.visible = false;
		// Standard ball is always out
		
		butSelStandardBall.visible = (type == InterfaceType.GameBallpick);
		butSelClownBall.visible = (type == InterfaceType.GameBallpick);
		// The name and price (labels 0 and 1) turn normal blue only when the ball is unlocked and
		// the balance covers PriceCalc.Ball. For example, 800 credits against a price of 1000
		// gives disabledBlue. These colours are only recomputed on the next SetInterfaceType, and
		// Standard is never recoloured.
		butSelClownBall.SetLabelColor(0, (PlayerData.IsBallUnlocked(BallType.Clown) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Clown))?swatch.blue:swatch.disabledBlue);
		butSelClownBall.SetLabelColor(1, (PlayerData.IsBallUnlocked(BallType.Clown) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Clown))?swatch.blue:swatch.disabledBlue);
		butSelBioBall.visible = (type == InterfaceType.GameBallpick);
		butSelBioBall.SetLabelColor(0, (PlayerData.IsBallUnlocked(BallType.Bio) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Bio))?swatch.blue:swatch.disabledBlue);
		butSelBioBall.SetLabelColor(1, (PlayerData.IsBallUnlocked(BallType.Bio) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Bio))?swatch.blue:swatch.disabledBlue);
		butSelPowerBall.visible = (type == InterfaceType.GameBallpick);
		butSelPowerBall.SetLabelColor(0, (PlayerData.IsBallUnlocked(BallType.Power) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Power))?swatch.blue:swatch.disabledBlue);
		butSelPowerBall.SetLabelColor(1, (PlayerData.IsBallUnlocked(BallType.Power) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Power))?swatch.blue:swatch.disabledBlue);
		butSelEMPBall.visible = (type == InterfaceType.GameBallpick);
		butSelEMPBall.SetLabelColor(0, (PlayerData.IsBallUnlocked(BallType.EMP) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.EMP))?swatch.blue:swatch.disabledBlue);
		butSelEMPBall.SetLabelColor(1, (PlayerData.IsBallUnlocked(BallType.EMP) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.EMP))?swatch.blue:swatch.disabledBlue);
		butSelNuclearBall.visible = (type == InterfaceType.GameBallpick);
		butSelNuclearBall.SetLabelColor(0, (PlayerData.IsBallUnlocked(BallType.Nuclear) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Nuclear))?swatch.blue:swatch.disabledBlue);
		butSelNuclearBall.SetLabelColor(1, (PlayerData.IsBallUnlocked(BallType.Nuclear) && PlayerData.GetCredits() >= PriceCalc.Ball(BallType.Nuclear))?swatch.blue:swatch.disabledBlue);
		
		// Uses the exact balance, not the eased creditLerp shown in the HUD.
		selCredits.text = tools.Commafy(PlayerData.GetCredits()) + " C";
		
		newBallTitle.visible = (type == InterfaceType.NewBall);
		butNewBallOkay.visible = (type == InterfaceType.NewBall);
		newBallName.visible = (type == InterfaceType.NewBall);
		newBallDesc1.visible = (type == InterfaceType.NewBall);
		newBallDesc2.visible = (type == InterfaceType.NewBall);
		
		continueTitle.visible = (type == InterfaceType.ContiuePlaying);
		continueDescription.visible = (type == InterfaceType.ContiuePlaying);
		continueEncouragement.visible = (type == InterfaceType.ContiuePlaying);
		butContinueWatchAd.visible = (type == InterfaceType.ContiuePlaying);
		butContinueSkip.visible = (type == InterfaceType.ContiuePlaying);
		
		butFivestarYes.visible = (type == InterfaceType.Fivestar);
		butFivestarNo.visible = (type == InterfaceType.Fivestar);
		for(int i = 0; i < fivestarText.Length; i++)
		{
			fivestarText[i].visible = (type == InterfaceType.Fivestar);
		}
	}
	
	/// <summary>
	/// On the credit screen, each row's offset starts easing toward 0 once the elapsed time passes
	/// that row's start time, moving 15 % of the remaining distance per frame. From startScoreX 3
	/// that gives 2.55 after one frame and about 0.59 after ten. The step is per frame, not per
	/// second, so the slide finishes sooner at higher frame rates.
	/// </summary>
	public void UpdateCreditMenuAnim()
	{
		if(activeType == InterfaceType.GameCredits)
		{
			creditMenuAnimElapsed += Time.deltaTime * 1f;
			// The comparison is strict, so a row with start 0 moves from the first frame with a
			// positive deltaTime.
			if(creditMenuAnimElapsed > baseCreditsXOffsetStart)
			{
				baseCreditsXOffset = Mathf.Lerp(baseCreditsXOffset, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > accuracyCreditsXOffsetStart)
			{
				accuracyCreditsXOffset = Mathf.Lerp(accuracyCreditsXOffset, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > curveCreditsXOffsetStart)
			{
				curveCreditsXOffset = Mathf.Lerp(curveCreditsXOffset, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > spentCreditsXOffsetStart)
			{
				spentCreditsXOffset = Mathf.Lerp(spentCreditsXOffset, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > earnedCreditsXOffsetStart)
			{
				earnedCreditsXOffset = Mathf.Lerp(earnedCreditsXOffset, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > totalCreditsXOffsetStart)
			{
				totalCreditsXOffset = Mathf.Lerp(totalCreditsXOffset, 0f, 0.15f);
			}
			
			// The numbers have their own start times, but ResetCreditProperties gives them the
			// same values as the labels, so each number moves together with its label.
			if(creditMenuAnimElapsed > baseCreditsXOffsetStartNum)
			{
				baseCreditsXOffsetNum = Mathf.Lerp(baseCreditsXOffsetNum, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > accuracyCreditsXOffsetStartNum)
			{
				accuracyCreditsXOffsetNum = Mathf.Lerp(accuracyCreditsXOffsetNum, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > curveCreditsXOffsetStartNum)
			{
				curveCreditsXOffsetNum = Mathf.Lerp(curveCreditsXOffsetNum, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > spentCreditsXOffsetStartNum)
			{
				spentCreditsXOffsetNum = Mathf.Lerp(spentCreditsXOffsetNum, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > earnedCreditsXOffsetStartNum)
			{
				earnedCreditsXOffsetNum = Mathf.Lerp(earnedCreditsXOffsetNum, 0f, 0.15f);
			}
			if(creditMenuAnimElapsed > totalCreditsXOffsetStartNum)
			{
				totalCreditsXOffsetNum = Mathf.Lerp(totalCreditsXOffsetNum, 0f, 0.15f);
			}
		}
	}
	
	/// <summary>
	/// Sets only the text; visibility is controlled by SetInterfaceType.
	/// </summary>
	public void SetPlayerLives(int lives)
	{
		playerLives.text = lives.ToString();
	}
	
	public void SetEnemyLives(int lives)
	{
		enemyLives.text = lives.ToString();
	}
	
	public void SetPlayerScore(int score)
	{
		// The score gets a C suffix but no Commafy digit grouping, unlike the other credit texts.
		playerScore.text = score + " C";
	}
	
	public void SetGameNumber(int game)
	{
		gameNumber.text = "GAME " + game.ToString();
	}
	
	/// <summary>
	/// Puts every credit row 3 units off its resting x and staggers start times 0.1 apart, base
	/// first and total last. Call it before entering the credit screen, because
	/// UpdateCreditMenuAnim only eases offsets back and never pushes them out. Entering GameCredits
	/// through SetInterfaceType then restarts the clock so the stagger counts from that moment.
	/// </summary>
	public void ResetCreditProperties()
	{
		// Reset the positions of the Values/Labels to stuff outside the sceen, where we can bring them into position
		baseCreditsXOffset = accuracyCreditsXOffset = curveCreditsXOffset = spentCreditsXOffset = earnedCreditsXOffset = totalCreditsXOffset = startScoreX;
		baseCreditsXOffsetNum = accuracyCreditsXOffsetNum = curveCreditsXOffsetNum = spentCreditsXOffsetNum = earnedCreditsXOffsetNum = totalCreditsXOffsetNum = startScoreX;
		
		// Reset the start offset for each value
		baseCreditsXOffsetStart = 0;
		accuracyCreditsXOffsetStart = 0.1f;
		curveCreditsXOffsetStart = 0.2f;
		spentCreditsXOffsetStart = 0.3f;
		earnedCreditsXOffsetStart = 0.4f;
		totalCreditsXOffsetStart = 0.5f;
		
		// Reset the start offset for each right hand number
		baseCreditsXOffsetStartNum = 0;
		accuracyCreditsXOffsetStartNum = 0.1f;
		curveCreditsXOffsetStartNum = 0.2f;
		spentCreditsXOffsetStartNum = 0.3f;
		earnedCreditsXOffsetStartNum = 0.4f;
		totalCreditsXOffsetStartNum = 0.5f;
		
		// So we don't play the swoosh more than once for each value
		baseCreditsSwooshPlayed = accuracyCreditsSwooshPlayed = curveCreditsSwooshPlayed = spentCreditsSwooshPlayed = earnedCreditsSwooshPlayed = totalCreditsSwooshPlayed = false;
		baseCreditsSwooshPlayedNum = accuracyCreditsSwooshPlayedNum = curveCreditsSwooshPlayedNum = spentCreditsSwooshPlayedNum = earnedCreditsSwooshPlayedNum = totalCreditsSwooshPlayedNum = false;
	}
	
	/// <summary>
	/// Sets all the names and values of the Credit Items
	/// </summary>
	public void SetCreditProperties(float slideOffset, int Base, int Accuracy, int Curve, int Champion, int Spent, int Earned, int Total)
	{
		// Call this every frame while the credit screen shows, because the slide offsets reach the
		// elements only through these x assignments. At offset 3 a label sits at -3.38 and its
		// number at 3.38; at 0 they rest at -0.38 and 0.38. The champion row takes the spent row's
		// offsets.
		creditsBaseLabel.x = -0.38f - baseCreditsXOffset;
		creditsAccuracyLabel.x = -0.38f - accuracyCreditsXOffset;
		creditsCurveLabel.x = -0.38f - curveCreditsXOffset;
		creditsChampionLabel.x = -0.38f - spentCreditsXOffset;
		creditsSpentLabel.x = -0.38f - spentCreditsXOffset;
		creditsEarnedLabel.x = -0.38f - earnedCreditsXOffset;
		creditsTotalLabel.x = -0.38f - totalCreditsXOffset;
		
		creditsBaseNum.x = 0.38f + baseCreditsXOffsetNum;
		creditsAccuracyNum.x = 0.38f + accuracyCreditsXOffsetNum;
		creditsCurveNum.x = 0.38f + curveCreditsXOffsetNum;
		creditsChampionNum.x = 0.38f + spentCreditsXOffsetNum;
		creditsSpentNum.x = 0.38f + spentCreditsXOffsetNum;
		creditsEarnedNum.x = 0.38f + earnedCreditsXOffsetNum;
		creditsTotalNum.x = 0.38f + totalCreditsXOffsetNum;
		
		// Each amount goes through tools.Commafy with a C suffix, like the other credit texts.
		creditsBaseNum.text = tools.Commafy(Base) + " C";
		creditsAccuracyNum.text = tools.Commafy(Accuracy) + " C";
		creditsCurveNum.text = tools.Commafy(Curve) + " C";
		creditsChampionNum.text = tools.Commafy(Champion) + " C";
		creditsSpentNum.text = tools.Commafy(Spent) + " C";
		creditsEarnedNum.text = tools.Commafy(Earned) + " C";
		creditsTotalNum.text = tools.Commafy(Total) + " C";
	}
	
	/// <summary>
	/// Sets the price for all the balls
	/// </summary>
	public void SetBallProperties(int Clown, int Bio, int EMP, int Power, int Nuclear)
	{
		// The parameter order is Clown, Bio, EMP, Power, Nuclear, which differs from the grid
		// layout. Standard's price is never written here.
		selClownPrice.text = tools.Commafy(Clown) + " C";
		selBioPrice.text = tools.Commafy(Bio) + " C";
		selEMPPrice.text = tools.Commafy(EMP) + " C";
		selPowerPrice.text = tools.Commafy(Power) + " C";
		selNuclearPrice.text = tools.Commafy(Nuclear) + " C";
	}
	
	/// <summary>
	/// Sets the color of the HUD.
	/// 
	/// </summary>
	/// <param name='col'>
	/// The color
	/// </param>
	/// <param name='side'>
	/// The side of the screen the player is on (Left = 0)
	/// </param>
	public void SetHUDProperties(Color col, InputSide side)
	{
		// Update reads curInputSide for glow selection every frame, so the glows switch to the
		// other set on the next frame.
		curInputSide = side;
		
		// Every colour below is applied at alpha 0, so even a fully opaque col arrives fully
		// transparent.
		Color faded = col.alphaSet(0f);
		
		// Set the colors of the core game GUI
		butPauseGame.SetColor(faded);
		hudCredits.colorMod = faded;
		hudCreditsGlow.colorMod = faded;
		hudCreditsGain.colorMod = faded;
		
		// These keep each element's current alpha with the new hue. For the icons and numbers, the
		// lines after replace it with faded again, so only the two glows keep their previous
		// alpha.
		hudBio.colorMod = col.alphaSet(hudBio.colorMod.a);
		hudBioNum.colorMod = col.alphaSet(hudBioNum.colorMod.a);
		hudBioGlow.colorMod = col.alphaSet(hudBioGlow.colorMod.a);
		
		hudEMP.colorMod = col.alphaSet(hudEMP.colorMod.a);
		hudEMPNum.colorMod = col.alphaSet(hudEMPNum.colorMod.a);
		hudEMPGlow.colorMod = col.alphaSet(hudEMPGlow.colorMod.a);
		
		hudBio.colorMod = faded;
		hudBioNum.colorMod = faded;
		hudEMP.colorMod = faded;
		hudEMPNum.colorMod = faded;
		
		hudGameTip.colorMod = faded;
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			// The outline copies get the faded colour passed through swatch.darken with 0.5,
			// unlike the tip text itself.
			hudGameTipBorder[i].colorMod = swatch.darken(faded, 0.5f);
		}
		
		// The indicators anchor to the bottom corner on the player's own side. With side Left they
		// use LowerLeft and their numbers are left-oriented.
		TextAnchor ownSideAlign = side == InputSide.Left? TextAnchor.LowerLeft : TextAnchor.LowerRight;
		
		hudBio.alignment = hudBioNum.alignment = hudEMP.alignment = hudEMPNum.alignment = hudBioGlow.alignment = hudEMPGlow.alignment = ownSideAlign;
		
		hudBioNum.textOrientation = hudEMPNum.textOrientation = side == InputSide.Left? TextAnchor.MiddleLeft : TextAnchor.MiddleRight;
		
		// Flip the pause button to the other side of the screen
		TextAnchor flipAlign = side == InputSide.Left? TextAnchor.UpperRight : TextAnchor.UpperLeft;
		
		// With side Left the pause icon goes to UpperRight, and with side Right to UpperLeft.
		pauseGraphic.alignment = flipAlign;
		
		// The balance and the gain popup share anchor and orientation so the popup lines up with
		// the balance.
		hudCredits.alignment = hudCreditsGain.alignment = side == InputSide.Left? TextAnchor.UpperLeft : TextAnchor.UpperRight;
		hudCredits.textOrientation = hudCreditsGain.textOrientation = side == InputSide.Left? TextAnchor.MiddleLeft : TextAnchor.MiddleRight;
		
		// The glow takes the same upper corner as the credit text.
		hudCreditsGlow.alignment = side == InputSide.Left? TextAnchor.UpperLeft : TextAnchor.UpperRight;
	}
	
	/// <summary>
	/// Sets the NEW BALL heading/descriptors
	/// </summary>
	public void SetNewBallType(BallType type)
	{
		// Only stores the type; Update turns it into the name and description while NewBall is
		// active.
		newBallBallType = type;
	}
	
	/// <summary>
	/// Shows the amount of credits just gained or lost next to the credit display
	/// </summary>
	public void SetCreditGain(int gain)
	{
		// A zero gain is ignored, so a popup already running keeps its text and timing.
		if(gain == 0)
		{
			return;
		}
		
		// Restarting the timer restarts Update's fade and drift from alphaMod 2.5 and y 0.1.
		// Setting alpha to 1 overrides the alpha 0 that SetHUDProperties gave the popup.
		creditGainTimer = 0;
		lastCreditGain = gain;
		hudCreditsGain.colorMod.a = 1;
		
		if(gain > 0)
		{
			// Positive gains get an explicit plus, so a gain of 250 shows as + followed by
			// Commafy's text for 250 and C.
			hudCreditsGain.text = "+" + tools.Commafy(gain) + " C";
		}
		else // Negative sign is already applied for negative numbers
		{
			hudCreditsGain.text = tools.Commafy(gain) + " C";
		}
	}
	
	/// <summary>
	/// Sets the game tip that appears just above the scoreboard
	/// </summary>
	public void SetGameTip(string tip)
	{
		// Copies the tip into all four outline texts so they match, and marks it pending. It only
		// becomes visible at the next SetInterfaceType with GameHUD.
		hudGameTip.text = tip;
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			hudGameTipBorder[i].text = tip;
		}
		gameTipHasShown = false;
	}
	
	/// <summary>
	/// Sets the Paddle Damage Indicators.
	/// </summary>
	public void SetPaddleDamageIndicators(float empDamage_, float bioDamage_)
	{
		// Only stores the values; Update turns them into percentages, text and visibility each
		// frame.
		bioDamage = bioDamage_;
		empDamage = empDamage_;
	}
	
	/// <summary>
	/// Counts the digits of a number, clamped between 1 and 9.
	/// </summary>
	private int DigitCount(double number)
	{
		// Computes floor(log10(n) + 1) and clamps it to 1..9. 12345 gives floor(5.09) = 5; 0.5
		// gives floor(0.70) = 0, clamped to 1; 1e9 gives 10, clamped to 9.
		int digits = (int) System.Math.Floor(System.Math.Log10(number) + 1);
		return System.Math.Max(1, System.Math.Min(9, digits));
	}
	
	/// <summary>
	/// Gets the glow texture for a number
	/// </summary>
	private Texture GetDigitGlow(double number, InputSide side)
	{
		// The left side reads UIDigitGlowRight and the right side UIDigitGlowLeft. The index is
		// count minus 1, from 0 to 8, so 12345 credits take entry 4.
		return side == InputSide.Left? UIDigitGlowRight[DigitCount(number)-1] : UIDigitGlowLeft[DigitCount(number)-1];
	}
	
	/// <summary>
	/// Takes a lives count and has an empty body.
	/// </summary>
	public void SetAdLives(int lives)
	{
	}
	
	public void SetToContinuePlaying(int lives)
	{
		// Uses the singular text for exactly one life and otherwise inserts the count, so 3 gives
		// continue playing with 3 lives.
		if(lives == 1)
		{
			continueDescription.text = "Watch an ad to continue playing with 1 life";
		}
		else
		{
			continueDescription.text = "Watch an ad to continue playing with " + lives + " lives";
		}
		
		// The encouragement line shows only when the menu launch count is 3, 4 or 5, and is blank
		// otherwise.
		if(PlayerData.GetMenuLaunchCount() < 3 || PlayerData.GetMenuLaunchCount() > 5)
		{
			continueEncouragement.text = string.Empty;
		}
		else
		{
			continueEncouragement.text = "Try out some of these games. A lot of them are fun!";
		}
	}
	
	public void SetAdButtonEnabled(bool enabled)
	{
		// Sets the enabled flag, the label text and label 0's colour together, so all three always
		// agree.
		if(enabled)
		{
			butContinueWatchAd.enabled = true;
			continueLeftText.text = "Watch Ad";
			butContinueWatchAd.SetLabelColor(0, swatch.blue);
		}
		else
		{
			butContinueWatchAd.enabled = false;
			continueLeftText.text = "Ad Unavailable";
			butContinueWatchAd.SetLabelColor(0, swatch.disabledBlue);
		}
	}
	
	public void HideGameTip()
	{
		// Hides the tip at once and marks it shown, so later SetInterfaceType calls keep it hidden
		// until SetGameTip supplies a new tip.
		gameTipHasShown = true;
		hudGameTip.visible = false;
		for(int i = 0; i < hudGameTipBorder.Length; i++)
		{
			hudGameTipBorder[i].visible = false;
		}
	}
	
	public void DrawGameTip()
	{
		// Draws the tip with an outline: each copy is shifted 0.002 along one axis from hudGameTip
		// and drawn first, then the tip is drawn on top. Copies 0 and 3 move only in x and copies
		// 1 and 2 only in y; their other coordinate keeps the value set in InitializeGameHUD.
		float thickness = 0.002f;
		
		hudGameTipBorder[0].x = hudGameTip.x - thickness;
		hudGameTipBorder[0].Draw();
		
		hudGameTipBorder[1].y = hudGameTip.y - thickness;
		hudGameTipBorder[1].Draw();
		
		hudGameTipBorder[2].y = hudGameTip.y + thickness;
		hudGameTipBorder[2].Draw();
		
		hudGameTipBorder[3].x = hudGameTip.x + thickness;
		hudGameTipBorder[3].Draw();
		
		hudGameTip.Draw();
	}
}
