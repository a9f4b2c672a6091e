/*
 * Drives the 3D main menu. Each frame it raycasts the touch or mouse position through the menu
 * camera and turns the name of the object hit into button presses. Those presses move between menu
 * modes: main, league, info, options, upgrade, ball upgrade, paddle upgrade, league unlock and
 * zoom-out. Start looks up every scene object by name once and caches it, so the menu depends on
 * those exact names, and every material swap indexes the shared material array on
 * MenuMaterialList. Update runs only while the game logic reports NotDisplayed; each pass handles
 * input first, then repaints panels, labels, rings and the Arclord flash from PlayerData, so a
 * purchase shows on the same frame. Picking an unlocked league plays a timed zoom-out and fade,
 * after which InitiateMatch passes the league to LogicController and the game camera replaces the
 * menu camera; GiveControl brings the menu back.
 */
using System;
using UnityEngine;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Game logic whose gameState gates Update, whose moveSensitivity the options write, and which
	/// receives control and the chosen league when a match starts.
	/// </summary>
	private LogicController gameLogic;

	/// <summary>
	/// Current menu screen. HandleButtons passes each button a flag saying whether this equals the
	/// screen that button belongs to, and ChangeMenuMode casts it straight to a camera position.
	/// </summary>
	public MenuMode mode = MenuMode.Main;

	/// <summary>
	/// Last value passed to SetAppState, recording whether the menu or the gameplay camera was made
	/// active.
	/// </summary>
	public MenuBackState appState;

	/// <summary>
	/// Spinning sphere, re-randomised to a slow flat spin when the menu starts and each time it
	/// regains control.
	/// </summary>
	private Spinner spinner;

	private GameObject menuBlackoutFade;

	public GameObject gameCamera;

	private GameObject menuCamera;

	private Camera menuCameraCam;

	private MenuCamController menuCameraController;

	private Interface ui;

	private ParticleController particles;

	private GameObject menuShockwave1;

	private GameObject menuShockwave2;

	private GameObject menuShockwave3;

	private GameObject menuShockwave4;

	/// <summary>
	/// Phase of the first shockwave ring. It advances 2.5 units per second and wraps to 0 after 10,
	/// so one cycle lasts four seconds.
	/// </summary>
	private float shockwaveTimer;

	/// <summary>
	/// Seconds since the zoom-out began; reset by TournamentButtonClicked and read by
	/// UpdateZoomOut.
	/// </summary>
	private float zoomOutTimer;

	/// <summary>
	/// Seconds since the last ChangeMenuMode. The ball, paddle and league-unlock panels wait until
	/// it passes 0.8 before fading in, and the initial camera swap waits for 0.1.
	/// </summary>
	private float transitionTimer;

	/// <summary>
	/// League chosen on the league screen, handed to LogicController.GiveControl when SetAppState
	/// switches to gameplay.
	/// </summary>
	public LeagueType tournamentBeingInitiated;

	/// <summary>
	/// Set once the one-time camera swap in UpdateInitialZoomIn has run, so it never runs again in
	/// this scene.
	/// </summary>
	private bool cameraSwitchHasBeenTriggered;

	private MenuButton butPlay;

	private MenuButton butInfo;

	private MenuButton butOptions;

	private MenuButton butUpgrade;

	private SineScaler scalerPlay;

	private SineScaler scalerPlayReflect;

	private SineScaler scalerUpgrade;

	private SineScaler scalerUpgradeReflect;

	private GameObject MenuArclord;

	private GameObject MenuArclordEyes;

	private GameObject MenuArclordReflect;

	private GameObject MenuArclordEyesReflect;

	private MenuButton butInputMode;

	private MenuButton butBackFromOptions;

	private MenuButton butMinorLeague;

	private MenuButton butMajorLeague;

	private MenuButton butGlobalLeague;

	private MenuButton butSectorLeague;

	private MenuButton butGalacticLeague;

	private MenuButton butBackFromLeague;

	/// <summary>
	/// Left and right laurel pair per league; UpdateLaurels picks each one's material from that
	/// league's progress.
	/// </summary>
	private GameObject laurelMinorLeft;

	private GameObject laurelMinorRight;

	private GameObject laurelMajorLeft;

	private GameObject laurelMajorRight;

	private GameObject laurelGlobalLeft;

	private GameObject laurelGlobalRight;

	private GameObject laurelSectorLeft;

	private GameObject laurelSectorRight;

	private GameObject laurelGalacticLeft;

	private GameObject laurelGalacticRight;

	/// <summary>
	/// Digit objects for the completion percentage; RecalcPercentageObjects sets their materials
	/// and visibility.
	/// </summary>
	private GameObject progressPercentOnes;

	private GameObject progressPercentTens;

	private GameObject progressPercentHundreds;

	/// <summary>
	/// Trophy objects whose renderers UpdateTrophies turns on per league.
	/// </summary>
	private GameObject trophyMinor;

	private GameObject trophyMajor;

	private GameObject trophyGlobal;

	private GameObject trophySector;

	private GameObject trophyGalactic;

	private int TotalPercentageProgress;

	private MenuButton butBackFromInfo;

	private MenuButton butViewPromo;

	private MenuButton butBackFromUpgrade;

	private MenuButton butUpgradeBall;

	private MenuButton butUpgradePaddle;

	private MenuButton butBackFromUpgradeBall;

	private MenuButton butBallStandard;

	private MenuButton butBallClown;

	private MenuButton butBallEMP;

	private MenuButton butBallBio;

	private MenuButton butBallPower;

	private MenuButton butBallNuclear;

	private UILabel lblUpgradeBallCostCredits;

	private UILabel lblUpgradeBallName;

	private UILabel lblUpgradeBallDesc;

	private UILabel lblUpgradeBallPlayerCredits;

	private UILabel lblUpgradeBallPerballText;

	private UILabel lblResearchButton;

	private UILabel lblUpgradeBallLeftTitle;

	private UILabel lblUpgradeBallLeftDesc;

	private UILabel lblUpgradeBallLeftCount;

	private UILabel lblUpgradeBallRightTitle;

	private UILabel lblUpgradeBallRightDesc;

	private UILabel lblUpgradeBallRightCount;

	private MenuButton butBallUpgradeLeft;

	private MenuButton butBallUpgradeRight;

	private MenuButton butBallDowngradeLeft;

	private MenuButton butBallDowngradeRight;

	private MenuButton butBallResearch;

	private MenuButton butBallRefund;

	/// <summary>
	/// Large preview of the selected ball, drawn with materials copied from its selector button and
	/// reflection.
	/// </summary>
	private GameObject selectedBallSprite;

	private GameObject selectedBallSpriteReflect;

	private GameObject leftBallUpgradeScreen;

	private GameObject leftBallUpgradeButton;

	private GameObject rightBallUpgradeScreen;

	private GameObject rightBallUpgradeButton;

	private GameObject leftBallUpgradeScreenReflect;

	private GameObject leftBallUpgradeButtonReflect;

	private GameObject rightBallUpgradeScreenReflect;

	private GameObject rightBallUpgradeButtonReflect;

	private GameObject leftBallUpgradePlus;

	private GameObject leftBallUpgradeMinus;

	private GameObject rightBallUpgradePlus;

	private GameObject rightBallUpgradeMinus;

	private GameObject ballUpgradeRefundBall;

	/// <summary>
	/// Alpha of the ball upgrade side panels, moved toward 1 or 0 each frame according to
	/// allBallPanelsEnabled.
	/// </summary>
	private float ballUpgradeScreenAlpha;

	/// <summary>
	/// Alpha moved toward 1 or 0 according to unlockBallPanelEnabled; only the right upgrade
	/// button's reflection uses it.
	/// </summary>
	private float ballUnlockButtonAlpha;

	/// <summary>
	/// Overall fade of the ball upgrade labels, driven by the current mode and transitionTimer.
	/// </summary>
	private float alphaUpgradeBallMenu;

	private bool allBallPanelsEnabled;

	private bool unlockBallPanelEnabled;

	/// <summary>
	/// Credit count shown on every credits label. Each frame it follows PlayerData.GetCredits
	/// through tools.DoubleLerp instead of jumping, and it is capped at 999,999,999.
	/// </summary>
	public double reportedCreditsEarned;

	private BallType selectedBall;

	/// <summary>
	/// Left and right level lights, five each. HandleButtons matches their names against raycast
	/// hits so a tap highlights a level.
	/// </summary>
	private GameObject[] ballUpgradeLightsLeft;

	private GameObject[] ballUpgradeLightsRight;

	/// <summary>
	/// Index of the highlighted left upgrade light, normally 0 to 4. A maxed upgrade sets it to 5,
	/// which highlights no light and makes GetBallUpgradeString return empty text.
	/// </summary>
	private int ballUpgradeSelectedLeft;

	private int ballUpgradeSelectedRight;

	/// <summary>
	/// Displayed price of the selected ball, moved toward PriceCalc.Ball each frame so price
	/// changes roll instead of jumping.
	/// </summary>
	private float curBallCostDisplay;

	private MenuButton butBackFromUpgradePaddle;

	private float alphaUpgradePaddleMenu;

	private UILabel lblUpgradePaddleCredits;

	private UILabel lblUpgradePaddleName;

	private UILabel lblUpgradePaddleDesc;

	private UILabel lblUpgradePaddleLeftButton;

	private UILabel lblUpgradePaddleRightButton;

	private UILabel lblUpgradePaddleProgressDesc;

	private MenuButton butPaddleUpgrade;

	private MenuButton butPaddleDowngrade;

	private MenuButton butPaddleSize;

	private MenuButton butPaddleReaction;

	private MenuButton butPaddleSpin;

	private MenuButton butPaddleShields;

	private MenuButton butPaddleLives;

	private MenuButton butPaddleCredits;

	/// <summary>
	/// Large paddle preview; its materials are copied from the selected upgrade's selector button
	/// each frame on the paddle screen.
	/// </summary>
	private GameObject selectedPaddleSprite;

	private GameObject selectedPaddleSpriteReflect;

	private GameObject paddleUpgradeRefundSymbol;

	private GameObject paddleUpgradeRefundSymbolPlus;

	/// <summary>
	/// Twenty paddle level lights, one per level up to the paddle upgrade cap.
	/// </summary>
	private GameObject[] paddleUpgradeLights;

	/// <summary>
	/// Paddle upgrade shown on the paddle screen; PaddleSpin stays selected until the player picks
	/// another.
	/// </summary>
	private UpgradeType selectedUpgrade = UpgradeType.PaddleSpin;

	private MenuButton butUnlockLeagueCancel;

	private MenuButton butUnlockLeagueUnlock;

	private UILabel lblUnlockLeagueCredits;

	private UILabel lblUnlockLeagueButton;

	private UILabel lblUnlockLeagueCancel;

	private UILabel lblUnlockLeagueTitle;

	private UILabel lblUnlockLeagueDesc;

	private float alphaUnlockLeagueMenu;

	/// <summary>
	/// League pending on the unlock screen. Minor doubles as none pending: the cancel paths reset
	/// it to Minor, and UpdateLeagueButtonObjects draws any league equal to it in its unlocked
	/// colours.
	/// </summary>
	private LeagueType leagueToUnlock;

	/// <summary>
	/// Multiplier on every shockwave ring alpha. It fades toward 0 during zoom-out and snaps back
	/// to 1 in any other mode.
	/// </summary>
	private float shockwaveGlobalAlphaMod = 1f;

	/// <summary>
	/// Seconds left to show the Arclord figure. UpdateArcFlash forces it to 0 unless the menu
	/// launch count is exactly 6.
	/// </summary>
	private float arcFlashTimer;

	/// <summary>
	/// Fourteen volume bar objects, index 0 holding VolumeBar1; bar i is lit when volume is greater
	/// than i.
	/// </summary>
	private GameObject[] objVolumeBar;

	private GameObject[] objVolumeBarReflect;

	private GameObject[] objSensitivityBar;

	private GameObject[] objSensitivityBarReflect;

	/// <summary>
	/// Which side input is on. The options button toggles it, and it is stored in PlayerPrefs as an
	/// int under inputmode.
	/// </summary>
	public InputSide inputMode;

	/// <summary>
	/// Volume level 0 to 14. It is stored in PlayerPrefs plus one, so that a stored 0 means no
	/// value was ever saved.
	/// </summary>
	private int volume;

	/// <summary>
	/// Sensitivity level 0 to 14, stored the same way as volume and mapped onto moveSensitivity by
	/// UpdateSensitivity.
	/// </summary>
	private int sensitivity;

	/// <summary>
	/// Set once Update has started the menu music and intro swoosh for this scene load.
	/// </summary>
	private bool firstMusicPlay;

	private int firstMusicPlayFrameCounter;

	/// <summary>
	/// Object whose renderer's materials array serves as the palette that every material swap in
	/// this class indexes by number.
	/// </summary>
	private GameObject objMaterialList;

	private int tempPercent;

	/// <summary>
	/// Runs once when the scene loads. It either redirects a first launch to the Logo scene, or
	/// caches every menu object by name and builds the MenuButton wrappers, each pairing a button
	/// with its reflection and a sound, and then paints the initial state. Order matters here.
	/// LoadOptionsSettings fills sensitivity before gameLogic exists, so UpdateSensitivity waits
	/// until gameLogic is found. The light arrays must be filled before UpdateSelectedBallUpgrades,
	/// and the bar arrays and objMaterialList before UpdateOptionsBarMaterials.
	/// </summary>
	private void Start()
	{
		if (!PlayerData.HasInitialMessageBeenShown())
		{
			// Until the initial message has been shown, the player is sent to the Logo scene and
			// the audio, field and menu roots are switched off; the early return leaves every
			// reference below unassigned.
			Application.LoadLevel("Logo");
			GameObject.Find("AudioPlayer").SetActive(false);
			GameObject.Find("GameField").SetActive(false);
			GameObject.Find("Menu").SetActive(false);
			return;
		}
		// Counts this launch before SetMainMenuScalers reads GetLaunchCount at the end of Start.
		PlayerData.ReportLaunch();
		this.LoadOptionsSettings();
		this.gameLogic = GameObject.Find("GameLogic").GetComponent<LogicController>();
		this.UpdateSensitivity(this.sensitivity);
		this.spinner = GameObject.Find("Original Sphere").GetComponent<Spinner>();
		this.spinner.Randomize(SpinType.SlowFlat);
		this.menuBlackoutFade = GameObject.Find("MenuBlackoutFade");
		this.ui = GameObject.Find("Interface").GetComponent<Interface>();
		this.particles = GameObject.Find("VictoryParticles").GetComponent<ParticleController>();
		// Menu fireworks run while Galactic progress is above 9.
		if (PlayerData.GetLeagueProgress(LeagueType.Galactic) > 9)
		{
			this.particles.SetMenuFireworks(true);
		}
		this.gameCamera = GameObject.Find("Main Camera");
		this.menuCamera = GameObject.Find("Menu Camera");
		this.menuCameraCam = this.menuCamera.GetComponent<Camera>();
		this.menuCameraController = this.menuCamera.GetComponent<MenuCamController>();
		this.menuCameraController.ResetCamera();
		// Each button is found by the object name given here, and HandleButtons hands every
		// wrapper the name of the object hit this frame.
		this.butPlay = new MenuButton("PlayButton", "PlayButtonReflect", SoundType.Select1);
		this.butInfo = new MenuButton("InfoButton", "InfoButtonReflect", SoundType.Select1);
		this.butOptions = new MenuButton("OptionsButton", "OptionsButtonReflect", SoundType.Select1);
		this.butUpgrade = new MenuButton("ToUpgradeMenuButton", "ToUpgradeMenuButtonReflect", SoundType.Select1);
		this.scalerPlay = GameObject.Find("PlayButton").GetComponent<SineScaler>();
		this.scalerPlayReflect = GameObject.Find("PlayButtonReflect").GetComponent<SineScaler>();
		this.scalerUpgrade = GameObject.Find("ToUpgradeMenuButton").GetComponent<SineScaler>();
		this.scalerUpgradeReflect = GameObject.Find("ToUpgradeMenuButtonReflect").GetComponent<SineScaler>();
		this.menuShockwave1 = GameObject.Find("MenuShockwave1");
		this.menuShockwave2 = GameObject.Find("MenuShockwave2");
		this.menuShockwave3 = GameObject.Find("MenuShockwave3");
		this.menuShockwave4 = GameObject.Find("MenuShockwave4");
		this.MenuArclord = GameObject.Find("MenuArclord");
		this.MenuArclordEyes = GameObject.Find("MenuArclordEyes");
		this.MenuArclordReflect = GameObject.Find("MenuArclordReflect");
		this.MenuArclordEyesReflect = GameObject.Find("MenuArclordEyesReflect");
		this.butInputMode = new MenuButton("InputModeActiveButton", "InputModeActiveButtonReflect", SoundType.Select1);
		this.butBackFromOptions = new MenuButton("BackFromOptions", "BackFromOptionsReflect", SoundType.Select3);
		this.butMinorLeague = new MenuButton("MinorLeagueButton", "MinorLeagueButtonReflect", SoundType.Select2);
		this.butMajorLeague = new MenuButton("MajorLeagueButton", "MajorLeagueButtonReflect", SoundType.Select2);
		this.butGlobalLeague = new MenuButton("GlobalLeagueButton", "GlobalLeagueButtonReflect", SoundType.Select2);
		this.butSectorLeague = new MenuButton("SectorLeagueButton", "SectorLeagueButtonReflect", SoundType.Select2);
		this.butGalacticLeague = new MenuButton("GalacticLeagueButton", "GalacticLeagueButtonReflect", SoundType.Select2);
		this.butBackFromLeague = new MenuButton("BackFromLeague", "BackFromLeagueReflect", SoundType.Select3);
		this.laurelMinorLeft = GameObject.Find("MinorLeagueLeftLaurel");
		this.laurelMinorRight = GameObject.Find("MinorLeagueRightLaurel");
		this.laurelMajorLeft = GameObject.Find("MajorLeagueLeftLaurel");
		this.laurelMajorRight = GameObject.Find("MajorLeagueRightLaurel");
		this.laurelGlobalLeft = GameObject.Find("GlobalLeagueLeftLaurel");
		this.laurelGlobalRight = GameObject.Find("GlobalLeagueRightLaurel");
		this.laurelSectorLeft = GameObject.Find("SectorLeagueLeftLaurel");
		this.laurelSectorRight = GameObject.Find("SectorLeagueRightLaurel");
		this.laurelGalacticLeft = GameObject.Find("GalacticLeagueLeftLaurel");
		this.laurelGalacticRight = GameObject.Find("GalacticLeagueRightLaurel");
		this.progressPercentOnes = GameObject.Find("ProgressPercentOnes");
		this.progressPercentTens = GameObject.Find("ProgressPercentTens");
		this.progressPercentHundreds = GameObject.Find("ProgressPercentHund");
		this.trophyMinor = GameObject.Find("MinorLeagueTrophy");
		this.trophyMajor = GameObject.Find("MajorLeagueTrophy");
		this.trophyGlobal = GameObject.Find("GlobalLeagueTrophy");
		this.trophySector = GameObject.Find("SectorLeagueTrophy");
		this.trophyGalactic = GameObject.Find("GalacticLeagueTrophy");
		this.butBackFromInfo = new MenuButton("BackFromInfo", "BackFromInfoReflect", SoundType.Select3);
		this.butViewPromo = new MenuButton("ViewPromo", "ViewPromoReflect", SoundType.Select1);
		this.butBackFromUpgrade = new MenuButton("BackFromUpgrade", "BackFromUpgradeReflect", SoundType.Select3);
		this.butUpgradeBall = new MenuButton("BallUpgradeMenuButton", "BallUpgradeMenuButtonReflect", SoundType.Select1);
		this.butUpgradePaddle = new MenuButton("PaddleUpgradeMenuButton", "PaddleUpgradeMenuButtonReflect", SoundType.Select1);
		this.butBackFromUpgradeBall = new MenuButton("BackFromBallUpgrade", "BackFromBallUpgradeReflect", SoundType.Select3);
		this.lblUpgradeBallCostCredits = GameObject.Find("BallMenuCreditsScreen").GetComponent<UILabel>();
		this.lblUpgradeBallPlayerCredits = GameObject.Find("BallUpgradeCreditsScreen").GetComponent<UILabel>();
		this.lblUpgradeBallPerballText = GameObject.Find("BallMenuCostLabel").GetComponent<UILabel>();
		this.lblUpgradeBallName = GameObject.Find("BallMenuCreditsScreenSub1").GetComponent<UILabel>();
		this.lblUpgradeBallDesc = GameObject.Find("BallMenuCreditsScreenSub2").GetComponent<UILabel>();
		this.lblUpgradeBallLeftTitle = GameObject.Find("BallMenuUpgradeLeftScreen").GetComponent<UILabel>();
		this.lblUpgradeBallLeftCount = GameObject.Find("BallMenuUpgradeLeftScreenSub1").GetComponent<UILabel>();
		this.lblUpgradeBallLeftDesc = GameObject.Find("BallMenuUpgradeLeftScreenSub2").GetComponent<UILabel>();
		this.lblUpgradeBallRightTitle = GameObject.Find("BallMenuUpgradeRightScreen").GetComponent<UILabel>();
		this.lblUpgradeBallRightCount = GameObject.Find("BallMenuUpgradeRightScreenSub1").GetComponent<UILabel>();
		this.lblUpgradeBallRightDesc = GameObject.Find("BallMenuUpgradeRightScreenSub2").GetComponent<UILabel>();
		this.lblResearchButton = GameObject.Find("BallMenuResearchButton").GetComponent<UILabel>();
		this.butBallStandard = new MenuButton("BallUpgradeButtonStandard", "BallUpgradeButtonStandardReflect", SoundType.Select1);
		this.butBallClown = new MenuButton("BallUpgradeButtonRandom", "BallUpgradeButtonRandomReflect", SoundType.Select1);
		this.butBallEMP = new MenuButton("BallUpgradeButtonEMP", "BallUpgradeButtonEMPReflect", SoundType.Select1);
		this.butBallBio = new MenuButton("BallUpgradeButtonBio", "BallUpgradeButtonBioReflect", SoundType.Select1);
		this.butBallPower = new MenuButton("BallUpgradeButtonPower", "BallUpgradeButtonPowerReflect", SoundType.Select1);
		this.butBallNuclear = new MenuButton("BallUpgradeButtonNuclear", "BallUpgradeButtonNuclearReflect", SoundType.Select1);
		this.butBallUpgradeLeft = new MenuButton("BallMenuUpgradeLeftButton", "BallMenuUpgradeLeftButtonReflect", SoundType.Select1);
		this.butBallUpgradeRight = new MenuButton("BallMenuUpgradeRightButton", "BallMenuUpgradeRightButtonReflect", SoundType.Select1);
		this.butBallDowngradeLeft = new MenuButton("BallMenuDowngradeLeftButton", "BallMenuDowngradeLeftButtonReflect", SoundType.Select1);
		this.butBallDowngradeRight = new MenuButton("BallMenuDowngradeRightButton", "BallMenuDowngradeRightButtonReflect", SoundType.Select1);
		this.butBallResearch = new MenuButton("BallMenuResearchButton", "BallMenuResearchButtonReflect", SoundType.Select1);
		this.butBallRefund = new MenuButton("BallMenuCreditsScreenRefundBall", "BallMenuCreditsScreenRefundBallReflect", SoundType.Select1);
		this.selectedBallSprite = GameObject.Find("BallUpgradeSelectedBall");
		this.selectedBallSpriteReflect = GameObject.Find("BallUpgradeSelectedBallReflect");
		this.leftBallUpgradeScreen = GameObject.Find("BallMenuUpgradeLeftScreen");
		this.leftBallUpgradeButton = GameObject.Find("BallMenuUpgradeLeftButton");
		this.rightBallUpgradeScreen = GameObject.Find("BallMenuUpgradeRightScreen");
		this.rightBallUpgradeButton = GameObject.Find("BallMenuUpgradeRightButton");
		this.leftBallUpgradeScreenReflect = GameObject.Find("BallMenuUpgradeLeftScreenReflect");
		this.leftBallUpgradeButtonReflect = GameObject.Find("BallMenuUpgradeLeftButtonReflect");
		this.rightBallUpgradeScreenReflect = GameObject.Find("BallMenuUpgradeRightScreenReflect");
		this.rightBallUpgradeButtonReflect = GameObject.Find("BallMenuUpgradeRightButtonReflect");
		this.leftBallUpgradePlus = GameObject.Find("BallUpgradeRefundSymbolPlusLeft");
		this.leftBallUpgradeMinus = GameObject.Find("BallUpgradeRefundSymbolLeft");
		this.rightBallUpgradePlus = GameObject.Find("BallUpgradeRefundSymbolPlusRight");
		this.rightBallUpgradeMinus = GameObject.Find("BallUpgradeRefundSymbolRight");
		this.ballUpgradeRefundBall = GameObject.Find("BallUpgradeRefundSymbolBall");
		// Five lights per side, one per ball upgrade level, found by the name suffixes 0 to 4.
		this.ballUpgradeLightsLeft = new GameObject[5];
		this.ballUpgradeLightsRight = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			this.ballUpgradeLightsLeft[i] = GameObject.Find("BallUpgradeLevelLightLeft" + i);
			this.ballUpgradeLightsRight[i] = GameObject.Find("BallUpgradeLevelLightRight" + i);
		}
		this.UpdateSelectedBallUpgrades();
		this.butBackFromUpgradePaddle = new MenuButton("BackFromPaddleUpgrade", "BackFromPaddleUpgradeReflect", SoundType.Select3);
		this.lblUpgradePaddleCredits = GameObject.Find("PaddleUpgradeCreditsScreen").GetComponent<UILabel>();
		this.lblUpgradePaddleName = GameObject.Find("PaddleMenuDescriptionScreenSub1").GetComponent<UILabel>();
		this.lblUpgradePaddleDesc = GameObject.Find("PaddleMenuDescriptionScreenSub2").GetComponent<UILabel>();
		this.lblUpgradePaddleLeftButton = GameObject.Find("PaddleMenuUpgradeLeftButton").GetComponent<UILabel>();
		this.lblUpgradePaddleRightButton = GameObject.Find("PaddleMenuUpgradeRightButton").GetComponent<UILabel>();
		this.lblUpgradePaddleProgressDesc = GameObject.Find("PaddleMenuUpgradeRightScreen").GetComponent<UILabel>();
		this.butPaddleUpgrade = new MenuButton("PaddleMenuUpgradeRightButton", "PaddleMenuUpgradeRightButtonReflect", SoundType.Select1);
		this.butPaddleDowngrade = new MenuButton("PaddleMenuUpgradeLeftButton", "PaddleMenuUpgradeLeftButtonReflect", SoundType.Select1);
		this.butPaddleSize = new MenuButton("PaddleUpgradeButtonSize", "PaddleUpgradeButtonSizeReflect", SoundType.Select1);
		this.butPaddleReaction = new MenuButton("PaddleUpgradeButtonReaction", "PaddleUpgradeButtonReactionReflect", SoundType.Select1);
		this.butPaddleSpin = new MenuButton("PaddleUpgradeButtonSpin", "PaddleUpgradeButtonSpinReflect", SoundType.Select1);
		this.butPaddleShields = new MenuButton("PaddleUpgradeButtonShields", "PaddleUpgradeButtonShieldsReflect", SoundType.Select1);
		this.butPaddleLives = new MenuButton("PaddleUpgradeButtonLives", "PaddleUpgradeButtonLivesReflect", SoundType.Select1);
		this.butPaddleCredits = new MenuButton("PaddleUpgradeButtonCredits", "PaddleUpgradeButtonCreditsReflect", SoundType.Select1);
		this.selectedPaddleSprite = GameObject.Find("PaddleUpgradePaddle");
		this.selectedPaddleSpriteReflect = GameObject.Find("PaddleUpgradePaddleReflect");
		this.paddleUpgradeRefundSymbol = GameObject.Find("PaddleUpgradeRefundSymbol");
		this.paddleUpgradeRefundSymbolPlus = GameObject.Find("PaddleUpgradeRefundSymbolPlus");
		// One light per paddle level, found by the name suffixes 0 to 19.
		this.paddleUpgradeLights = new GameObject[20];
		for (int j = 0; j < 20; j++)
		{
			this.paddleUpgradeLights[j] = GameObject.Find("PaddleUpgradeLevelLight" + j);
		}
		this.butUnlockLeagueCancel = new MenuButton("LeagueUnlockMenuCancelButton", "LeagueUnlockMenuCancelButtonReflect", SoundType.Select3);
		this.butUnlockLeagueUnlock = new MenuButton("LeagueUnlockMenuUnlockButton", "LeagueUnlockMenuUnlockButtonReflect", SoundType.Unlock);
		this.lblUnlockLeagueCredits = GameObject.Find("LeagueUnlockMenuCreditsScreen").GetComponent<UILabel>();
		this.lblUnlockLeagueTitle = GameObject.Find("LeagueUnlockMenuDescScreenSub1").GetComponent<UILabel>();
		this.lblUnlockLeagueDesc = GameObject.Find("LeagueUnlockMenuDescScreenSub2").GetComponent<UILabel>();
		this.lblUnlockLeagueButton = GameObject.Find("LeagueUnlockMenuUnlockButton").GetComponent<UILabel>();
		this.lblUnlockLeagueCancel = GameObject.Find("LeagueUnlockMenuCancelButton").GetComponent<UILabel>();
		this.objMaterialList = GameObject.Find("MenuMaterialList");
		// The volume and sensitivity arrays each hold 14 bars, matching the 0 to 14 level range
		// and the loop bound in UpdateOptionsBarMaterials.
		this.objVolumeBar = new GameObject[14];
		this.objVolumeBar[0] = GameObject.Find("VolumeBar1");
		this.objVolumeBar[1] = GameObject.Find("VolumeBar2");
		this.objVolumeBar[2] = GameObject.Find("VolumeBar3");
		this.objVolumeBar[3] = GameObject.Find("VolumeBar4");
		this.objVolumeBar[4] = GameObject.Find("VolumeBar5");
		this.objVolumeBar[5] = GameObject.Find("VolumeBar6");
		this.objVolumeBar[6] = GameObject.Find("VolumeBar7");
		this.objVolumeBar[7] = GameObject.Find("VolumeBar8");
		this.objVolumeBar[8] = GameObject.Find("VolumeBar9");
		this.objVolumeBar[9] = GameObject.Find("VolumeBar10");
		this.objVolumeBar[10] = GameObject.Find("VolumeBar11");
		this.objVolumeBar[11] = GameObject.Find("VolumeBar12");
		this.objVolumeBar[12] = GameObject.Find("VolumeBar13");
		this.objVolumeBar[13] = GameObject.Find("VolumeBar14");
		this.objVolumeBarReflect = new GameObject[14];
		this.objVolumeBarReflect[0] = GameObject.Find("VolumeBar1Reflect");
		this.objVolumeBarReflect[1] = GameObject.Find("VolumeBar2Reflect");
		this.objVolumeBarReflect[2] = GameObject.Find("VolumeBar3Reflect");
		this.objVolumeBarReflect[3] = GameObject.Find("VolumeBar4Reflect");
		this.objVolumeBarReflect[4] = GameObject.Find("VolumeBar5Reflect");
		this.objVolumeBarReflect[5] = GameObject.Find("VolumeBar6Reflect");
		this.objVolumeBarReflect[6] = GameObject.Find("VolumeBar7Reflect");
		this.objVolumeBarReflect[7] = GameObject.Find("VolumeBar8Reflect");
		this.objVolumeBarReflect[8] = GameObject.Find("VolumeBar9Reflect");
		this.objVolumeBarReflect[9] = GameObject.Find("VolumeBar10Reflect");
		this.objVolumeBarReflect[10] = GameObject.Find("VolumeBar11Reflect");
		this.objVolumeBarReflect[11] = GameObject.Find("VolumeBar12Reflect");
		this.objVolumeBarReflect[12] = GameObject.Find("VolumeBar13Reflect");
		this.objVolumeBarReflect[13] = GameObject.Find("VolumeBar14Reflect");
		this.objSensitivityBar = new GameObject[14];
		this.objSensitivityBar[0] = GameObject.Find("SensitivityBar1");
		this.objSensitivityBar[1] = GameObject.Find("SensitivityBar2");
		this.objSensitivityBar[2] = GameObject.Find("SensitivityBar3");
		this.objSensitivityBar[3] = GameObject.Find("SensitivityBar4");
		this.objSensitivityBar[4] = GameObject.Find("SensitivityBar5");
		this.objSensitivityBar[5] = GameObject.Find("SensitivityBar6");
		this.objSensitivityBar[6] = GameObject.Find("SensitivityBar7");
		this.objSensitivityBar[7] = GameObject.Find("SensitivityBar8");
		this.objSensitivityBar[8] = GameObject.Find("SensitivityBar9");
		this.objSensitivityBar[9] = GameObject.Find("SensitivityBar10");
		this.objSensitivityBar[10] = GameObject.Find("SensitivityBar11");
		this.objSensitivityBar[11] = GameObject.Find("SensitivityBar12");
		this.objSensitivityBar[12] = GameObject.Find("SensitivityBar13");
		this.objSensitivityBar[13] = GameObject.Find("SensitivityBar14");
		this.objSensitivityBarReflect = new GameObject[14];
		this.objSensitivityBarReflect[0] = GameObject.Find("SensitivityBar1Reflect");
		this.objSensitivityBarReflect[1] = GameObject.Find("SensitivityBar2Reflect");
		this.objSensitivityBarReflect[2] = GameObject.Find("SensitivityBar3Reflect");
		this.objSensitivityBarReflect[3] = GameObject.Find("SensitivityBar4Reflect");
		this.objSensitivityBarReflect[4] = GameObject.Find("SensitivityBar5Reflect");
		this.objSensitivityBarReflect[5] = GameObject.Find("SensitivityBar6Reflect");
		this.objSensitivityBarReflect[6] = GameObject.Find("SensitivityBar7Reflect");
		this.objSensitivityBarReflect[7] = GameObject.Find("SensitivityBar8Reflect");
		this.objSensitivityBarReflect[8] = GameObject.Find("SensitivityBar9Reflect");
		this.objSensitivityBarReflect[9] = GameObject.Find("SensitivityBar10Reflect");
		this.objSensitivityBarReflect[10] = GameObject.Find("SensitivityBar11Reflect");
		this.objSensitivityBarReflect[11] = GameObject.Find("SensitivityBar12Reflect");
		this.objSensitivityBarReflect[12] = GameObject.Find("SensitivityBar13Reflect");
		this.objSensitivityBarReflect[13] = GameObject.Find("SensitivityBar14Reflect");
		// Initial painting from the loaded settings and PlayerData. ChangeSelectedBall also sets
		// the grayed states and the light highlights for the standard ball.
		this.UpdateOptionsBarMaterials();
		this.UpdateInputModeMaterial();
		this.SetLeagueButtonStates();
		this.ChangeSelectedBall(BallType.Standard);
		this.UpdateLaurels();
		this.UpdateTrophies();
		// The menu camera starts off; UpdateInitialZoomIn turns it on once transitionTimer passes
		// 0.1 seconds.
		this.menuCamera.SetActive(false);
		this.ResizePaddleSelectionButtons();
		this.SetMainMenuScalers();
	}

	/// <summary>
	/// Per-frame driver while the menu is on screen. Input is handled first, so a mode change made
	/// this frame is already seen by the zoom, fade and label updates that follow.
	/// </summary>
	private void Update()
	{
		// Any other game state means a match owns the screen, so the menu does nothing, and its
		// timers do not advance either.
		if (this.gameLogic.gameState != GameState.NotDisplayed)
		{
			return;
		}
		this.HandleButtons();
		this.UpdateInitialZoomIn();
		this.UpdateZoomOut();
		this.UpdateButtonShaders();
		this.UpdateBallMenuObjects();
		this.UpdatePaddleMenuObjects();
		this.UpdateLeagueUnlockObjects();
		this.UpdateShockwave();
		this.UpdateArcFlash();
		this.transitionTimer += Time.deltaTime;
		// The counter passes 2 on the third Update call. The menu music and intro swoosh therefore
		// start on that frame, and only once per scene load.
		this.firstMusicPlayFrameCounter++;
		if (!this.firstMusicPlay && this.firstMusicPlayFrameCounter > 2)
		{
			aud.StartMusic(MusicType.Menu, 1.1f);
			aud.Play(SoundType.IntroSwoosh);
			this.firstMusicPlay = true;
		}
	}

	/// <summary>
	/// Swaps which camera is active. Entering Gameplay also hands control to the logic with
	/// tournamentBeingInitiated, so that field must be set before this call. Any other enum value
	/// only updates appState.
	/// </summary>
	public void SetAppState(MenuBackState newState)
	{
		switch (newState)
		{
		case MenuBackState.Menu:
			this.gameCamera.SetActive(false);
			this.menuCamera.SetActive(true);
			break;
		case MenuBackState.Gameplay:
			this.gameCamera.SetActive(true);
			this.menuCamera.SetActive(false);
			this.gameLogic.GiveControl(this.tournamentBeingInitiated);
			break;
		}
		this.appState = newState;
	}

	/// <summary>
	/// Brings the menu back after a match. It switches cameras, resets the spinner and camera,
	/// restarts fireworks and menu music, repaints laurels and trophies, and arms a 1.3 second
	/// Arclord flash. The menu launch count is incremented before SetMainMenuScalers runs, so the
	/// pulse checks see the new count.
	/// </summary>
	public void GiveControl()
	{
		this.SetAppState(MenuBackState.Menu);
		this.spinner.Randomize(SpinType.SlowFlat);
		this.menuCameraController.ResetCamera();
		if (PlayerData.GetLeagueProgress(LeagueType.Galactic) > 9)
		{
			this.particles.SetMenuFireworks(true);
		}
		aud.Play(SoundType.IntroSwoosh);
		aud.StartMusic(MusicType.Menu, 1f);
		aud.SetCrowdCheering(false);
		this.UpdateLaurels();
		this.UpdateTrophies();
		this.arcFlashTimer = 1.3f;
		PlayerData.AddMenuLaunchToCount();
		this.SetMainMenuScalers();
	}

	/// <summary>
	/// Reads one pointer position, raycasts it into the menu scene, and passes the name of the
	/// object hit to every button, together with a flag saying whether the current mode owns that
	/// button. Each check reads this.mode at that moment, so after a button changes mode, the later
	/// checks in the same pass are evaluated against the new mode. Escape at the end steps back one
	/// level, or quits from the main screen.
	/// </summary>
	public void HandleButtons()
	{
		Vector3 screenPoint = default(Vector3);
		bool isPressed = false;
		// The first touch takes priority over the mouse. With neither, screenPoint stays at the
		// origin and a ray is still built, but its hit is not used.
		if (Input.touchCount > 0)
		{
			screenPoint = Input.touches[0].position;
			isPressed = true;
		}
		else if (Input.GetMouseButton(0))
		{
			screenPoint = Input.mousePosition;
			isPressed = true;
		}
		Ray ray = this.menuCameraCam.ScreenPointToRay(screenPoint);
		RaycastHit raycastHit;
		// The name is released when nothing is pressed, and empty when something is pressed but no
		// object lies within 100 units, so the two cases reach the buttons as different strings.
		string text = "released";
		if (isPressed)
		{
			text = string.Empty;
			if (Physics.Raycast(ray, out raycastHit, 100f))
			{
				text = raycastHit.transform.gameObject.name;
			}
		}
		if (this.butPlay.IsTriggered(text, this.mode == MenuMode.Main))
		{
			this.ChangeMenuMode(MenuMode.League);
		}
		if (this.butInfo.IsTriggered(text, this.mode == MenuMode.Main))
		{
			this.ChangeMenuMode(MenuMode.Info);
		}
		if (this.butOptions.IsTriggered(text, this.mode == MenuMode.Main))
		{
			this.ChangeMenuMode(MenuMode.Options);
		}
		if (this.butUpgrade.IsTriggered(text, this.mode == MenuMode.Main))
		{
			this.ChangeMenuMode(MenuMode.Upgrade);
		}
		if (this.butMinorLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.TournamentButtonClicked(LeagueType.Minor);
		}
		if (this.butMajorLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.TournamentButtonClicked(LeagueType.Major);
		}
		if (this.butGlobalLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.TournamentButtonClicked(LeagueType.Global);
		}
		if (this.butSectorLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.TournamentButtonClicked(LeagueType.Sector);
		}
		if (this.butGalacticLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.TournamentButtonClicked(LeagueType.Galactic);
		}
		if (this.butBackFromLeague.IsTriggered(text, this.mode == MenuMode.League))
		{
			this.ChangeMenuMode(MenuMode.Main);
		}
		if (this.butBackFromOptions.IsTriggered(text, this.mode == MenuMode.Options))
		{
			this.ChangeMenuMode(MenuMode.Main);
			// UpdateOptionsBars writes options to PlayerPrefs on every pass, but they are flushed
			// to storage only here, when leaving the options screen.
			PlayerPrefs.Save();
		}
		if (this.butInputMode.IsTriggered(text, this.mode == MenuMode.Options))
		{
			// Toggles between the two sides, stores the choice as its int value and repaints the
			// button.
			if (this.inputMode == InputSide.Right)
			{
				this.inputMode = InputSide.Left;
			}
			else
			{
				this.inputMode = InputSide.Right;
			}
			PlayerPrefs.SetInt("inputmode", (int)this.inputMode);
			this.UpdateInputModeMaterial();
		}
		// Called on every pass; it returns at once unless the options screen is open.
		this.UpdateOptionsBars(text);
		if (this.butBackFromInfo.IsTriggered(text, this.mode == MenuMode.Info))
		{
			this.ChangeMenuMode(MenuMode.Main);
		}
		if (this.butViewPromo.IsTriggered(text, this.mode == MenuMode.Info))
		{
			Application.LoadLevel("Promo");
		}
		if (this.butBackFromUpgrade.IsTriggered(text, this.mode == MenuMode.Upgrade))
		{
			this.ChangeMenuMode(MenuMode.Main);
		}
		if (this.butUpgradeBall.IsTriggered(text, this.mode == MenuMode.Upgrade))
		{
			this.ChangeMenuMode(MenuMode.BallUpgrade);
		}
		if (this.butUpgradePaddle.IsTriggered(text, this.mode == MenuMode.Upgrade))
		{
			this.ChangeMenuMode(MenuMode.PaddleUpgrade);
		}
		if (this.butBackFromUpgradeBall.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeMenuMode(MenuMode.Upgrade);
		}
		if (this.butBallStandard.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.Standard);
		}
		if (this.butBallClown.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.Clown);
		}
		if (this.butBallEMP.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.EMP);
		}
		if (this.butBallBio.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.Bio);
		}
		if (this.butBallPower.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.Power);
		}
		if (this.butBallNuclear.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.ChangeSelectedBall(BallType.Nuclear);
		}
		if (this.butBallUpgradeLeft.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.UpgradeLeft();
		}
		if (this.butBallUpgradeRight.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.UpgradeRight();
		}
		if (this.butBallDowngradeLeft.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.DowngradeLeft();
		}
		if (this.butBallDowngradeRight.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.DowngradeRight();
		}
		if (this.butBallResearch.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.UnlockBall();
		}
		if (this.butBallRefund.IsTriggered(text, this.mode == MenuMode.BallUpgrade))
		{
			this.RelockBall();
		}
		// Upgrade lights are not MenuButtons. Tapping one only highlights that level so its
		// description shows; nothing is bought.
		if (this.mode == MenuMode.BallUpgrade)
		{
			for (int i = 0; i < this.ballUpgradeLightsLeft.Length; i++)
			{
				if (this.ballUpgradeLightsLeft[i].name == text)
				{
					this.ballUpgradeSelectedLeft = i;
					this.UpdateSelectedBallUpgrades();
				}
				if (this.ballUpgradeLightsRight[i].name == text)
				{
					this.ballUpgradeSelectedRight = i;
					this.UpdateSelectedBallUpgrades();
				}
			}
		}
		if (this.butBackFromUpgradePaddle.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeMenuMode(MenuMode.Upgrade);
		}
		// Remembers the paddle upgrade before the selectors below run, so gray states are
		// refreshed only when the selection actually changed.
		UpgradeType previousUpgrade = this.selectedUpgrade;
		if (this.butPaddleUpgrade.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.UpgradePaddle();
		}
		if (this.butPaddleDowngrade.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.DowngradePaddle();
		}
		if (this.butPaddleSize.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.PaddleSize);
		}
		if (this.butPaddleReaction.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.ReactionTime);
		}
		if (this.butPaddleSpin.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.PaddleSpin);
		}
		if (this.butPaddleShields.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.PaddleShields);
		}
		if (this.butPaddleLives.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.Lives);
		}
		if (this.butPaddleCredits.IsTriggered(text, this.mode == MenuMode.PaddleUpgrade))
		{
			this.ChangeSelectedPaddleUpgrade(UpgradeType.CreditRate);
		}
		if (this.selectedUpgrade != previousUpgrade)
		{
			this.SetUpgradeButtonGrayStates();
		}
		if (this.butUnlockLeagueCancel.IsTriggered(text, this.mode == MenuMode.UnlockLeague))
		{
			// Resetting to Minor clears the pending league, so the ChangeMenuMode call that
			// follows repaints that league's button in the locked look unless it is already
			// unlocked.
			this.leagueToUnlock = LeagueType.Minor;
			this.ChangeMenuMode(MenuMode.League);
		}
		if (this.butUnlockLeagueUnlock.IsTriggered(text, this.mode == MenuMode.UnlockLeague))
		{
			this.UnlockLeague();
		}
		// A hit on the object LeagueUnlockMenuBackTouchArea cancels the unlock screen the same way
		// as the cancel button.
		if (text == "LeagueUnlockMenuBackTouchArea" && this.mode == MenuMode.UnlockLeague)
		{
			this.leagueToUnlock = LeagueType.Minor;
			this.ChangeMenuMode(MenuMode.League);
		}
		// Escape steps back one level. League, info, options and upgrade return to Main; ball and
		// paddle upgrade return to Upgrade; the unlock screen returns to League; Main quits the
		// application. ZoomOut has no branch, so Escape does nothing during the zoom.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.mode == MenuMode.League || this.mode == MenuMode.Info || this.mode == MenuMode.Options || this.mode == MenuMode.Upgrade)
			{
				this.ChangeMenuMode(MenuMode.Main);
			}
			else if (this.mode == MenuMode.BallUpgrade || this.mode == MenuMode.PaddleUpgrade)
			{
				this.ChangeMenuMode(MenuMode.Upgrade);
			}
			else if (this.mode == MenuMode.UnlockLeague)
			{
				this.leagueToUnlock = LeagueType.Minor;
				this.ChangeMenuMode(MenuMode.League);
			}
			else if (this.mode == MenuMode.Main)
			{
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// Changes the paddle selection and rescales the six selector buttons. The gray-state refresh
	/// is left to HandleButtons, which compares the selection against its previous value.
	/// </summary>
	private void ChangeSelectedPaddleUpgrade(UpgradeType type)
	{
		this.selectedUpgrade = type;
		this.ResizePaddleSelectionButtons();
	}

	/// <summary>
	/// The logic initialises the match before SetAppState switches to Gameplay and passes control.
	/// </summary>
	public void InitiateMatch()
	{
		this.gameLogic.InitiateMatch();
		this.SetAppState(MenuBackState.Gameplay);
	}

	/// <summary>
	/// One-time camera setup 0.1 seconds after load. The game camera is activated and then
	/// deactivated within one frame, which runs its components' enable and disable callbacks; its
	/// rotation is reset and the menu camera is turned on.
	/// </summary>
	private void UpdateInitialZoomIn()
	{
		if (!this.cameraSwitchHasBeenTriggered && this.transitionTimer > 0.1f)
		{
			this.cameraSwitchHasBeenTriggered = true;
			this.gameCamera.SetActive(true);
			this.gameCamera.SetActive(false);
			this.gameCamera.transform.rotation = Quaternion.identity;
			this.menuCamera.SetActive(true);
		}
	}

	/// <summary>
	/// Plays the transition into a match. With the 0.3 second delay, at 0.55 s the fade alpha is
	/// (0.55 - 0.3) × 2 = 0.5, and it reaches 1 at 0.8 s. After 1.3 s the fade is cleared, mode
	/// goes back to Main and InitiateMatch starts the match. Outside ZoomOut the method only hides
	/// the fade if it is still on.
	/// </summary>
	private void UpdateZoomOut()
	{
		if (this.mode == MenuMode.ZoomOut)
		{
			float zoomOutDelay = 0.3f;
			this.zoomOutTimer += Time.deltaTime;
			if (this.zoomOutTimer > zoomOutDelay)
			{
				this.menuCameraController.SetIdealPosition(MenuCamPosition.ZoomOut);
				this.menuBlackoutFade.renderer.enabled = true;
				this.menuBlackoutFade.renderer.material.SetColor("_Color", new Color(0f, 0f, 0f, (this.zoomOutTimer - zoomOutDelay) * 2f));
			}
			if (this.zoomOutTimer > 1f + zoomOutDelay)
			{
				this.menuBlackoutFade.renderer.enabled = false;
				this.menuBlackoutFade.renderer.material.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
				// Mode is set directly rather than through ChangeMenuMode, so no swoosh plays and
				// the camera target does not change as the match begins.
				this.mode = MenuMode.Main;
				this.InitiateMatch();
			}
		}
		else if (this.menuBlackoutFade.renderer.enabled)
		{
			this.menuBlackoutFade.renderer.enabled = false;
		}
	}

	private void UpdateButtonShaders()
	{
	}

	private void SetLeagueButtonStates()
	{
	}

	/// <summary>
	/// Maps a bar name hit to a level. VolumeBarN and SensitivityBarN set level N, Min sets 0 and
	/// Max sets 14, so VolumeBar14 and VolumeBarMax give the same value. While options are open,
	/// both values are written to PlayerPrefs on every call. Only a change from the level held at
	/// entry plays the tick and applies the new value.
	/// </summary>
	private void UpdateOptionsBars(string hitString)
	{
		if (this.mode != MenuMode.Options)
		{
			return;
		}
		int previousVolume = this.volume;
		int previousSensitivity = this.sensitivity;
		if (hitString == "VolumeBarMin")
		{
			this.volume = 0;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar1")
		{
			this.volume = 1;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar2")
		{
			this.volume = 2;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar3")
		{
			this.volume = 3;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar4")
		{
			this.volume = 4;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar5")
		{
			this.volume = 5;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar6")
		{
			this.volume = 6;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar7")
		{
			this.volume = 7;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar8")
		{
			this.volume = 8;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar9")
		{
			this.volume = 9;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar10")
		{
			this.volume = 10;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar11")
		{
			this.volume = 11;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar12")
		{
			this.volume = 12;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar13")
		{
			this.volume = 13;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBar14")
		{
			this.volume = 14;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "VolumeBarMax")
		{
			this.volume = 14;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBarMin")
		{
			this.sensitivity = 0;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar1")
		{
			this.sensitivity = 1;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar2")
		{
			this.sensitivity = 2;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar3")
		{
			this.sensitivity = 3;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar4")
		{
			this.sensitivity = 4;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar5")
		{
			this.sensitivity = 5;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar6")
		{
			this.sensitivity = 6;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar7")
		{
			this.sensitivity = 7;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar8")
		{
			this.sensitivity = 8;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar9")
		{
			this.sensitivity = 9;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar10")
		{
			this.sensitivity = 10;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar11")
		{
			this.sensitivity = 11;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar12")
		{
			this.sensitivity = 12;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar13")
		{
			this.sensitivity = 13;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBar14")
		{
			this.sensitivity = 14;
			this.UpdateOptionsBarMaterials();
		}
		if (hitString == "SensitivityBarMax")
		{
			this.sensitivity = 14;
			this.UpdateOptionsBarMaterials();
		}
		// Stored plus one: level 0 is saved as 1, so LoadOptionsSettings can tell it apart from a
		// missing key.
		PlayerPrefs.SetInt("volume", this.volume + 1);
		PlayerPrefs.SetInt("sensitivity", this.sensitivity + 1);
		// The tick and the new value apply only on a change, so a finger held on the current bar
		// stays silent.
		if (this.volume != previousVolume)
		{
			aud.Play(SoundType.VolumeTick);
			// Listener volume rises linearly to 0.3 at level 14; level 7 gives 7 / 14 × 0.3 =
			// 0.15.
			AudioListener.volume = (float)this.volume / 14f * 0.3f;
		}
		if (this.sensitivity != previousSensitivity)
		{
			aud.Play(SoundType.VolumeTick);
			this.UpdateSensitivity(this.sensitivity);
		}
	}

	/// <summary>
	/// Repaints all 14 bars of both sliders from the current levels; called after any level change
	/// and once in Start.
	/// </summary>
	private void UpdateOptionsBarMaterials()
	{
		for (int i = 0; i < 14; i++)
		{
			this.UpdateVolumeBarMaterialSingle(i);
			this.UpdateSensitivityBarMaterialSingle(i);
		}
	}

	/// <summary>
	/// Bar i is lit when volume exceeds i, so volume 3 lights bars 0 to 2 and volume 0 lights none.
	/// Lit and unlit bars, and their reflections, each use their own palette slot.
	/// </summary>
	private void UpdateVolumeBarMaterialSingle(int volumeNumber)
	{
		if (this.volume > volumeNumber)
		{
			this.objVolumeBar[volumeNumber].renderer.material = this.objMaterialList.renderer.materials[6];
			this.objVolumeBarReflect[volumeNumber].renderer.material = this.objMaterialList.renderer.materials[8];
		}
		else
		{
			this.objVolumeBar[volumeNumber].renderer.material = this.objMaterialList.renderer.materials[7];
			this.objVolumeBarReflect[volumeNumber].renderer.material = this.objMaterialList.renderer.materials[9];
		}
	}

	/// <summary>
	/// Same rule as the volume bars: sensitivity 14 lights all fourteen bars and 0 lights none.
	/// </summary>
	private void UpdateSensitivityBarMaterialSingle(int sensitivityNumber)
	{
		if (this.sensitivity > sensitivityNumber)
		{
			this.objSensitivityBar[sensitivityNumber].renderer.material = this.objMaterialList.renderer.materials[6];
			this.objSensitivityBarReflect[sensitivityNumber].renderer.material = this.objMaterialList.renderer.materials[8];
		}
		else
		{
			this.objSensitivityBar[sensitivityNumber].renderer.material = this.objMaterialList.renderer.materials[7];
			this.objSensitivityBarReflect[sensitivityNumber].renderer.material = this.objMaterialList.renderer.materials[9];
		}
	}

	/// <summary>
	/// Maps level 0 to 14 linearly onto moveSensitivity from 0.5 to 2; the default level 5 gives
	/// 0.5 + 1.5 × 5 / 14 ≈ 1.04.
	/// </summary>
	private void UpdateSensitivity(int sensitivityNumber)
	{
		this.gameLogic.moveSensitivity = Mathf.Lerp(0.5f, 2f, (float)sensitivityNumber / 14f);
	}

	/// <summary>
	/// Each side has its own palette pair, one material for the button and one for its reflection.
	/// </summary>
	private void UpdateInputModeMaterial()
	{
		switch (this.inputMode)
		{
		case InputSide.Right:
			this.butInputMode.ChangeMaterials(this.objMaterialList.renderer.materials[2], this.objMaterialList.renderer.materials[3]);
			break;
		case InputSide.Left:
			this.butInputMode.ChangeMaterials(this.objMaterialList.renderer.materials[4], this.objMaterialList.renderer.materials[5]);
			break;
		}
	}

	/// <summary>
	/// Per-frame refresh of the ball upgrade screen. It also runs while other screens are open, so
	/// the screen's labels fade out. It eases the shown credits and price, fades the label colours,
	/// and writes the texts for the selected ball through UpdateBallMenuState. It then sets panel
	/// alpha, button visibility and mute, and the brightness of the plus, minus and refund symbols
	/// from the same availability checks the purchase methods use.
	/// </summary>
	private void UpdateBallMenuObjects()
	{
		// The credit value smoothed here is also read by the paddle and league unlock labels, so
		// those rely on this method running every frame.
		this.reportedCreditsEarned = tools.DoubleLerp(this.reportedCreditsEarned, PlayerData.GetCredits(), 0.3);
		if (this.reportedCreditsEarned > 999999999.0)
		{
			this.reportedCreditsEarned = 999999999.0;
		}
		this.curBallCostDisplay = tools.Lerp(this.curBallCostDisplay, PriceCalc.Ball(this.selectedBall), 0.3f);
		// Fades in with factor 0.1 only after 0.8 seconds on this screen; in every other case it
		// fades out with factor 0.5.
		if (this.mode == MenuMode.BallUpgrade && this.transitionTimer > 0.8f)
		{
			this.alphaUpgradeBallMenu = tools.Lerp(this.alphaUpgradeBallMenu, 1f, 0.1f);
		}
		else
		{
			this.alphaUpgradeBallMenu = tools.Lerp(this.alphaUpgradeBallMenu, 0f, 0.5f);
		}
		// Below 0.05 the cost label is hidden, the same threshold UpdateLabelColor uses to disable
		// labels.
		if (this.alphaUpgradeBallMenu < 0.05f)
		{
			this.lblUpgradeBallCostCredits.Showing = false;
		}
		else
		{
			this.lblUpgradeBallCostCredits.Showing = true;
		}
		// Both colours carry the fade alpha; the disabled colour marks actions that cannot be
		// taken right now.
		Color color = swatch.alphaSet(swatch.blue, this.alphaUpgradeBallMenu);
		Color disabledColor = swatch.alphaSet(swatch.disabledBlue, this.alphaUpgradeBallMenu);
		this.UpdateLabelColor(this.lblUpgradeBallCostCredits, color);
		this.UpdateLabelColor(this.lblUpgradeBallPlayerCredits, color);
		this.UpdateLabelColor(this.lblUpgradeBallPerballText, color);
		this.UpdateLabelColor(this.lblUpgradeBallName, color);
		this.UpdateLabelColor(this.lblUpgradeBallDesc, color);
		this.UpdateLabelColor(this.lblUpgradeBallLeftTitle, color);
		this.UpdateLabelColor(this.lblUpgradeBallLeftCount, color);
		this.UpdateLabelColor(this.lblUpgradeBallLeftDesc, color);
		this.UpdateLabelColor(this.lblUpgradeBallRightTitle, color);
		this.UpdateLabelColor(this.lblUpgradeBallRightCount, color);
		this.UpdateLabelColor(this.lblUpgradeBallRightDesc, color);
		// The research label dims whenever IsBallUnlockAvailable fails: too few credits, ball
		// already owned, or the standard ball.
		this.UpdateLabelColor(this.lblResearchButton, (!this.IsBallUnlockAvailable(this.selectedBall)) ? disabledColor : color);
		this.lblUpgradeBallCostCredits.Text = tools.Commafy(Mathf.RoundToInt(this.curBallCostDisplay)) + " C";
		this.lblUpgradeBallPlayerCredits.Text = tools.Commafy((int)Math.Round(this.reportedCreditsEarned)) + " C";
		this.UpdateBallUpgradeLightsMaterials();
		// The standard ball has no upgrades or research, so all side texts are cleared and both
		// panels are switched off.
		if (this.selectedBall == BallType.Standard)
		{
			this.lblUpgradeBallName.Text = "Standard Ball";
			this.lblUpgradeBallDesc.Text = "The tournament standard ball.  It is manufactured only by the ElectroRush Corporation, and cannot be upgraded.";
			this.lblUpgradeBallLeftTitle.Text = string.Empty;
			this.lblUpgradeBallLeftCount.Text = string.Empty;
			this.lblUpgradeBallLeftDesc.Text = string.Empty;
			this.lblUpgradeBallRightTitle.Text = string.Empty;
			this.lblUpgradeBallRightCount.Text = string.Empty;
			this.lblUpgradeBallRightDesc.Text = string.Empty;
			this.lblResearchButton.Text = string.Empty;
			this.allBallPanelsEnabled = false;
			this.unlockBallPanelEnabled = false;
		}
		if (this.selectedBall == BallType.Clown)
		{
			this.UpdateBallMenuState(UpgradeType.ClownAI, UpgradeType.ClownThrusters, "Clown Ball", "The easiest ball to build yourself, and thus the cheapest.  It curves randomly to surprise opponents.", "AI", this.GetBallUpgradeString(UpgradeType.ClownAI), "Thrusters", this.GetBallUpgradeString(UpgradeType.ClownThrusters));
		}
		if (this.selectedBall == BallType.Bio)
		{
			this.UpdateBallMenuState(UpgradeType.BioCorrosion, UpgradeType.BioReplication, "Bio Ball", "The best ball for slowing down fast opponents.  The corrosive bacteria in this ball leaves opponents slow and sluggish.", "Effect Per Hit", this.GetBallUpgradeString(UpgradeType.BioCorrosion), "Duration", this.GetBallUpgradeString(UpgradeType.BioReplication));
		}
		if (this.selectedBall == BallType.Power)
		{
			this.UpdateBallMenuState(UpgradeType.PowerThrusters, UpgradeType.PowerStun, "Power Ball", "The fastest ball known, and very difficult to return.  But watch out!  If it is returned, no one can save you.", "Speed", this.GetBallUpgradeString(UpgradeType.PowerThrusters), "Stun", this.GetBallUpgradeString(UpgradeType.PowerStun));
		}
		if (this.selectedBall == BallType.EMP)
		{
			this.UpdateBallMenuState(UpgradeType.EMPMagnitude, UpgradeType.EMPEffects, "EMP Ball", "The best ball for disrupting your enemies.  It damages the circuitry of the paddle to make a tough opponent easy.", "Voltage", this.GetBallUpgradeString(UpgradeType.EMPMagnitude), "Effects", this.GetBallUpgradeString(UpgradeType.EMPEffects));
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			this.UpdateBallMenuState(UpgradeType.NuclearCost, UpgradeType.NuclearResist, "Nuclear Ball", "Beware this beast!  The player who loses when this ball is in play, loses the tournament!  Great for last-minute comebacks!", "Cost", this.GetBallUpgradeString(UpgradeType.NuclearCost), "Shielding", this.GetBallUpgradeString(UpgradeType.NuclearResist));
		}
		// Panel alphas move toward their targets each frame instead of switching, so changing the
		// selected ball cross-fades the side panels.
		if (this.allBallPanelsEnabled)
		{
			this.ballUpgradeScreenAlpha = tools.Lerp(this.ballUpgradeScreenAlpha, 1f, 0.2f);
		}
		else
		{
			this.ballUpgradeScreenAlpha = tools.Lerp(this.ballUpgradeScreenAlpha, 0f, 0.2f);
		}
		if (this.unlockBallPanelEnabled)
		{
			this.ballUnlockButtonAlpha = tools.Lerp(this.ballUnlockButtonAlpha, 1f, 0.2f);
		}
		else
		{
			this.ballUnlockButtonAlpha = tools.Lerp(this.ballUnlockButtonAlpha, 0f, 0.2f);
		}
		this.butBallDowngradeLeft.visible = this.allBallPanelsEnabled;
		this.butBallDowngradeRight.visible = this.allBallPanelsEnabled;
		this.butBallUpgradeLeft.visible = this.allBallPanelsEnabled;
		this.butBallUpgradeRight.visible = this.allBallPanelsEnabled;
		// Research is offered for any locked ball except the standard one, even when credits fall
		// short; affordability shows through the grayed state and the label colour.
		this.butBallResearch.visible = (!PlayerData.IsBallUnlocked(this.selectedBall) && this.selectedBall != BallType.Standard);
		this.leftBallUpgradeScreen.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.rightBallUpgradeScreen.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.leftBallUpgradeScreenReflect.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.leftBallUpgradeButtonReflect.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.rightBallUpgradeScreenReflect.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.rightBallUpgradeButtonReflect.renderer.material.SetFloat("_Alpha", this.ballUnlockButtonAlpha);
		this.leftBallUpgradePlus.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.leftBallUpgradeMinus.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.rightBallUpgradePlus.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		this.rightBallUpgradeMinus.renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		for (int i = 0; i < 5; i++)
		{
			this.ballUpgradeLightsLeft[i].renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
			this.ballUpgradeLightsRight[i].renderer.material.SetFloat("_Alpha", this.ballUpgradeScreenAlpha);
		}
		// Both upgrade buttons are muted while the side panels are nearly invisible, below 0.2
		// alpha.
		this.butBallUpgradeLeft.mute = (this.butBallUpgradeRight.mute = (this.ballUpgradeScreenAlpha < 0.2f));
		// Each symbol is drawn at 0.45 brightness when its action is unavailable and at full
		// brightness otherwise.
		this.leftBallUpgradePlus.renderer.material.SetFloat("_Brightness", (!this.IsBallUpgradeAvailable(this.GetLeftBallUpgrade(this.selectedBall))) ? 0.45f : 1f);
		this.leftBallUpgradeMinus.renderer.material.SetFloat("_Brightness", (!this.IsBallDowngradeAvailable(this.GetLeftBallUpgrade(this.selectedBall))) ? 0.45f : 1f);
		this.rightBallUpgradePlus.renderer.material.SetFloat("_Brightness", (!this.IsBallUpgradeAvailable(this.GetRightBallUpgrade(this.selectedBall))) ? 0.45f : 1f);
		this.rightBallUpgradeMinus.renderer.material.SetFloat("_Brightness", (!this.IsBallDowngradeAvailable(this.GetRightBallUpgrade(this.selectedBall))) ? 0.45f : 1f);
		this.ballUpgradeRefundBall.renderer.material.SetFloat("_Brightness", (!this.IsBallRelockAvailable(this.selectedBall)) ? 0.45f : 1f);
	}

	/// <summary>
	/// Writes the selected ball's name and description. For an unlocked ball it also writes the
	/// titles, the highlighted level descriptions, and the next price or Maxed for both upgrades; a
	/// locked ball shows only the research price. The panel flags set at the end are the targets
	/// UpdateBallMenuObjects fades toward.
	/// </summary>
	private void UpdateBallMenuState(UpgradeType left, UpgradeType right, string ballName, string ballDesc, string leftName, string leftDesc, string rightName, string rightDesc)
	{
		this.lblUpgradeBallName.Text = ballName;
		this.lblUpgradeBallDesc.Text = ballDesc;
		if (PlayerData.IsBallUnlocked(this.selectedBall))
		{
			this.lblUpgradeBallLeftTitle.Text = leftName;
			this.lblUpgradeBallLeftDesc.Text = leftDesc;
			this.lblUpgradeBallRightTitle.Text = rightName;
			this.lblUpgradeBallRightDesc.Text = rightDesc;
			this.lblResearchButton.Text = string.Empty;
			int leftLevel = PlayerData.GetCurrentLevel(this.GetLeftBallUpgrade(this.selectedBall));
			int rightLevel = PlayerData.GetCurrentLevel(this.GetRightBallUpgrade(this.selectedBall));
			if (this.selectedBall == BallType.Standard)
			{
				leftLevel = (rightLevel = 0);
			}
			// Levels run from 0 to 5; at 5 the count label reads Maxed instead of a price.
			if (leftLevel < 5)
			{
				this.lblUpgradeBallLeftCount.Text = "Next: " + tools.Commafy(PriceCalc.BallUpgrade(this.selectedBall)) + " C";
			}
			else
			{
				this.lblUpgradeBallLeftCount.Text = "Maxed";
			}
			if (rightLevel < 5)
			{
				this.lblUpgradeBallRightCount.Text = "Next: " + tools.Commafy(PriceCalc.BallUpgrade(this.selectedBall)) + " C";
			}
			else
			{
				this.lblUpgradeBallRightCount.Text = "Maxed";
			}
		}
		else
		{
			this.lblUpgradeBallLeftTitle.Text = string.Empty;
			this.lblUpgradeBallLeftCount.Text = string.Empty;
			this.lblUpgradeBallLeftDesc.Text = string.Empty;
			this.lblUpgradeBallRightTitle.Text = string.Empty;
			this.lblUpgradeBallRightCount.Text = string.Empty;
			this.lblUpgradeBallRightDesc.Text = string.Empty;
			this.lblResearchButton.Text = "Research: " + tools.Commafy(PriceCalc.BallUnlock(this.selectedBall)) + " C";
		}
		// A locked ball keeps the unlock panel on but turns the side panels off.
		if (PlayerData.IsBallUnlocked(this.selectedBall))
		{
			this.allBallPanelsEnabled = true;
			this.unlockBallPanelEnabled = true;
		}
		else
		{
			this.allBallPanelsEnabled = false;
			this.unlockBallPanelEnabled = true;
		}
	}

	/// <summary>
	/// Selects a ball and shows it large by copying the materials currently on its selector button
	/// and reflection. It then refreshes the grayed states, moves the highlighted lights to the
	/// next level to buy, and resizes the selectors. UnlockBall and RelockBall call it again with
	/// the same ball so the large preview picks up the changed button materials.
	/// </summary>
	private void ChangeSelectedBall(BallType type)
	{
		this.selectedBall = type;
		Material material = null;
		Material reflectionMaterial = null;
		if (type == BallType.Standard)
		{
			material = this.butBallStandard.button.renderer.material;
			reflectionMaterial = this.butBallStandard.reflection.renderer.material;
		}
		if (type == BallType.Clown)
		{
			material = this.butBallClown.button.renderer.material;
			reflectionMaterial = this.butBallClown.reflection.renderer.material;
		}
		if (type == BallType.EMP)
		{
			material = this.butBallEMP.button.renderer.material;
			reflectionMaterial = this.butBallEMP.reflection.renderer.material;
		}
		if (type == BallType.Bio)
		{
			material = this.butBallBio.button.renderer.material;
			reflectionMaterial = this.butBallBio.reflection.renderer.material;
		}
		if (type == BallType.Power)
		{
			material = this.butBallPower.button.renderer.material;
			reflectionMaterial = this.butBallPower.reflection.renderer.material;
		}
		if (type == BallType.Nuclear)
		{
			material = this.butBallNuclear.button.renderer.material;
			reflectionMaterial = this.butBallNuclear.reflection.renderer.material;
		}
		this.selectedBallSprite.renderer.material = material;
		this.selectedBallSpriteReflect.renderer.material = reflectionMaterial;
		this.SetUpgradeButtonGrayStates();
		this.ResetBallUpgradeSelections();
		this.ResizeBallSelectionButtons();
	}

	/// <summary>
	/// Loops over the six BallType values by casting 0 to 5, so the enum must have exactly these
	/// members at those values. The selected button is drawn at 0.258 and the others at 0.206,
	/// about 1.25 times larger; reflections get a negative y scale so they stay mirrored.
	/// </summary>
	private void ResizeBallSelectionButtons()
	{
		for (int i = 0; i < 6; i++)
		{
			BallType ballType = (BallType)i;
			MenuButton menuButton = null;
			switch (ballType)
			{
			case BallType.Standard:
				menuButton = this.butBallStandard;
				break;
			case BallType.Clown:
				menuButton = this.butBallClown;
				break;
			case BallType.Bio:
				menuButton = this.butBallBio;
				break;
			case BallType.Power:
				menuButton = this.butBallPower;
				break;
			case BallType.EMP:
				menuButton = this.butBallEMP;
				break;
			case BallType.Nuclear:
				menuButton = this.butBallNuclear;
				break;
			}
			if (ballType == this.selectedBall)
			{
				float selectedScale = 0.25802663f;
				tset.ScaleAll(menuButton.button.transform, selectedScale);
				tset.ScaleAll(menuButton.reflection.transform, selectedScale, -selectedScale, selectedScale);
			}
			else
			{
				float unselectedScale = 0.2064213f;
				tset.ScaleAll(menuButton.button.transform, unselectedScale);
				tset.ScaleAll(menuButton.reflection.transform, unselectedScale, -unselectedScale, unselectedScale);
			}
		}
	}

	/// <summary>
	/// The single entry point for switching screens. It picks a swoosh from enum order: a mode with
	/// a lower value than the current one counts as going back. It then moves the camera and
	/// restarts transitionTimer, so fades wait again. Finally it repaints the league buttons and
	/// mutes, the percentage digits, the grayed states and the ball button materials, so each
	/// screen opens with current PlayerData.
	/// </summary>
	private void ChangeMenuMode(MenuMode newMode)
	{
		if (newMode == MenuMode.ZoomOut)
		{
			aud.Play(SoundType.Swoosh3);
		}
		else if (newMode < this.mode)
		{
			aud.Play(SoundType.Swoosh2);
		}
		else
		{
			aud.Play(SoundType.Swoosh1);
		}
		// Entering the upgrade screen stops that button's attention pulse; see ClearUpgradeScaler.
		if (newMode == MenuMode.Upgrade)
		{
			this.ClearUpgradeScaler();
		}
		this.mode = newMode;
		// The menu mode is cast straight to a camera position, so the two enums must keep matching
		// values.
		this.menuCameraController.SetIdealPosition((MenuCamPosition)newMode);
		this.transitionTimer = 0f;
		this.UpdateLeagueButtonObjects();
		this.UpdateLeagueButtonMutes();
		this.RecalcPercentageObjects();
		if (this.mode == MenuMode.BallUpgrade || this.mode == MenuMode.PaddleUpgrade || this.mode == MenuMode.UnlockLeague)
		{
			this.SetUpgradeButtonGrayStates();
		}
		this.UpdateBallUpgradeButtons();
	}

	/// <summary>
	/// Maps a ball to the upgrade on its left panel; the standard ball has none and falls back to
	/// ClownAI.
	/// </summary>
	private UpgradeType GetLeftBallUpgrade(BallType type)
	{
		if (type == BallType.Clown)
		{
			return UpgradeType.ClownAI;
		}
		if (type == BallType.EMP)
		{
			return UpgradeType.EMPMagnitude;
		}
		if (type == BallType.Bio)
		{
			return UpgradeType.BioCorrosion;
		}
		if (type == BallType.Power)
		{
			return UpgradeType.PowerThrusters;
		}
		if (type == BallType.Nuclear)
		{
			return UpgradeType.NuclearCost;
		}
		return UpgradeType.ClownAI;
	}

	/// <summary>
	/// Maps a ball to the upgrade on its right panel; the standard ball falls back to
	/// ClownThrusters.
	/// </summary>
	private UpgradeType GetRightBallUpgrade(BallType type)
	{
		if (type == BallType.Clown)
		{
			return UpgradeType.ClownThrusters;
		}
		if (type == BallType.EMP)
		{
			return UpgradeType.EMPEffects;
		}
		if (type == BallType.Bio)
		{
			return UpgradeType.BioReplication;
		}
		if (type == BallType.Power)
		{
			return UpgradeType.PowerStun;
		}
		if (type == BallType.Nuclear)
		{
			return UpgradeType.NuclearResist;
		}
		return UpgradeType.ClownThrusters;
	}

	/// <summary>
	/// Tries to buy the selected ball's left upgrade; the standard ball matches no branch, so
	/// nothing happens.
	/// </summary>
	private void UpgradeLeft()
	{
		if (this.selectedBall == BallType.Clown)
		{
			this.UpgradeBall(UpgradeType.ClownAI);
		}
		if (this.selectedBall == BallType.EMP)
		{
			this.UpgradeBall(UpgradeType.EMPMagnitude);
		}
		if (this.selectedBall == BallType.Bio)
		{
			this.UpgradeBall(UpgradeType.BioCorrosion);
		}
		if (this.selectedBall == BallType.Power)
		{
			this.UpgradeBall(UpgradeType.PowerThrusters);
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			this.UpgradeBall(UpgradeType.NuclearCost);
		}
	}

	/// <summary>
	/// Tries to buy the selected ball's right upgrade, with the same mapping as
	/// GetRightBallUpgrade.
	/// </summary>
	private void UpgradeRight()
	{
		if (this.selectedBall == BallType.Clown)
		{
			this.UpgradeBall(UpgradeType.ClownThrusters);
		}
		if (this.selectedBall == BallType.EMP)
		{
			this.UpgradeBall(UpgradeType.EMPEffects);
		}
		if (this.selectedBall == BallType.Bio)
		{
			this.UpgradeBall(UpgradeType.BioReplication);
		}
		if (this.selectedBall == BallType.Power)
		{
			this.UpgradeBall(UpgradeType.PowerStun);
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			this.UpgradeBall(UpgradeType.NuclearResist);
		}
	}

	/// <summary>
	/// Buys the selected ball when IsBallUnlockAvailable allows. UpdateBallUpgradeButtons swaps the
	/// ball button materials before ChangeSelectedBall copies them, so the large preview shows the
	/// unlocked look straight away; the newly owned button is then set to glow.
	/// </summary>
	private void UnlockBall()
	{
		if (this.IsBallUnlockAvailable(this.selectedBall))
		{
			PlayerData.SpendCredits(PriceCalc.BallUnlock(this.selectedBall));
			PlayerData.UnlockBall(this.selectedBall);
			aud.Play(SoundType.Unlock);
			this.UpdateBallUpgradeButtons();
			this.ChangeSelectedBall(this.selectedBall);
			if (this.selectedBall == BallType.Clown)
			{
				this.butBallClown.MakeGlow();
			}
			if (this.selectedBall == BallType.EMP)
			{
				this.butBallEMP.MakeGlow();
			}
			if (this.selectedBall == BallType.Bio)
			{
				this.butBallBio.MakeGlow();
			}
			if (this.selectedBall == BallType.Power)
			{
				this.butBallPower.MakeGlow();
			}
			if (this.selectedBall == BallType.Nuclear)
			{
				this.butBallNuclear.MakeGlow();
			}
		}
	}

	/// <summary>
	/// Sells back the selected ball. Each side is downgraded five times, the most levels it can
	/// have, and each DowngradeBall refunds one level and stops at 0. Then the research price is
	/// refunded and the ball relocked. For example, a ball at left level 3 and right level 1 earns
	/// three plus one level refunds and then the unlock price.
	/// </summary>
	private void RelockBall()
	{
		if (this.IsBallRelockAvailable(this.selectedBall))
		{
			for (int i = 0; i < 5; i++)
			{
				this.DowngradeLeft();
				this.DowngradeRight();
			}
			PlayerData.RefundCredits(PriceCalc.BallUnlock(this.selectedBall));
			PlayerData.RelockBall(this.selectedBall);
			aud.Play(SoundType.Unlock);
			this.UpdateBallUpgradeButtons();
			this.ChangeSelectedBall(this.selectedBall);
		}
	}

	/// <summary>
	/// Spends the upgrade price and raises the level only when IsBallUpgradeAvailable passes. The
	/// gray states and highlighted lights are refreshed either way, so they follow the new level.
	/// </summary>
	private void UpgradeBall(UpgradeType type)
	{
		if (this.IsBallUpgradeAvailable(type))
		{
			PlayerData.SpendCredits(PriceCalc.BallUpgrade(type));
			PlayerData.Upgrade(type);
		}
		this.SetUpgradeButtonGrayStates();
		this.ResetBallUpgradeSelections();
	}

	/// <summary>
	/// Refunds PriceCalc.BallDowngrade and lowers the level only while the level is above 0;
	/// otherwise only the display is refreshed.
	/// </summary>
	private void DowngradeBall(UpgradeType type)
	{
		if (this.IsBallDowngradeAvailable(type))
		{
			PlayerData.RefundCredits(PriceCalc.BallDowngrade(type));
			PlayerData.Downgrade(type);
		}
		this.SetUpgradeButtonGrayStates();
		this.ResetBallUpgradeSelections();
	}

	private void DowngradeLeft()
	{
		if (this.selectedBall == BallType.Clown)
		{
			this.DowngradeBall(UpgradeType.ClownAI);
		}
		if (this.selectedBall == BallType.EMP)
		{
			this.DowngradeBall(UpgradeType.EMPMagnitude);
		}
		if (this.selectedBall == BallType.Bio)
		{
			this.DowngradeBall(UpgradeType.BioCorrosion);
		}
		if (this.selectedBall == BallType.Power)
		{
			this.DowngradeBall(UpgradeType.PowerThrusters);
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			this.DowngradeBall(UpgradeType.NuclearCost);
		}
	}

	private void DowngradeRight()
	{
		if (this.selectedBall == BallType.Clown)
		{
			this.DowngradeBall(UpgradeType.ClownThrusters);
		}
		if (this.selectedBall == BallType.EMP)
		{
			this.DowngradeBall(UpgradeType.EMPEffects);
		}
		if (this.selectedBall == BallType.Bio)
		{
			this.DowngradeBall(UpgradeType.BioReplication);
		}
		if (this.selectedBall == BallType.Power)
		{
			this.DowngradeBall(UpgradeType.PowerStun);
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			this.DowngradeBall(UpgradeType.NuclearResist);
		}
	}

	/// <summary>
	/// An upgrade needs the currently selected ball to be unlocked, the level below the cap of 5,
	/// and credits of at least PriceCalc.BallUpgrade for that upgrade type.
	/// </summary>
	private bool IsBallUpgradeAvailable(UpgradeType type)
	{
		return PlayerData.IsBallUnlocked(this.selectedBall) && PlayerData.GetCurrentLevel(type) < 5 && PlayerData.GetCredits() >= (double)PriceCalc.BallUpgrade(type);
	}

	/// <summary>
	/// A downgrade needs only a level above 0; unlock state and credits are not checked.
	/// </summary>
	private bool IsBallDowngradeAvailable(UpgradeType type)
	{
		return PlayerData.GetCurrentLevel(type) > 0;
	}

	/// <summary>
	/// Sets the grayed flag on every purchase button: both sides of the current ball, refund,
	/// research, the paddle upgrade and downgrade, and the pending league's unlock. Callers run it
	/// after any purchase or selection change so the flags match PlayerData.
	/// </summary>
	private void SetUpgradeButtonGrayStates()
	{
		UpgradeType leftUpgrade = UpgradeType.BioReplication;
		UpgradeType rightUpgrade = UpgradeType.BioReplication;
		if (this.selectedBall == BallType.Clown)
		{
			leftUpgrade = UpgradeType.ClownAI;
			rightUpgrade = UpgradeType.ClownThrusters;
		}
		if (this.selectedBall == BallType.Bio)
		{
			leftUpgrade = UpgradeType.BioCorrosion;
			rightUpgrade = UpgradeType.BioReplication;
		}
		if (this.selectedBall == BallType.Power)
		{
			leftUpgrade = UpgradeType.PowerThrusters;
			rightUpgrade = UpgradeType.PowerStun;
		}
		if (this.selectedBall == BallType.EMP)
		{
			leftUpgrade = UpgradeType.EMPMagnitude;
			rightUpgrade = UpgradeType.EMPEffects;
		}
		if (this.selectedBall == BallType.Nuclear)
		{
			leftUpgrade = UpgradeType.NuclearCost;
			rightUpgrade = UpgradeType.NuclearResist;
		}
		this.butBallUpgradeLeft.grayed = !this.IsBallUpgradeAvailable(leftUpgrade);
		this.butBallUpgradeRight.grayed = !this.IsBallUpgradeAvailable(rightUpgrade);
		this.butBallDowngradeLeft.grayed = !this.IsBallDowngradeAvailable(leftUpgrade);
		this.butBallDowngradeRight.grayed = !this.IsBallDowngradeAvailable(rightUpgrade);
		this.butBallRefund.grayed = !this.IsBallRelockAvailable(this.selectedBall);
		this.butBallResearch.grayed = !this.IsBallUnlockAvailable(this.selectedBall);
		this.butPaddleUpgrade.grayed = !this.IsPaddleUpgradeAvailable(this.selectedUpgrade);
		this.butPaddleDowngrade.grayed = !this.IsPaddleDowngradeAvailable(this.selectedUpgrade);
		this.butUnlockLeagueUnlock.grayed = !this.IsLeagueUnlockAvailable(this.leagueToUnlock);
	}

	/// <summary>
	/// For level n, lights the first n of the five lights on each side, using one palette slot for
	/// lit lights and another for unlit ones. Runs only on the ball upgrade screen.
	/// </summary>
	private void UpdateBallUpgradeLightsMaterials()
	{
		if (this.mode != MenuMode.BallUpgrade)
		{
			return;
		}
		int leftLevel = PlayerData.GetCurrentLevel(this.GetLeftBallUpgrade(this.selectedBall));
		int rightLevel = PlayerData.GetCurrentLevel(this.GetRightBallUpgrade(this.selectedBall));
		if (this.selectedBall == BallType.Standard)
		{
			leftLevel = (rightLevel = 0);
		}
		for (int i = 0; i < 5; i++)
		{
			if (i < leftLevel)
			{
				this.ballUpgradeLightsLeft[i].renderer.material = this.objMaterialList.renderer.materials[50];
			}
			else
			{
				this.ballUpgradeLightsLeft[i].renderer.material = this.objMaterialList.renderer.materials[51];
			}
		}
		for (int j = 0; j < 5; j++)
		{
			if (j < rightLevel)
			{
				this.ballUpgradeLightsRight[j].renderer.material = this.objMaterialList.renderer.materials[50];
			}
			else
			{
				this.ballUpgradeLightsRight[j].renderer.material = this.objMaterialList.renderer.materials[51];
			}
		}
	}

	/// <summary>
	/// Any unlocked ball except the standard one can be sold back.
	/// </summary>
	private bool IsBallRelockAvailable(BallType selectedBall)
	{
		return selectedBall != BallType.Standard && PlayerData.IsBallUnlocked(selectedBall);
	}

	/// <summary>
	/// Unlocking needs a locked ball other than the standard one, and credits of at least
	/// PriceCalc.BallUnlock.
	/// </summary>
	private bool IsBallUnlockAvailable(BallType selectedBall)
	{
		return selectedBall != BallType.Standard && !PlayerData.IsBallUnlocked(selectedBall) && PlayerData.GetCredits() >= (double)PriceCalc.BallUnlock(selectedBall);
	}

	/// <summary>
	/// Returns the description of the highlighted level. Left upgrades use ballUpgradeSelectedLeft
	/// and right ones ballUpgradeSelectedRight, shown one-based. A highlight at index 5, as for a
	/// maxed upgrade, gives level 6 and empty text; an upgrade type not listed returns the word
	/// default.
	/// </summary>
	private string GetBallUpgradeString(UpgradeType type)
	{
		string leftLevelPrefix = "Level " + (this.ballUpgradeSelectedLeft + 1) + ":  ";
		string rightLevelPrefix = "Level " + (this.ballUpgradeSelectedRight + 1) + ":  ";
		switch (type)
		{
		case UpgradeType.ClownAI:
			switch (this.ballUpgradeSelectedLeft + 1)
			{
			case 1:
				return leftLevelPrefix + "Direction of curve is chosen more intelligently.";
			case 2:
				return leftLevelPrefix + "Straightens out when approaching you.";
			case 3:
				return leftLevelPrefix + "Dodges multiple times per approach.";
			case 4:
				return leftLevelPrefix + "Color changes occur randomly, causing further confusion.";
			case 5:
				return leftLevelPrefix + "Predicts best possible moment to curve.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.ClownThrusters:
			switch (this.ballUpgradeSelectedRight + 1)
			{
			case 1:
				return rightLevelPrefix + "Curves are 30% sharper.";
			case 2:
				return rightLevelPrefix + "Curves to happen more often.";
			case 3:
				return rightLevelPrefix + "Curve magnitude is doubled.";
			case 4:
				return rightLevelPrefix + "Clown ball has sharper spin than other ball types.";
			case 5:
				return rightLevelPrefix + "Curves happen on most approaches.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.EMPMagnitude:
			switch (this.ballUpgradeSelectedLeft + 1)
			{
			case 1:
				return leftLevelPrefix + "Increased damage to opponent movement.";
			case 2:
				return leftLevelPrefix + "Increased damage to opponent controls.";
			case 3:
				return leftLevelPrefix + "Movement damage is doubled.";
			case 4:
				return leftLevelPrefix + "Positioning damage is doubled.";
			case 5:
				return leftLevelPrefix + "Movement and positioning damage is doubled.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.EMPEffects:
			switch (this.ballUpgradeSelectedRight + 1)
			{
			case 1:
				return rightLevelPrefix + "Frequency of paddle errors is increased.";
			case 2:
				return rightLevelPrefix + "Ball damages opponent each hit.";
			case 3:
				return rightLevelPrefix + "Opponent recovery rate is reduced by half.";
			case 4:
				return rightLevelPrefix + "Your resistance against EMPs is improved.";
			case 5:
				return rightLevelPrefix + "50% chance that opponents will lose their turn if you score.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.PowerThrusters:
			switch (this.ballUpgradeSelectedLeft + 1)
			{
			case 1:
				return leftLevelPrefix + "Ball moves at an even faster speed.";
			case 2:
				return leftLevelPrefix + "Speed is increased by 150%.";
			case 3:
				return leftLevelPrefix + "Ball slows down as it approaches you.";
			case 4:
				return leftLevelPrefix + "Ball moves at the maximum possible speed.";
			case 5:
				return leftLevelPrefix + "Doubles the number of lives taken, should you score.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.PowerStun:
			switch (this.ballUpgradeSelectedRight + 1)
			{
			case 1:
				return rightLevelPrefix + "20% chance of stunning your opponent.";
			case 2:
				return rightLevelPrefix + "Duration of stun is doubled.";
			case 3:
				return rightLevelPrefix + "Ball has 35% chance of stun.";
			case 4:
				return rightLevelPrefix + "Chance of stun increased to 50%.";
			case 5:
				return rightLevelPrefix + "Doubles the number of lives taken, should you score.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.BioCorrosion:
			switch (this.ballUpgradeSelectedLeft + 1)
			{
			case 1:
				return leftLevelPrefix + "Corrosion 25% more effective.";
			case 2:
				return leftLevelPrefix + "Maximum effect increased by 30%.";
			case 3:
				return leftLevelPrefix + "Damage is doubled.";
			case 4:
				return leftLevelPrefix + "Contamination area becomes twice as large.";
			case 5:
				return leftLevelPrefix + "Maximum effect is doubled.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.BioReplication:
			switch (this.ballUpgradeSelectedRight + 1)
			{
			case 1:
				return rightLevelPrefix + "Corrosion lasts 20% longer on the paddle.";
			case 2:
				return rightLevelPrefix + "Contamination area lasts much longer.";
			case 3:
				return rightLevelPrefix + "Corrosion lasts 30% longer on the paddle.";
			case 4:
				return rightLevelPrefix + "Contamination area lasts twice as long.";
			case 5:
				return rightLevelPrefix + "Corrosion lasts much longer on the paddle.";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.NuclearCost:
			switch (this.ballUpgradeSelectedLeft + 1)
			{
			case 1:
				return leftLevelPrefix + "Ball cost reduced by 25%.";
			case 2:
				return leftLevelPrefix + "75% of ball cost is refunded if you lose.";
			case 3:
				return leftLevelPrefix + "Original ball cost reduced by 50%.";
			case 4:
				return leftLevelPrefix + "Original ball cost reduced by 75%.";
			case 5:
				return leftLevelPrefix + "Nuclear ball is free!";
			case 6:
				return string.Empty;
			}
			break;
		case UpgradeType.NuclearResist:
			switch (this.ballUpgradeSelectedRight + 1)
			{
			case 1:
				return rightLevelPrefix + "33% chance of shielding from your own detonations.";
			case 2:
				return rightLevelPrefix + "Protection increased to 66%";
			case 3:
				return rightLevelPrefix + "No lives are lost if you are protected.";
			case 4:
				return rightLevelPrefix + "100% immunity to your own nuclear blasts.";
			case 5:
				return rightLevelPrefix + "33% chance of protection agains opponent detonations.";
			case 6:
				return string.Empty;
			}
			break;
		}
		return "default";
	}

	/// <summary>
	/// Per-frame refresh of the paddle upgrade screen. While the screen is open, the large paddle
	/// copies the selected button's materials and the 20 level lights are repainted. The fade,
	/// label colours and texts run on every frame, so the screen keeps fading out after the player
	/// leaves.
	/// </summary>
	private void UpdatePaddleMenuObjects()
	{
		if (this.mode == MenuMode.PaddleUpgrade)
		{
			if (this.selectedUpgrade == UpgradeType.PaddleSize)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleSize.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleSize.reflection.renderer.material;
			}
			if (this.selectedUpgrade == UpgradeType.ReactionTime)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleReaction.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleReaction.reflection.renderer.material;
			}
			if (this.selectedUpgrade == UpgradeType.PaddleSpin)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleSpin.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleSpin.reflection.renderer.material;
			}
			if (this.selectedUpgrade == UpgradeType.PaddleShields)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleShields.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleShields.reflection.renderer.material;
			}
			if (this.selectedUpgrade == UpgradeType.Lives)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleLives.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleLives.reflection.renderer.material;
			}
			if (this.selectedUpgrade == UpgradeType.CreditRate)
			{
				this.selectedPaddleSprite.renderer.material = this.butPaddleCredits.button.renderer.material;
				this.selectedPaddleSpriteReflect.renderer.material = this.butPaddleCredits.reflection.renderer.material;
			}
			this.UpdatePaddleUpgradeLightsMaterials();
		}
		if (this.mode == MenuMode.PaddleUpgrade && this.transitionTimer > 0.8f)
		{
			this.alphaUpgradePaddleMenu = tools.Lerp(this.alphaUpgradePaddleMenu, 1f, 0.1f);
		}
		else
		{
			this.alphaUpgradePaddleMenu = tools.Lerp(this.alphaUpgradePaddleMenu, 0f, 0.5f);
		}
		if (this.alphaUpgradePaddleMenu < 0.05f)
		{
			this.lblUpgradePaddleCredits.Showing = false;
		}
		else
		{
			this.lblUpgradePaddleCredits.Showing = true;
		}
		Color color = swatch.alphaSet(swatch.blue, this.alphaUpgradePaddleMenu);
		Color disabledColor = swatch.alphaSet(swatch.disabledBlue, this.alphaUpgradePaddleMenu);
		this.UpdateLabelColor(this.lblUpgradePaddleCredits, color);
		this.UpdateLabelColor(this.lblUpgradePaddleName, color);
		this.UpdateLabelColor(this.lblUpgradePaddleDesc, color);
		this.UpdateLabelColor(this.lblUpgradePaddleProgressDesc, color);
		// The downgrade and upgrade labels dim when the matching action is unavailable.
		this.UpdateLabelColor(this.lblUpgradePaddleLeftButton, (!this.IsPaddleDowngradeAvailable(this.selectedUpgrade)) ? disabledColor : color);
		this.UpdateLabelColor(this.lblUpgradePaddleRightButton, (!this.IsPaddleUpgradeAvailable(this.selectedUpgrade)) ? disabledColor : color);
		this.lblUpgradePaddleCredits.Text = tools.Commafy((int)Math.Round(this.reportedCreditsEarned)) + " C";
		if (this.selectedUpgrade == UpgradeType.PaddleSize)
		{
			this.lblUpgradePaddleName.Text = "Paddle Size";
			this.lblUpgradePaddleDesc.Text = "Increases the power in the paddle's field generator, boosting the size of the paddle by 2% with each upgrade.";
			// Progress lines come from SkillCalc for the player team, shown as rounded
			// percentages. Spin instead multiplies the level by 5, so level 4 shows 20%.
			this.lblUpgradePaddleProgressDesc.Text = "Paddle Size: " + Mathf.RoundToInt(SkillCalc.paddleSizeMod(Team.player) * 100f) + "%";
		}
		if (this.selectedUpgrade == UpgradeType.ReactionTime)
		{
			this.lblUpgradePaddleName.Text = "Reaction Time";
			this.lblUpgradePaddleDesc.Text = "Using advanced cognitive therapy, the apparent speed of the world is reduced with each upgrade.";
			this.lblUpgradePaddleProgressDesc.Text = "World Speed: " + Mathf.RoundToInt(SkillCalc.ballspeedMod() * 100f) + "%";
		}
		if (this.selectedUpgrade == UpgradeType.PaddleSpin)
		{
			this.lblUpgradePaddleName.Text = "Ball Spin";
			this.lblUpgradePaddleDesc.Text = "Bolsters the horizontal energy screen in the paddle, forcing the ball to spin faster by 5% with each upgrade.";
			this.lblUpgradePaddleProgressDesc.Text = "Spin: " + PlayerData.GetCurrentLevel(UpgradeType.PaddleSpin) * 5 + "%";
		}
		if (this.selectedUpgrade == UpgradeType.PaddleShields)
		{
			this.lblUpgradePaddleName.Text = "Shields";
			this.lblUpgradePaddleDesc.Text = "Using photon shields, the paddle can be protected against damage from the Bio Ball, the EMP Ball, and the Power Ball.";
			this.lblUpgradePaddleProgressDesc.Text = "Damage: " + Mathf.RoundToInt(SkillCalc.paddleResistanceMod(Team.player) * 100f) + "%";
		}
		if (this.selectedUpgrade == UpgradeType.Lives)
		{
			this.lblUpgradePaddleName.Text = "Player Lives";
			this.lblUpgradePaddleDesc.Text = "Cats have nine lives.  If we research cats, we should be able to unlock the secret to immortality, right?";
			this.lblUpgradePaddleProgressDesc.Text = "Lives: " + SkillCalc.lives(Team.player);
		}
		if (this.selectedUpgrade == UpgradeType.CreditRate)
		{
			this.lblUpgradePaddleName.Text = "Income Rate";
			this.lblUpgradePaddleDesc.Text = "Increases your rate of income using...uh, science.";
			this.lblUpgradePaddleProgressDesc.Text = "Income: " + Mathf.RoundToInt(SkillCalc.creditModFromSkill() * 100f) + "%";
		}
		// Paddle upgrades cap at level 20, where the button reads Maxed.
		if (PlayerData.GetCurrentLevel(this.selectedUpgrade) < 20)
		{
			this.lblUpgradePaddleRightButton.Text = "Upgrade: " + tools.Commafy(PriceCalc.Upgrade(this.selectedUpgrade)) + " C";
		}
		else
		{
			this.lblUpgradePaddleRightButton.Text = "Maxed";
		}
		// The refund and plus symbols drop to 0.45 brightness when their action is unavailable.
		this.paddleUpgradeRefundSymbol.renderer.material.SetFloat("_Brightness", (!this.IsPaddleDowngradeAvailable(this.selectedUpgrade)) ? 0.45f : 1f);
		this.paddleUpgradeRefundSymbolPlus.renderer.material.SetFloat("_Brightness", (!this.IsPaddleUpgradeAvailable(this.selectedUpgrade)) ? 0.45f : 1f);
	}

	/// <summary>
	/// Buys one level of the selected paddle upgrade when it is affordable and under the cap, then
	/// refreshes the grayed states.
	/// </summary>
	private void UpgradePaddle()
	{
		if (this.IsPaddleUpgradeAvailable(this.selectedUpgrade))
		{
			PlayerData.SpendCredits(PriceCalc.Upgrade(this.selectedUpgrade));
			PlayerData.Upgrade(this.selectedUpgrade);
		}
		this.SetUpgradeButtonGrayStates();
	}

	/// <summary>
	/// Refunds one level of the selected paddle upgrade when IsPaddleDowngradeAvailable allows,
	/// then refreshes the grayed states.
	/// </summary>
	private void DowngradePaddle()
	{
		if (this.IsPaddleDowngradeAvailable(this.selectedUpgrade))
		{
			PlayerData.RefundCredits(PriceCalc.Downgrade(this.selectedUpgrade));
			PlayerData.Downgrade(this.selectedUpgrade);
		}
		this.SetUpgradeButtonGrayStates();
	}

	/// <summary>
	/// Needs a level below the cap of 20 and credits of at least PriceCalc.Upgrade.
	/// </summary>
	private bool IsPaddleUpgradeAvailable(UpgradeType type)
	{
		return PlayerData.GetCurrentLevel(type) < 20 && PlayerData.GetCredits() >= (double)PriceCalc.Upgrade(type);
	}

	/// <summary>
	/// Lives cannot go below level 1, and other upgrades cannot go below 0. The level checked is
	/// always the selected upgrade's; the parameter only chooses which floor applies.
	/// </summary>
	private bool IsPaddleDowngradeAvailable(UpgradeType type)
	{
		if (type == UpgradeType.Lives)
		{
			return PlayerData.GetCurrentLevel(this.selectedUpgrade) > 1;
		}
		return PlayerData.GetCurrentLevel(this.selectedUpgrade) > 0;
	}

	/// <summary>
	/// Lights 0 through level minus one use one palette slot and the rest another, so level 7
	/// lights the first seven.
	/// </summary>
	private void UpdatePaddleUpgradeLightsMaterials()
	{
		int currentLevel = PlayerData.GetCurrentLevel(this.selectedUpgrade);
		for (int i = 0; i < 20; i++)
		{
			if (i < currentLevel)
			{
				this.paddleUpgradeLights[i].renderer.material = this.objMaterialList.renderer.materials[52];
			}
			else
			{
				this.paddleUpgradeLights[i].renderer.material = this.objMaterialList.renderer.materials[53];
			}
		}
	}

	/// <summary>
	/// Maps the six selector positions to upgrade types, then to buttons, and draws the selected
	/// one at 0.3195 against 0.2556 for the others, a ratio of 1.25. Unlike the ball selectors, the
	/// reflections here keep a positive scale on every axis.
	/// </summary>
	private void ResizePaddleSelectionButtons()
	{
		for (int i = 0; i < 6; i++)
		{
			UpgradeType upgradeType = UpgradeType.PaddleSpin;
			switch (i)
			{
			case 0:
				upgradeType = UpgradeType.PaddleSpin;
				break;
			case 1:
				upgradeType = UpgradeType.ReactionTime;
				break;
			case 2:
				upgradeType = UpgradeType.PaddleSize;
				break;
			case 3:
				upgradeType = UpgradeType.PaddleShields;
				break;
			case 4:
				upgradeType = UpgradeType.Lives;
				break;
			case 5:
				upgradeType = UpgradeType.CreditRate;
				break;
			}
			MenuButton menuButton = null;
			switch (upgradeType)
			{
			case UpgradeType.PaddleSpin:
				menuButton = this.butPaddleSpin;
				break;
			case UpgradeType.ReactionTime:
				menuButton = this.butPaddleReaction;
				break;
			case UpgradeType.PaddleSize:
				menuButton = this.butPaddleSize;
				break;
			case UpgradeType.PaddleShields:
				menuButton = this.butPaddleShields;
				break;
			case UpgradeType.Lives:
				menuButton = this.butPaddleLives;
				break;
			case UpgradeType.CreditRate:
				menuButton = this.butPaddleCredits;
				break;
			}
			if (upgradeType == this.selectedUpgrade)
			{
				tset.ScaleAll(menuButton.button.transform, 0.31954253f);
				tset.ScaleAll(menuButton.reflection.transform, 0.31954253f);
			}
			else
			{
				tset.ScaleAll(menuButton.button.transform, 0.255634f);
				tset.ScaleAll(menuButton.reflection.transform, 0.255634f);
			}
		}
	}

	/// <summary>
	/// An unlocked league starts the zoom-out toward a match and stops the music. A league that is
	/// locked but unlockable opens the unlock screen. Any other league ignores the press. The
	/// tournament is recorded after the mode change, and UpdateZoomOut hands it to the logic only
	/// once the zoom completes.
	/// </summary>
	private void TournamentButtonClicked(LeagueType type)
	{
		if (PlayerData.IsLeagueUnlocked(type))
		{
			this.ChangeMenuMode(MenuMode.ZoomOut);
			this.tournamentBeingInitiated = type;
			this.zoomOutTimer = 0f;
			aud.StopMusic();
		}
		else if (PlayerData.IsLeagueUnlockable(type))
		{
			this.leagueToUnlock = type;
			this.ChangeMenuMode(MenuMode.UnlockLeague);
		}
	}

	/// <summary>
	/// Repaints each league button: its own palette pair when unlocked or pending unlock, the
	/// shared slots 0 and 1 otherwise. Global, Sector and Galactic also get full opacity and
	/// flicker when unlocked, pending or unlockable; otherwise they fade to 0.1 alpha.
	/// </summary>
	private void UpdateLeagueButtonObjects()
	{
		if (PlayerData.IsLeagueUnlocked(LeagueType.Minor) || this.leagueToUnlock == LeagueType.Minor)
		{
			this.butMinorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[10], this.objMaterialList.renderer.materials[11]);
		}
		else
		{
			this.butMinorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsLeagueUnlocked(LeagueType.Major) || this.leagueToUnlock == LeagueType.Major)
		{
			this.butMajorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[12], this.objMaterialList.renderer.materials[13]);
		}
		else
		{
			this.butMajorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsLeagueUnlocked(LeagueType.Global) || this.leagueToUnlock == LeagueType.Global)
		{
			this.butGlobalLeague.ChangeMaterials(this.objMaterialList.renderer.materials[14], this.objMaterialList.renderer.materials[15]);
			this.UpdateTournamentButtonProps(this.butGlobalLeague, true);
		}
		else
		{
			this.butGlobalLeague.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
			if (PlayerData.IsLeagueUnlockable(LeagueType.Global))
			{
				this.UpdateTournamentButtonProps(this.butGlobalLeague, true);
			}
			else
			{
				this.UpdateTournamentButtonProps(this.butGlobalLeague, false);
			}
		}
		if (PlayerData.IsLeagueUnlocked(LeagueType.Sector) || this.leagueToUnlock == LeagueType.Sector)
		{
			this.butSectorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[16], this.objMaterialList.renderer.materials[17]);
			this.UpdateTournamentButtonProps(this.butSectorLeague, true);
		}
		else
		{
			this.butSectorLeague.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
			if (PlayerData.IsLeagueUnlockable(LeagueType.Sector))
			{
				this.UpdateTournamentButtonProps(this.butSectorLeague, true);
			}
			else
			{
				this.UpdateTournamentButtonProps(this.butSectorLeague, false);
			}
		}
		if (PlayerData.IsLeagueUnlocked(LeagueType.Galactic) || this.leagueToUnlock == LeagueType.Galactic)
		{
			this.butGalacticLeague.ChangeMaterials(this.objMaterialList.renderer.materials[18], this.objMaterialList.renderer.materials[19]);
			this.UpdateTournamentButtonProps(this.butGalacticLeague, true);
		}
		else
		{
			this.butGalacticLeague.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
			if (PlayerData.IsLeagueUnlockable(LeagueType.Galactic))
			{
				this.UpdateTournamentButtonProps(this.butGalacticLeague, true);
			}
			else
			{
				this.UpdateTournamentButtonProps(this.butGalacticLeague, false);
			}
		}
	}

	/// <summary>
	/// Minor and Major are never muted here; the other three stay muted while they are not
	/// unlockable.
	/// </summary>
	private void UpdateLeagueButtonMutes()
	{
		this.butGlobalLeague.mute = !PlayerData.IsLeagueUnlockable(LeagueType.Global);
		this.butSectorLeague.mute = !PlayerData.IsLeagueUnlockable(LeagueType.Sector);
		this.butGalacticLeague.mute = !PlayerData.IsLeagueUnlockable(LeagueType.Galactic);
	}

	/// <summary>
	/// Shows total completion as three digit objects. Each of the five leagues counts up to 10, and
	/// the sum is doubled, so the total reaches 100. For example, a summed progress of 23 gives 46:
	/// ones 6, tens 4, hundreds 0, and the hundreds digit is hidden. At 100 the tens digit computes
	/// as 10 and wraps to 0, and the hundreds digit is 1.
	/// </summary>
	private void RecalcPercentageObjects()
	{
		int minorProgress = PlayerData.GetLeagueProgress(LeagueType.Minor);
		int majorProgress = PlayerData.GetLeagueProgress(LeagueType.Major);
		int globalProgress = PlayerData.GetLeagueProgress(LeagueType.Global);
		int sectorProgress = PlayerData.GetLeagueProgress(LeagueType.Sector);
		int galacticProgress = PlayerData.GetLeagueProgress(LeagueType.Galactic);
		int totalProgress = minorProgress + majorProgress + globalProgress + sectorProgress + galacticProgress;
		int percentCompleted = totalProgress * 2;
		int onesDigit = percentCompleted % 10;
		int tensDigit = percentCompleted / 10;
		if (tensDigit > 9)
		{
			tensDigit -= 10;
		}
		int hundredsDigit = percentCompleted / 100;
		// Digit n uses palette slot 26 + n.
		this.progressPercentOnes.renderer.material = this.objMaterialList.renderer.materials[26 + onesDigit];
		this.progressPercentTens.renderer.material = this.objMaterialList.renderer.materials[26 + tensDigit];
		this.progressPercentHundreds.renderer.material = this.objMaterialList.renderer.materials[26 + hundredsDigit];
		// The tens digit shows when it is non-zero or when a hundreds digit precedes it, so 5
		// displays as one digit and 100 as three.
		this.progressPercentTens.SetActive(tensDigit != 0 || hundredsDigit != 0);
		this.progressPercentHundreds.SetActive(hundredsDigit > 0);
	}

	/// <summary>
	/// Owned balls use their own palette pair; locked ones fall back to slots 0 and 1, the same
	/// pair locked leagues use. The standard ball button is not repainted here.
	/// </summary>
	private void UpdateBallUpgradeButtons()
	{
		if (PlayerData.IsBallUnlocked(BallType.Clown))
		{
			this.butBallClown.ChangeMaterials(this.objMaterialList.renderer.materials[36], this.objMaterialList.renderer.materials[37]);
		}
		else
		{
			this.butBallClown.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsBallUnlocked(BallType.Bio))
		{
			this.butBallBio.ChangeMaterials(this.objMaterialList.renderer.materials[38], this.objMaterialList.renderer.materials[39]);
		}
		else
		{
			this.butBallBio.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsBallUnlocked(BallType.Power))
		{
			this.butBallPower.ChangeMaterials(this.objMaterialList.renderer.materials[40], this.objMaterialList.renderer.materials[41]);
		}
		else
		{
			this.butBallPower.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsBallUnlocked(BallType.EMP))
		{
			this.butBallEMP.ChangeMaterials(this.objMaterialList.renderer.materials[42], this.objMaterialList.renderer.materials[43]);
		}
		else
		{
			this.butBallEMP.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
		if (PlayerData.IsBallUnlocked(BallType.Nuclear))
		{
			this.butBallNuclear.ChangeMaterials(this.objMaterialList.renderer.materials[44], this.objMaterialList.renderer.materials[45]);
		}
		else
		{
			this.butBallNuclear.ChangeMaterials(this.objMaterialList.renderer.materials[0], this.objMaterialList.renderer.materials[1]);
		}
	}

	/// <summary>
	/// Per-frame refresh of the league unlock panel, using the same fade rules as the upgrade
	/// screens. The unlock label dims while credits fall short of the price.
	/// </summary>
	private void UpdateLeagueUnlockObjects()
	{
		if (this.mode == MenuMode.UnlockLeague && this.transitionTimer > 0.8f)
		{
			this.alphaUnlockLeagueMenu = tools.Lerp(this.alphaUnlockLeagueMenu, 1f, 0.1f);
		}
		else
		{
			this.alphaUnlockLeagueMenu = tools.Lerp(this.alphaUnlockLeagueMenu, 0f, 0.5f);
		}
		Color color = swatch.alphaSet(swatch.blue, this.alphaUnlockLeagueMenu);
		Color disabledColor = swatch.alphaSet(swatch.disabledBlue, this.alphaUnlockLeagueMenu);
		this.UpdateLabelColor(this.lblUnlockLeagueCredits, color);
		this.UpdateLabelColor(this.lblUnlockLeagueButton, (!this.IsLeagueUnlockAvailable(this.leagueToUnlock)) ? disabledColor : color);
		this.UpdateLabelColor(this.lblUnlockLeagueCancel, color);
		this.UpdateLabelColor(this.lblUnlockLeagueTitle, color);
		this.UpdateLabelColor(this.lblUnlockLeagueDesc, color);
		this.lblUnlockLeagueCredits.Text = tools.Commafy((int)Math.Round(this.reportedCreditsEarned)) + " C";
		this.lblUnlockLeagueButton.Text = "Unlock - " + tools.Commafy(PriceCalc.LeagueUnlock(this.leagueToUnlock)) + " C";
		if (this.leagueToUnlock == LeagueType.Major)
		{
			this.lblUnlockLeagueTitle.Text = "Major League";
			this.lblUnlockLeagueDesc.Text = "The Major League is far more challenging than the Minor League, but its players earn four times the credits.";
		}
		if (this.leagueToUnlock == LeagueType.Global)
		{
			this.lblUnlockLeagueTitle.Text = "Global League";
			this.lblUnlockLeagueDesc.Text = "The Global League is far more challenging than the Major League, but its players earn four times the credits.";
		}
		if (this.leagueToUnlock == LeagueType.Sector)
		{
			this.lblUnlockLeagueTitle.Text = "Sector League";
			this.lblUnlockLeagueDesc.Text = "The Sector League is far more challenging than the Global League, but its players earn four times the credits.";
		}
		if (this.leagueToUnlock == LeagueType.Galactic)
		{
			this.lblUnlockLeagueTitle.Text = "Galactic League";
			this.lblUnlockLeagueDesc.Text = "The Galactic League is far more challenging than the Sector League, but its players earn four times the credits.";
		}
	}

	/// <summary>
	/// Spends the price, unlocks the league and returns to the league screen, whose repaint then
	/// shows the league unlocked. With too few credits nothing happens.
	/// </summary>
	private void UnlockLeague()
	{
		if (this.IsLeagueUnlockAvailable(this.leagueToUnlock))
		{
			PlayerData.SpendCredits(PriceCalc.LeagueUnlock(this.leagueToUnlock));
			PlayerData.UnlockLeague(this.leagueToUnlock);
			this.ChangeMenuMode(MenuMode.League);
		}
	}

	/// <summary>
	/// Compares only credits against the price; TournamentButtonClicked has already decided whether
	/// the league may be unlocked before this screen opens.
	/// </summary>
	private bool IsLeagueUnlockAvailable(LeagueType type)
	{
		return PlayerData.GetCredits() >= (double)PriceCalc.LeagueUnlock(type);
	}

	/// <summary>
	/// Always applies the colour, and disables the label while the alpha is below 0.05, so fully
	/// faded labels stop drawing.
	/// </summary>
	private void UpdateLabelColor(UILabel label, Color col)
	{
		label.TextColor = col;
		if (col.a < 0.05f)
		{
			label.enabled = false;
			return;
		}
		label.enabled = true;
	}

	/// <summary>
	/// Animates four rings from one timer, each offset by a quarter of the 0 to 10 cycle. A ring's
	/// scale is twice its phase and its alpha is 1 minus phase / 10. For example, timer 8 gives
	/// ring 2 a phase of 10.5, wrapped to 0.5, ring 3 a phase of 3 and ring 4 a phase of 5.5.
	/// </summary>
	private void UpdateShockwave()
	{
		this.shockwaveTimer += Time.deltaTime * 2.5f;
		if (this.shockwaveTimer > 10f)
		{
			this.shockwaveTimer = 0f;
		}
		float ring2Phase = this.shockwaveTimer + 2.5f;
		if (ring2Phase > 10f)
		{
			ring2Phase -= 10f;
		}
		float ring3Phase = this.shockwaveTimer + 5f;
		if (ring3Phase > 10f)
		{
			ring3Phase -= 10f;
		}
		float ring4Phase = this.shockwaveTimer + 7.5f;
		if (ring4Phase > 10f)
		{
			ring4Phase -= 10f;
		}
		// Over one cycle each ring grows from scale 0 to 20 while fading from alpha 1 to 0.
		tset.ScaleXY(this.menuShockwave1, this.shockwaveTimer * 2f);
		tset.ScaleXY(this.menuShockwave2, ring2Phase * 2f);
		tset.ScaleXY(this.menuShockwave3, ring3Phase * 2f);
		tset.ScaleXY(this.menuShockwave4, ring4Phase * 2f);
		// During zoom-out all rings fade together; any other mode restores full strength at once.
		if (this.mode == MenuMode.ZoomOut)
		{
			this.shockwaveGlobalAlphaMod = tools.Lerp(this.shockwaveGlobalAlphaMod, 0f, 0.2f);
		}
		else
		{
			this.shockwaveGlobalAlphaMod = 1f;
		}
		this.menuShockwave1.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, (1f - this.shockwaveTimer / 10f) * this.shockwaveGlobalAlphaMod));
		this.menuShockwave2.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, (1f - ring2Phase / 10f) * this.shockwaveGlobalAlphaMod));
		this.menuShockwave3.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, (1f - ring3Phase / 10f) * this.shockwaveGlobalAlphaMod));
		this.menuShockwave4.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, (1f - ring4Phase / 10f) * this.shockwaveGlobalAlphaMod));
	}

	/// <summary>
	/// Each league has a left and a right laurel, whose material is palette slot 20 plus a count
	/// from 0 to 5 taken from that league's progress.
	/// </summary>
	private void UpdateLaurels()
	{
		int minorProgress = PlayerData.GetLeagueProgress(LeagueType.Minor);
		int majorProgress = PlayerData.GetLeagueProgress(LeagueType.Major);
		int globalProgress = PlayerData.GetLeagueProgress(LeagueType.Global);
		int sectorProgress = PlayerData.GetLeagueProgress(LeagueType.Sector);
		int galacticProgress = PlayerData.GetLeagueProgress(LeagueType.Galactic);
		this.laurelMinorLeft.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountLeft(minorProgress)];
		this.laurelMinorRight.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountRight(minorProgress)];
		this.laurelMajorLeft.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountLeft(majorProgress)];
		this.laurelMajorRight.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountRight(majorProgress)];
		this.laurelGlobalLeft.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountLeft(globalProgress)];
		this.laurelGlobalRight.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountRight(globalProgress)];
		this.laurelSectorLeft.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountLeft(sectorProgress)];
		this.laurelSectorRight.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountRight(sectorProgress)];
		this.laurelGalacticLeft.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountLeft(galacticProgress)];
		this.laurelGalacticRight.renderer.material = this.objMaterialList.renderer.materials[20 + this.GetLaurelCountRight(galacticProgress)];
	}

	/// <summary>
	/// Left laurels step up at the odd progress values 1, 3, 5, 7 and 9, and right laurels at the
	/// even values 2, 4, 6, 8 and 10, so the two sides grow alternately. Progress 3 gives left 2
	/// and right 1; progress 10 gives 5 and 5.
	/// </summary>
	private int GetLaurelCountLeft(int progress)
	{
		if (progress < 1)
		{
			return 0;
		}
		if (progress < 3)
		{
			return 1;
		}
		if (progress < 5)
		{
			return 2;
		}
		if (progress < 7)
		{
			return 3;
		}
		if (progress < 9)
		{
			return 4;
		}
		return 5;
	}

	private int GetLaurelCountRight(int progress)
	{
		if (progress < 2)
		{
			return 0;
		}
		if (progress < 4)
		{
			return 1;
		}
		if (progress < 6)
		{
			return 2;
		}
		if (progress < 8)
		{
			return 3;
		}
		if (progress < 10)
		{
			return 4;
		}
		return 5;
	}

	/// <summary>
	/// A league's trophy appears only when its progress is exactly 10.
	/// </summary>
	private void UpdateTrophies()
	{
		this.trophyMinor.renderer.enabled = (PlayerData.GetLeagueProgress(LeagueType.Minor) == 10);
		this.trophyMajor.renderer.enabled = (PlayerData.GetLeagueProgress(LeagueType.Major) == 10);
		this.trophyGlobal.renderer.enabled = (PlayerData.GetLeagueProgress(LeagueType.Global) == 10);
		this.trophySector.renderer.enabled = (PlayerData.GetLeagueProgress(LeagueType.Sector) == 10);
		this.trophyGalactic.renderer.enabled = (PlayerData.GetLeagueProgress(LeagueType.Galactic) == 10);
	}

	/// <summary>
	/// Loads saved options. PlayerPrefs.GetInt returns 0 for a missing key, and stored levels carry
	/// a one offset, so a missing volume reads as -1 and defaults to 14, and a missing sensitivity
	/// defaults to 5. A missing input mode reads as the enum's 0 value.
	/// </summary>
	private void LoadOptionsSettings()
	{
		this.volume = PlayerPrefs.GetInt("volume") - 1;
		if (this.volume == -1)
		{
			this.volume = 14;
		}
		this.sensitivity = PlayerPrefs.GetInt("sensitivity") - 1;
		if (this.sensitivity == -1)
		{
			this.sensitivity = 5;
		}
		AudioListener.volume = (float)this.volume / 14f * 0.3f;
		this.inputMode = (InputSide)PlayerPrefs.GetInt("inputmode");
	}

	/// <summary>
	/// Shows the Arclord figure while arcFlashTimer is positive, and records it as shown when the
	/// figure is hidden. The timer is zeroed at the end of each frame unless the menu launch count
	/// is exactly 6, so the full 1.3 seconds set by GiveControl only run on that visit.
	/// </summary>
	private void UpdateArcFlash()
	{
		this.arcFlashTimer -= Time.deltaTime;
		if (this.arcFlashTimer > 0f)
		{
			this.MenuArclord.renderer.enabled = true;
			this.MenuArclordEyes.renderer.enabled = true;
			this.MenuArclordReflect.renderer.enabled = true;
			this.MenuArclordEyesReflect.renderer.enabled = true;
		}
		else if (this.arcFlashTimer <= 0f && this.MenuArclordEyes.renderer.enabled)
		{
			this.MenuArclord.renderer.enabled = false;
			this.MenuArclordEyes.renderer.enabled = false;
			this.MenuArclordReflect.renderer.enabled = false;
			this.MenuArclordEyesReflect.renderer.enabled = false;
			PlayerData.SetArclordShown(ArcType.HomeMenu);
		}
		if (PlayerData.GetMenuLaunchCount() != 6)
		{
			this.arcFlashTimer = 0f;
		}
	}

	/// <summary>
	/// Highlights the selected light on each side by scaling it to 0.1 by 0.2, against 0.08 by 0.17
	/// for the rest; an index of 5 highlights none.
	/// </summary>
	private void UpdateSelectedBallUpgrades()
	{
		for (int i = 0; i < this.ballUpgradeLightsLeft.Length; i++)
		{
			if (this.ballUpgradeSelectedLeft == i)
			{
				tset.ScaleAll(this.ballUpgradeLightsLeft[i].transform, 0.1f, 0.2f, 0.1f);
			}
			else
			{
				tset.ScaleAll(this.ballUpgradeLightsLeft[i].transform, 0.08f, 0.17f, 0.1f);
			}
		}
		for (int j = 0; j < this.ballUpgradeLightsRight.Length; j++)
		{
			if (this.ballUpgradeSelectedRight == j)
			{
				tset.ScaleAll(this.ballUpgradeLightsRight[j].transform, 0.1f, 0.2f, 0.1f);
			}
			else
			{
				tset.ScaleAll(this.ballUpgradeLightsRight[j].transform, 0.08f, 0.17f, 0.1f);
			}
		}
	}

	/// <summary>
	/// Moves both highlights to the next level to buy, whose index equals the current level. For
	/// example, an upgrade at level 2 highlights the third light and describes Level 3. The
	/// standard ball returns early and keeps the previous highlights.
	/// </summary>
	private void ResetBallUpgradeSelections()
	{
		switch (this.selectedBall)
		{
		case BallType.Standard:
			return;
		case BallType.Clown:
			this.ballUpgradeSelectedLeft = PlayerData.GetCurrentLevel(UpgradeType.ClownAI);
			this.ballUpgradeSelectedRight = PlayerData.GetCurrentLevel(UpgradeType.ClownThrusters);
			break;
		case BallType.Bio:
			this.ballUpgradeSelectedLeft = PlayerData.GetCurrentLevel(UpgradeType.BioCorrosion);
			this.ballUpgradeSelectedRight = PlayerData.GetCurrentLevel(UpgradeType.BioReplication);
			break;
		case BallType.Power:
			this.ballUpgradeSelectedLeft = PlayerData.GetCurrentLevel(UpgradeType.PowerThrusters);
			this.ballUpgradeSelectedRight = PlayerData.GetCurrentLevel(UpgradeType.PowerStun);
			break;
		case BallType.EMP:
			this.ballUpgradeSelectedLeft = PlayerData.GetCurrentLevel(UpgradeType.EMPMagnitude);
			this.ballUpgradeSelectedRight = PlayerData.GetCurrentLevel(UpgradeType.EMPEffects);
			break;
		case BallType.Nuclear:
			this.ballUpgradeSelectedLeft = PlayerData.GetCurrentLevel(UpgradeType.NuclearCost);
			this.ballUpgradeSelectedRight = PlayerData.GetCurrentLevel(UpgradeType.NuclearResist);
			break;
		}
		this.UpdateSelectedBallUpgrades();
	}

	/// <summary>
	/// Stops all four pulses. Then it pulses the upgrade button when the menu launch count is 1,
	/// and the play button on the first launch while the menu launch count is still 0.
	/// </summary>
	private void SetMainMenuScalers()
	{
		this.scalerPlay.Disable();
		this.scalerPlayReflect.Disable();
		this.scalerUpgrade.Disable();
		this.scalerUpgradeReflect.Disable();
		if (PlayerData.GetMenuLaunchCount() == 1)
		{
			this.scalerUpgrade.enabled = true;
			this.scalerUpgradeReflect.enabled = true;
		}
		if (PlayerData.GetLaunchCount() == 1 && PlayerData.GetMenuLaunchCount() == 0)
		{
			this.scalerPlay.enabled = true;
			this.scalerPlayReflect.enabled = true;
		}
	}

	/// <summary>
	/// On entering the upgrade screen its own pulse stops; when the menu launch count is 1, the
	/// pulse moves to the play button instead.
	/// </summary>
	private void ClearUpgradeScaler()
	{
		this.scalerUpgrade.Disable();
		this.scalerUpgradeReflect.Disable();
		if (PlayerData.GetMenuLaunchCount() == 1)
		{
			this.scalerPlay.enabled = true;
			this.scalerPlayReflect.enabled = true;
		}
	}

	/// <summary>
	/// Reflections get one fifth of the button alpha, so a button that is off draws at 0.1 and its
	/// reflection at 0.02.
	/// </summary>
	private void UpdateTournamentButtonProps(MenuButton button, bool on)
	{
		float alpha = on ? 1f : 0.1f;
		button.button.renderer.material.SetColor("_Color", swatch.alphaSet(Color.white, alpha));
		button.reflection.renderer.material.SetColor("_Color", swatch.alphaSet(Color.white, alpha * 0.2f));
		button.flickerEnabled = on;
	}
}
