/*
 * Runs one match-based paddle-and-ball session on top of Unity: it finds scene objects by name at
 * start, then each frame runs a fixed chain of sub-updates while gameState is not NotDisplayed.
 * GiveControl starts a session for a league by setting defaults and letting SaveLoad overwrite
 * them, then InitiateMatch builds the room, colours and match state. Scores come in through
 * ReportPlayerVictory and ReportEnemyVictory, which change lives, set ball.gameState, flip the
 * turn and save. Timers then let UpdateSpecialStates and UpdateOverlayButtons move to the next
 * round, the next match or the end screens. ChangeOverlay maps the shared overlay state to an
 * interface screen and applies its side effects.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
public class LogicController : MonoBehaviour {
  /// <summary>
  /// Lives counts that the score reports lower; whichever side reaches zero ends the match.
  /// </summary>
  public PlayerData playerData;
  public CAIDifficulty difficulty;
  public int playerLives, enemyLives;
  // Flags about gameplay state
  public double reportedCreditsEarned;
  public LeagueType leagueType;
  /// <summary>
  /// paused covers every kind of pause; newBallPaused marks a pause for the new-ball intro, which
  /// has no pause overlay; adPaused waits for an ad result in ProcessAfterAds.
  /// </summary>
  public bool paused, newBallPaused, adPaused;
  public float adOverrideTimer;
  public bool ballSelectionMenuUsed;
  bool scoreboardNeedsUpdating;
  bool gotFartherThanBefore;
  /// <summary>
  /// Drives the idle paddle path during PreGame; it starts at a random value so the path differs
  /// each match.
  /// </summary>
  float preGameTimer;
  /// <summary>
  /// endRoundTimer counts seconds in a score or end state and is zeroed by each score report;
  /// endGameTimer counts toward the continue and credits screens after defeat or a championship.
  /// </summary>
  float endGameTimer, endRoundTimer;
  public bool isChampion;
  /// <summary>
  /// Per-firework times, on the championFireworkTimer clock, at which each champion firework next
  /// bursts.
  /// </summary>
  float[] championFireworkDelay;
  float championFireworkTimer;
  bool championFireworksRunning;
  float matchElapsed;
  /// <summary>
  /// Sum of both sides' lives at match start, the reference the crowd score factor compares the
  /// current sum against.
  /// </summary>
  int startingLives;
  bool preGameCheerHasBeenPlayed;
  public bool playerHasUsedPowerball;
  // Current game state (for high-level flow)
  public GameState gameState;
  public Team turn;
  // Objects on screen
  BallController ball;
  public PaddleController playerPaddle;
  public EnemyController enemyPaddle;
  MenuController menu;
  // Automatic flashes
  FlashController flashNuclear, flashBlackout;
  public bool ballLockedDuringReload;
  // Ads integration
  AdController adController;
  bool continueUsedThisGame;
  /// <summary>
  /// Counts the first two RandomizeColors calls, which are forced to colour index 1; after that the
  /// colour is random.
  /// </summary>
  int shouldBeForcedBlue;  // 0, 1 or 2
  // Properties of little furnishings and junk in areas around court
  GameObject room;
  Camera gameCam;
  bool gameCamEMPFlashed;
  public Material[] wallMats;
  public Material wallLineMat;
  RoomAnimController roomAnim;
  // User interface
  Interface ui;
  LifeDisplay lifeDisplay;
  VsController vsFlash;
  UILabelNew labelPlayerScore, labelPlayerLives, labelEnemyLives, labelMatchNumber;
  UIElement elementLeftScoreboard, elementRightScoreboard, elementLaunchButtonLeft, elementLaunchButtonRight;
  InGameButton butPauseResume, butPauseMenu;  // these persist through all screens
  UIElement elementPaused;
  /// <summary>
  /// creditsEarned and the hit counters feed CalcEndGameScoreboardValues; the score fields are the
  /// end-screen line items and scoreSpent tracks net ball spending.
  /// </summary>
  public int creditsEarned, creditsTotalHits, creditsAccurateHits, creditsCurveHits, scoreBase, scoreAccuracy, scoreCurve, scoreChampion, scoreSpent;
  /// <summary>
  /// Eased display values for the end-screen counters; the int copies are their ceilings, compared
  /// frame to frame to decide when to play the scroll sound.
  /// </summary>
  double scoreBaseDisp, scoreAccuracyDisp, scoreCurveDisp, scoreChampionDisp, scoreSpentDisp;
  int iScoreBaseDisp, iScoreAccuracyDisp, iScoreCurveDisp, iScoreChampionDisp, iScoreSpentDisp;
  float scoreScreenAlpha;
  float scoreScreenPositionOffset;
  bool ballMenuHasBeenTriggeredThisFrame;
  float ballScreenAlpha;
  float ballScreenPositionOffset;
  UIElement elementSelBall;
  InGameBallButton bbStandard, bbClown, bbEMP, bbBio, bbPower, bbNuclear;
  int ballCreditsStillRefundable_;
  /// <summary>
  /// Every assignment is also written through SaveLoad.SaveAutoRefundAmount, so the persisted
  /// refundable amount always tracks the field.
  /// </summary>
  public int ballCreditsStillRefundable { get {return ballCreditsStillRefundable_;} set { ballCreditsStillRefundable_ = value; SaveLoad.SaveAutoRefundAmount(value); } }
  ParticleSystem[] firework;
  ParticleController particles;
  public BioSplortchController splortcher;
  bool bonusCreditsGiven;
  AnnouncerAnim announceGameOver, announceVictory, announceChampion, announceGamenumLabel, announceGamenumNumber;
  public Material[] announcerNumbers;
  AnnouncerAnim announceNuclearDeflect, announceTurnSkip;
  InputMode inputMode;
  OverlayState overlay, priorToPauseOverlay;

  //--- PRIMARY BALL PROPERTIES ---
  public ClownBallData playerClownBall, enemyClownBall;
  public BioBallData playerBioBall, enemyBioBall;
  public PowerBallData playerPowerBall, enemyPowerBall;
  public EMPBallData playerEMPBall, enemyEMPBall;
  public NuclearBallData playerNuclearBall, enemyNuclearBall;
  /// <summary>
  /// Lets Update do a one-time restore on its first frame instead of in Start.
  /// </summary>
  bool FirstUpdateCall = true;
  /// <summary>
  /// In the Galactic final match, counts the player's nuclear scores the enemy can still be
  /// protected against; GiveControl resets it to 5.
  /// </summary>
  int arclordNuclearHitsLeft = 5;
  public float moveSensitivity = 1.0f;
  /// <summary>
  /// Starts at -1, which matches no colour index, so the first random pick in RandomizeColors is
  /// never rejected as a repeat.
  /// </summary>
  int wallColorIndex = -1;

  /// <summary>
  /// Every GameObject.Find here needs an object with that exact name in the scene; the wall arrays
  /// it fills are field-initialized, so they exist before Start runs.
  /// </summary>
  void Start()
  {
    // Data stuffs
    NameGen.BuildRoster(LeagueType.Minor);
    // Intialize objects
    ball = GameObject.Find("Ball").GetComponent<BallController>();
    playerPaddle = GameObject.Find("Paddle").GetComponent<PaddleController>();
    enemyPaddle = GameObject.Find("EnemyPaddle").GetComponent<EnemyController>();
    menu = GameObject.Find("Menu").GetComponent<MenuController>();
    flashNuclear = GameObject.Find("NuclearFlash").GetComponent<FlashController>();
    flashBlackout = GameObject.Find("BlackoutFlash").GetComponent<FlashController>();
    adController = GameObject.Find("AdManager").GetComponent<AdController>();
    room = GameObject.Find("Room");
    gameCam = GameObject.Find("Main Camera").GetComponent<Camera>();
    // Identify the walls
    wall[0] = GameObject.Find("Top Wall");
    wall[1] = GameObject.Find("Bottom Wall");
    wall[2] = GameObject.Find("Left Wall");
    wall[3] = GameObject.Find("Right Wall");
    wallCrossline[0] = GameObject.Find("Top Wall Crosslines");
    wallCrossline[1] = GameObject.Find("Bottom Wall Crosslines");
    wallCrossline[2] = GameObject.Find("Left Wall Crosslines");
    wallCrossline[3] = GameObject.Find("Right Wall Crosslines");
    // Reflection arrays hold two pieces per wall, in the same wall order as above.
    wallReflections[0] = GameObject.Find("Top Wall Left");
    wallReflections[1] = GameObject.Find("Top Wall Right");
    wallReflections[2] = GameObject.Find("Bottom Wall Left");
    wallReflections[3] = GameObject.Find("Bottom Wall Right");
    wallReflections[4] = GameObject.Find("Left Wall Top");
    wallReflections[5] = GameObject.Find("Left Wall Bottom");
    wallReflections[6] = GameObject.Find("Right Wall Top");
    wallReflections[7] = GameObject.Find("Right Wall Bottom");
    wallCrosslineReflections[0] = GameObject.Find("Top Wall Crosslines Left");
    wallCrosslineReflections[1] = GameObject.Find("Top Wall Crosslines Right");
    wallCrosslineReflections[2] = GameObject.Find("Bottom Wall Crosslines Left");
    wallCrosslineReflections[3] = GameObject.Find("Bottom Wall Crosslines Right");
    wallCrosslineReflections[4] = GameObject.Find("Left Wall Crosslines Top");
    wallCrosslineReflections[5] = GameObject.Find("Left Wall Crosslines Bottom");
    wallCrosslineReflections[6] = GameObject.Find("Right Wall Crosslines Top");
    wallCrosslineReflections[7] = GameObject.Find("Right Wall Crosslines Bottom");
    // Room animation
    roomAnim = GameObject.Find("Room").GetComponent<RoomAnimController>();
    // Identify the interface objects
    ui = GameObject.Find("Interface").GetComponent<Interface>();
    lifeDisplay = new LifeDisplay();
    vsFlash = GameObject.Find("VsFlash").GetComponent<VsController>();
    elementLaunchButtonLeft = GameObject.Find("Launch Button Left").GetComponent<UIElement>(); elementLaunchButtonLeft.enabled = false;
    elementLaunchButtonRight = GameObject.Find("Launch Button Right").GetComponent<UIElement>(); elementLaunchButtonRight.enabled = false;
    float screenDensity = 0.15f;
    UpdateBallPrices();
    // Identify the announcers
    announceGameOver = GameObject.Find("GameOver").GetComponent<AnnouncerAnim>();
    announceVictory = GameObject.Find("Victory").GetComponent<AnnouncerAnim>();
    announceChampion = GameObject.Find("Champion").GetComponent<AnnouncerAnim>();
    announceGamenumLabel = GameObject.Find("GameNumLabel").GetComponent<AnnouncerAnim>();
    announceGamenumNumber = GameObject.Find("GameNumNumber").GetComponent<AnnouncerAnim>();
    announceNuclearDeflect = GameObject.Find("AnnounceNuclearDeflect").GetComponent<AnnouncerAnim>();
    announceTurnSkip = GameObject.Find("AnnounceTurnSkip").GetComponent<AnnouncerAnim>();
    // Fireworks
    firework = new ParticleSystem[4];
    firework[0] = GameObject.Find("Firework0").GetComponent<ParticleSystem>();
    firework[1] = GameObject.Find("Firework1").GetComponent<ParticleSystem>();
    firework[2] = GameObject.Find("Firework2").GetComponent<ParticleSystem>();
    firework[3] = GameObject.Find("Firework3").GetComponent<ParticleSystem>();
    particles = GameObject.Find("VictoryParticles").GetComponent<ParticleController>();
    // Secret stuff
    splortcher = GameObject.Find("BioSplortches").GetComponent<BioSplortchController>();
    // Prepare gameplay states
    preGameTimer = UnityEngine.Random.Range(0f, 260f);  // ensures that talking intro doesn't always start at the beginning
    Calibrate();  // Changes sizes based on the current screen proportions
    playerData = new PlayerData();  // creates energy and credit count variables
    difficulty = new CAIDifficulty();  // sets difficulty to first game
    difficulty.SetLevel(LeagueType.Minor, 0);  // identifier for tournament and round
    // Identify input method for this platform
    switch (Application.platform) {
      case RuntimePlatform.WindowsPlayer:
      case RuntimePlatform.WindowsEditor:
      case RuntimePlatform.WindowsWebPlayer:
      case RuntimePlatform.OSXWebPlayer: inputMode = InputMode.Mouse; break;
      default: inputMode = InputMode.Touch;  break;
    }
    // Update the scoreboards with initial state
    UpdateScoreboards();
    // Initialize the overlay buttons with proper states
    UpdateOverlayButtons();
    // Initialize drag and drop capability for touch input
    for (int i = 0; i < paddlePosAtTouchStart.Length; i++) {
      paddlePosAtTouchStart[i] = new Vector2();
    }
    for (int i = 0; i < touchPosAtTouchStart.Length; i++) {
      touchPosAtTouchStart[i] = new Vector2();
    }
  }
  /// <summary>
  /// Awake runs before Start. The per-frame lerp factors in this class (0.8, 0.2, 0.06, 0.05) are
  /// fixed per frame, so their pacing depends on this 60 fps target.
  /// </summary>
  void Awake()
  {
    SaveLoad.ReportAwake();
    Application.targetFrameRate = 60; 
  }
  /// <summary>
  /// On losing focus it leaves a running five-star prompt for the menu, or pauses with the pause
  /// overlay when the ball is in play or it is the enemy's turn.
  /// </summary>
  void OnApplicationFocus(bool focusStatus)
  {
    if (!focusStatus) {
      // GoToMenu sets gameState to NotDisplayed, so after it runs the pause check below is
      // skipped.
      if (gameState == GameState.Running && ui.activeType == InterfaceType.Fivestar) {
        GoToMenu();
      }
      if (gameState != GameState.NotDisplayed) {
        if (ball.gameState == PlayState.InPlay || turn == Team.enemy) {
          // Screens that already halt play (new-ball intro, VS flash, continue, credits) or an
          // existing pause are left alone, so priorToPauseOverlay is not overwritten.
          if (ui.activeType != InterfaceType.NewBall && ball.gameState != PlayState.VsFlash && ui.activeType != InterfaceType.ContiuePlaying && ui.activeType != InterfaceType.GameCredits && paused == false) {
            PauseGame(true);
          }
        }
      }
    }
  }
  void Update()
  {
    // Perform things that normally belong in Start() but can't due to save-game file load awaiting
    if (FirstUpdateCall) {
      FirstUpdateCall = false;
      // Runs once, even while the game is not displayed, so the restore can take over before any
      // gameplay update.
      SaveLoad.PrepareRestoreGame(this, ball, menu);
    }
    // Handle everything regarding gameplay while active
    if (gameState != GameState.NotDisplayed) {
      // Sub-update order matters: input runs before UpdateSpecialStates, and ProcessAfterAds runs
      // after it, so an ad revival is acted on in the next frame.
      UpdateScoreboards();
      UpdateMisc();
      UpdatePlayerInput();
      UpdateSpecialStates();
      UpdatePrelaunch();
      UpdateChampionFireworks();
      UpdateRoomAnimation();
      ProcessAfterAds();
      // Lives are shown only between plays, never while the ball is moving.
      lifeDisplay.visible = (ball.gameState != PlayState.InPlay);
      lifeDisplay.Update();
      // matchElapsed only grows while the ball is in play and the game is not paused;
      // ResetCrowdVolumeFactors zeroes it after each score.
      if (!paused && ball.gameState == PlayState.InPlay) {
        matchElapsed += Time.deltaTime;
        aud.SetCrowdTimeFactor(matchElapsed);
      }
      UpdateOverlayButtons();
    }
  }
  /// <summary>
  /// Field of view in degrees; it starts at 1 and eases toward 54 once fovSlideInDelay drops below
  /// zero. ResetGame sets the delay to Single.MaxValue, which holds the slide until the public
  /// field is lowered.
  /// </summary>
  float fovSlideIn = 1f;
  public float fovSlideInDelay = 2f;
  void UpdateMisc()
  {
    // Camera slide in at the beginning
    if (fovSlideInDelay < 0) {
      // Closes 6% of the gap each frame; from 1 the first frame gives 1 + 53 × 0.06 = 4.18.
      fovSlideIn = tools.Lerp(fovSlideIn, 54f, .06f);
    } else {
      fovSlideInDelay -= Time.deltaTime;
    }
    gameCam.fieldOfView = fovSlideIn;
    // Update the timer
    if (paused == false) {
      // Counts up only in end-of-round and end-of-match states; UpdateSpecialStates compares it
      // with con.endroundDelay and con.scoreDelay.
      if (ball.gameState == PlayState.PlayerScore || ball.gameState == PlayState.EnemyScore || ball.gameState == PlayState.PlayerVictory || ball.gameState == PlayState.PlayerDefeat) {
        endRoundTimer += Time.deltaTime;
      }
    }
    // Update player paddle indicators
    ui.SetPaddleDamageIndicators(playerPaddle.AdjustedEMPFactor(), playerPaddle.AdjustedBioFactor());
    // Elapse the flash waiting period for game start
    if (ball.gameState == PlayState.VsFlash) {
      vsFlashTimer += Time.deltaTime;
      // The VS flash dismisses itself after 6 s. ResetGame presets the timer to 6 when no flash
      // should show, so the first VsFlash frame goes over 6 and skips straight to PreGame.
      if (vsFlashTimer > 6f) VsFlashToPreGame();
    }
  }
  //------------------------------------------------ PLAYER INPUT ------------------------------------------
  Vector2[] paddlePosAtTouchStart = new Vector2[8];
  Vector2[] touchPosAtTouchStart = new Vector2[8];
  /// <summary>
  /// Finger id currently driving the paddle, or -1 when none is.
  /// </summary>
  int lastTouchdownFingerId = -1;
  void UpdatePlayerInput()
  {
    // Determine eligibility for launching the ball
    InputSide side = menu.inputMode;
    ballMenuHasBeenTriggeredThisFrame = false;
    float launchButtonAlpha = 0;
    // The launch affordance only applies on the player's own pre-launch with the plain HUD
    // showing.
    bool isPreLaunch = (ball.gameState == PlayState.PreLaunch && turn == Team.player && overlay == OverlayState.HUD);
    if (isPreLaunch) {
      // Target launch-button alpha: 0.5 when the paddle is on the ball (a launch would work), 0.1
      // otherwise, 0 outside pre-launch.
      if (playerPaddle.isOnBall()) launchButtonAlpha = 0.5f; else launchButtonAlpha = 0.1f;
    }
    // Eases 20% toward the target alpha each frame, so a full-alpha flash after a launch fades
    // back.
    elementLaunchButtonLeft.ColorMod = Color.Lerp(elementLaunchButtonLeft.ColorMod, swatch.alphaSet(elementLaunchButtonLeft.ColorMod, launchButtonAlpha), 0.2f);
    elementLaunchButtonRight.ColorMod = Color.Lerp(elementLaunchButtonRight.ColorMod, swatch.alphaSet(elementLaunchButtonLeft.ColorMod, launchButtonAlpha), 0.2f);
    // Change the touch area to allow for launching with left- or right-handed mode
    if (side == InputSide.Left) {
      elementLaunchButtonLeft.Showing = false;
      elementLaunchButtonRight.Showing = true;
      elementLaunchButtonRight.enabled = true;
    } else {
      elementLaunchButtonLeft.Showing = true;
      elementLaunchButtonRight.Showing = false;
      elementLaunchButtonLeft.enabled = true;
    }
    // Watch for player's piloting action
    if (gameState == GameState.NotDisplayed) {
      return;
    }
    if (paused) {
      return;
    }
    preGameTimer += Time.deltaTime;
    switch (inputMode) {
      case InputMode.Mouse:
      // Move the paddle
      if (ball.gameState == PlayState.PreGame) {
          // Idle wander while waiting to start: x = 0.5 + 0.3·cos(0.3t) and y = 0.5 +
          // 0.3·sin(0.1t), so both stay within 0.2-0.8. Both paddles are hidden and revived for
          // the next round.
          playerPaddle.touchPosition.x = Mathf.Cos(preGameTimer*0.3f)*0.3f +0.5f;
          playerPaddle.touchPosition.y = Mathf.Sin(preGameTimer*0.1f)*0.3f +0.5f;
          playerPaddle.SetVisible(false);
          enemyPaddle.SetVisible(false);
          playerPaddle.UnDie();
          enemyPaddle.UnDie();
      } else if (overlay == OverlayState.HUD) {
        // Mouse x maps from -0.5 at the left edge to 1 at the right, and y from 0 at the bottom to
        // 1.5 at the top; a pointer two thirds across gives x = -0.5 + 1.5 × 0.667 ≈ 0.5. Unlike
        // the touch path, no clamp is applied.
        playerPaddle.touchPosition.x = Mathf.Lerp(-0.5f, 1f, Input.mousePosition.x / Screen.width);
        playerPaddle.touchPosition.y = Mathf.Lerp(0f, 1.5f, Input.mousePosition.y / Screen.height);
        playerPaddle.SetVisible(true);
        enemyPaddle.SetVisible(true);
      }
      // Launch logic
        if (Input.GetMouseButtonDown(0)) {
          // A launch needs the player's pre-launch, the paddle on the ball and no open ball
          // selector; the persisted refundable amount is then cleared because the bought ball is
          // now in play.
          if (ball.gameState == PlayState.PreLaunch && turn == Team.player) {
          if (playerPaddle.isOnBall() && overlay != OverlayState.BallSelect) {
            ball.Launch();
            ballCreditsStillRefundable = 0;
          }
        } else if (ball.gameState == PlayState.VsFlash) {
          VsFlashToPreGame();
        } else if (ball.gameState == PlayState.PreGame) {
          // A click on the pause button must not also count as a start tap.
          if (!ui.butPauseGame.InsideRect(new Vector2(Input.mousePosition.x, Input.mousePosition.y))) {
            // Leaving PreGame: the player gets the ball selector (or a standard ball), and the
            // enemy picks its own ball.
            ball.gameState = PlayState.PreLaunch;
            if (turn == Team.player) {
              LaunchBallSelectorIfAppropriate();
            } else {
              enemyPaddle.SelectBall();
            }
            aud.ResetCrowdEndgame();
            playerPaddle.SetVisible(true);
            enemyPaddle.SetVisible(true);
            aud.StopMusic();
            ui.HideGameTip();
          }
        } else if (ball.gameState == PlayState.PlayerVictory && isChampion) {
          // Skips the champion celebration: endGameTimer is set just past con.scoreDelay, so the
          // credits buttons answer at once and the count-up starts within half a second.
          endGameTimer = con.scoreDelay + 0.1f;
          ChangeOverlay(OverlayState.CreditsEarned);
        }
        }
        // Super-secret quick test keys
        if (Application.platform == RuntimePlatform.WindowsEditor) {
          if (Input.GetKeyDown(KeyCode.Alpha1)) ball.SetBallType(BallType.Standard);
          if (Input.GetKeyDown(KeyCode.Alpha2)) ball.SetBallType(BallType.Clown);
          if (Input.GetKeyDown(KeyCode.Alpha3)) ball.SetBallType(BallType.EMP);
          if (Input.GetKeyDown(KeyCode.Alpha4)) ball.SetBallType(BallType.Bio);
          if (Input.GetKeyDown(KeyCode.Alpha5)) ball.SetBallType(BallType.Power);
          if (Input.GetKeyDown(KeyCode.Alpha6)) ball.SetBallType(BallType.Nuclear);
        }
        break;
      case InputMode.Touch:
        bool launchButtonTouched = false;
        bool touchMove = false;
        bool touchDown = false;
        Vector2 touchDownPos = new Vector2(0, 0);
        Vector2 touchDelta = new Vector2(0, 0);
        int touchDeltaIndex = 0;
        bool touchDeltaOccurred = false;
        // ReportEnemyVictory sets this lock; it stays until every finger is lifted.
        if (Input.touchCount == 0) {
          playerPaddle.movementLockedUntilNoTouches = false;
        }
        // With no driving finger, the newest touch in the list is adopted.
        if (lastTouchdownFingerId == -1 && Input.touchCount > 0) {
          lastTouchdownFingerId = Input.touches[Input.touchCount -1].fingerId;
        }
        if (lastTouchdownFingerId > 0 && Input.touchCount == 0) {
          lastTouchdownFingerId = -1;
        }
        for (int t = 0; t < Input.touchCount; t++) {
          // Initialize some values
          Touch touch = Input.touches[t];
          int touchFingerId = touch.fingerId;
          int touchLifetimeFingerId = Input.touches[Input.touchCount - 1].fingerId;
          bool touchDownOnLaunchButton = false;
          // Launch zones are the bottom third of the screen (Unity touch y counts up from the
          // bottom) in the left third for right-hand mode or the right third for left-hand mode,
          // and they only count during the player's pre-launch.
          if (side == InputSide.Right) {
            touchDownOnLaunchButton = touch.position.x < Screen.width/3 && touch.position.y < Screen.height/3 && isPreLaunch;
          } else {
            touchDownOnLaunchButton = touch.position.x > Screen.width/3*2 && touch.position.y < Screen.height/3 && isPreLaunch;
          }
          
          // Determine whether this is a dragging touch once and for all
          if (touch.phase == TouchPhase.Began && !touchDownOnLaunchButton) {
            lastTouchdownFingerId = touchFingerId;
          }
          if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
            if (lastTouchdownFingerId == touchFingerId) {
              lastTouchdownFingerId = -1;
            }
          }
          // If the touch just got started, store starting positions
          if (touch.phase == TouchPhase.Began || lastTouchdownFingerId != touchFingerId) {
            paddlePosAtTouchStart[touchFingerId].x = playerPaddle.touchPosition.x;
            paddlePosAtTouchStart[touchFingerId].y = playerPaddle.touchPosition.y;
            touchPosAtTouchStart[touchFingerId].x = touch.position.x;
            touchPosAtTouchStart[touchFingerId].y = touch.position.y;
          }
          // After a score the paddle is placed again, so the anchors are rebuilt from its world
          // position: x from -8..8 becomes 0..1 and y from -5..5 becomes 0..1, so a paddle at x =
          // 0 anchors at 0.5.
          if (playerPaddle.touchResetThisFrame) {
            paddlePosAtTouchStart[touchFingerId].x = (playerPaddle.paddlePosition.x + 8 ) / 16f;
            paddlePosAtTouchStart[touchFingerId].y = (playerPaddle.paddlePosition.y + 5) / 10f;
            touchPosAtTouchStart[touchFingerId].x = touch.position.x;
            touchPosAtTouchStart[touchFingerId].y = touch.position.y;
          }
          // Process all touches
          if (touchDownOnLaunchButton) {
              if (touch.phase == TouchPhase.Began) launchButtonTouched = true;
          } else {
            // Only the driving finger moves the paddle; the delta is anchor minus current
            // position, so it is subtracted again below.
            if (lastTouchdownFingerId == touchFingerId) {
              touchMove = true;
              touchDelta.x = touchPosAtTouchStart[touchFingerId].x - touch.position.x;
              touchDelta.y = touchPosAtTouchStart[touchFingerId].y - touch.position.y;
              touchDeltaIndex = touchFingerId;
              touchDeltaOccurred = true;
             }
          }
          // Any touch that began this frame counts as a tap for the start, skip and launch logic,
          // but a launch also needs the tap to be in the launch zone.
          if (touch.phase == TouchPhase.Began) {
            touchDown = true;
            touchDownPos = touch.position;
          }
        }
        if (ball.gameState == PlayState.PreGame) {
          playerPaddle.touchPosition.x = Mathf.Cos(preGameTimer*0.3f)*0.3f +0.5f;
          playerPaddle.touchPosition.y = Mathf.Sin(preGameTimer*0.1f)*0.3f +0.5f;
          playerPaddle.SetVisible(false);
          enemyPaddle.SetVisible(false);
          playerPaddle.UnDie();
          enemyPaddle.UnDie();
        } else if (overlay == OverlayState.HUD && touchMove) {
           // A full screen-width drag with sensitivity 1 moves the paddle by 2 normalized units;
           // from an anchor of 0.5, dragging right by a quarter width gives 0.5 + 0.25 × 2 = 1.0.
           // The result is then clamped to 0..1.
           playerPaddle.touchPosition.x = paddlePosAtTouchStart[touchDeltaIndex].x - touchDelta.x*2/Screen.width * moveSensitivity;
           playerPaddle.touchPosition.y = paddlePosAtTouchStart[touchDeltaIndex].y - touchDelta.y*2/Screen.height * moveSensitivity;
           if (playerPaddle.touchPosition.x > 1f) playerPaddle.touchPosition.x = 1f;
           if (playerPaddle.touchPosition.x < 0f) playerPaddle.touchPosition.x = 0f;
           if (playerPaddle.touchPosition.y > 1.0f) playerPaddle.touchPosition.y = 1f;
           if (playerPaddle.touchPosition.y < 0f) playerPaddle.touchPosition.y = 0f;
        }
        // Launch logic
        if (touchDown) {
          if (ball.gameState == PlayState.PreLaunch && turn == Team.player) {
            if (playerPaddle.isOnBall() && overlay != OverlayState.BallSelect && launchButtonTouched) {
              ball.Launch();
              ballCreditsStillRefundable = 0;
              // Flashes both launch buttons to full alpha on launch; the per-frame easing then
              // fades them toward the new target.
              elementLaunchButtonLeft.ColorMod = swatch.alphaSet(elementLaunchButtonLeft.ColorMod, 1f);
              elementLaunchButtonRight.ColorMod = swatch.alphaSet(elementLaunchButtonRight.ColorMod, 1f);
            }
          } else if (ball.gameState == PlayState.VsFlash) {
            VsFlashToPreGame();
          } else if (ball.gameState == PlayState.PreGame) {
            if (!ui.butPauseGame.InsideRect(touchDownPos)) {
              ball.gameState = PlayState.PreLaunch;
              if (turn == Team.player) {
                LaunchBallSelectorIfAppropriate();
              } else {
                enemyPaddle.SelectBall();
              }
              aud.ResetCrowdEndgame();
              playerPaddle.SetVisible(true);
              enemyPaddle.SetVisible(true);
              aud.StopMusic();
              ui.HideGameTip();
            }
          } else if (ball.gameState == PlayState.PlayerVictory && isChampion) {
            endGameTimer = con.scoreDelay + 0.1f;
            ChangeOverlay(OverlayState.CreditsEarned);
          }
        }
        break;
    }
    // The reset flag lasts one frame and is cleared after whichever input path ran.
    playerPaddle.touchResetThisFrame = false;
  }
  /// <summary>
  /// Scales a touch's movement to the current frame's duration: with a 1/60 s frame and a 1/30 s
  /// touch interval, v = 0.5 halves the delta. A zero, NaN or infinite ratio (such as a zero touch
  /// deltaTime) falls back to the raw delta.
  /// </summary>
  public static Vector2 FixedTouchDelta(Touch aTouch) {
     float v = Time.deltaTime / aTouch.deltaTime;
     if (v == 0f || float.IsNaN(v) || float.IsInfinity(v))
        v = 1f;
     return aTouch.deltaPosition * v;
  }
  // Responsible for actions that cannot be based purely on game states, such as refunding end-of-round ball costs and checking for winners
  void UpdateSpecialStates()
  {
    // Initiate the next round if the end-of-round state has reached the point that it should end
    if (ball.gameState == PlayState.EnemyScore || ball.gameState == PlayState.PlayerScore) {
      // Both score reports already flipped the turn, so the side chosen here is the one that
      // serves next; the early return keeps the checks below out of this frame.
      if (endRoundTimer > con.endroundDelay) {
        ball.Reset();
        ball.SetBallType(BallType.Standard);
        if (turn == Team.enemy) {
          enemyPaddle.SelectBall();
        } else {
          LaunchBallSelectorIfAppropriate();
        }
        aud.ResetCrowdEndgame();
        return;
      }
    }
    // A non-champion win moves to the next match and goes back to VsFlash, so this branch runs
    // once. A champion stays in PlayerVictory for the fireworks and the end screens.
    if (ball.gameState == PlayState.PlayerVictory && endRoundTimer > con.scoreDelay) {
      announceVictory.Kill();
      announceChampion.Kill();
      if (!isChampion) {    
        NextMatch();
        ball.gameState = PlayState.VsFlash;
        aud.ResetCrowdEndgame();
      }
    } else if (ball.gameState == PlayState.PreLaunch && turn == Team.enemy) {
      // The first time an enemy serves a ball type, play pauses without the pause overlay and the
      // intro is shown; marking it shown stops it from coming back.
      if(!PlayerData.HasBallIntroShown(ball.type)){
        newBallIntroTriggered = true;
        PauseGame(false);
        ChangeOverlay(OverlayState.NewBall);
        ui.SetNewBallType(ball.type);
        ball.SetRendererMaterial(1);
        PlayerData.SetBallIntroShown(ball.type);
      }
      // newBallPaused is only set by PauseGame(false), so the OK button only resumes from the
      // intro pause.
      if (newBallPaused && ui.butNewBallOkay.WasClicked()){
        aud.Play(SoundType.Select1);
        UnpauseGame(false);
        ChangeOverlay(OverlayState.HUD);
        ball.SetRendererMaterial(0);
      }
      
    }else{
      newBallIntroTriggered = false;
    }
  }
  private bool newBallIntroTriggered = false;
  // Catches button presses while waiting to launch
  void UpdatePrelaunch()
  {
  }
  /// <summary>
  /// Only a win moves difficulty forward: matches run 0-9, and a win in match 9 moves to match 0 of
  /// the next tournament. A defeat goes back to match 0 of the same tournament.
  /// </summary>
  void NextMatch()
  {
    if (ball.gameState == PlayState.PlayerVictory) {  // Move the difficulty up only after a win
      if (difficulty.match < 9) {
        difficulty.SetLevel(difficulty.tournament, difficulty.match + 1);
      } else {
        difficulty.SetLevel(difficulty.tournament + 1, 0);
      }
      SkillCalc.SetEnemySkills(difficulty.tournament, difficulty.match);
      InitiateMatch();
      // After the move forward, match 9 is the final match, so the intro audio plays for it as it
      // does for the first match in GiveControl.
      if (difficulty.match == 9) {
        PlayFirstAndLastRoundAudio();
      }
    } else if (ball.gameState == PlayState.PlayerDefeat) {
      difficulty.SetLevel(difficulty.tournament, 0);
      SkillCalc.SetEnemySkills(difficulty.tournament, difficulty.match);
      InitiateMatch();
    }
  }
  // Future-compatible method of revisiting a match in a given tournament
  public void InitiateMatch()
  {
    SetUpRoom();
    RandomizeColors();
    ResetGame();
    TriggerGameNumberAnnouncer();
  }
  void RandomizeColors()
  {
    int original = wallColorIndex;
    // The first two calls in a run always use index 1 (blue); later calls draw 0-3 and draw again
    // until the index differs from the previous match's, so consecutive matches never share a
    // colour.
    if (shouldBeForcedBlue < 2) {
      original = 1;
      shouldBeForcedBlue++;
    } else {
      while (original == wallColorIndex) {
        original = UnityEngine.Random.Range(0, 4); //spawn rate is identical
      }
    }
    wallColorIndex = original;
    // Pairs each colour with its partner (0↔2, 1↔3), so with blue (1) as the main colour the
    // accent is orange (3).
    int opposite = 0;   // opposite wall color will always be vertical, following the original being horizontal
    if (original == 0) opposite = 2;
    if (original == 1) opposite = 3;
    if (original == 2) opposite = 0;
    if (original == 3) opposite = 1;
    Color[] originalColor = new Color[4];
    originalColor[0] = swatch.pink;
    originalColor[1] = swatch.blue;
    originalColor[2] = swatch.green;
    originalColor[3] = swatch.orange;
    // The main colour goes on the walls, wall lines, room and camera background; the accent goes
    // on the life display, launch buttons and HUD.
    for (int i = 0; i < wallMats.Length; i++) {
      wallMats[i].SetColor("_Color", originalColor[original]);
    }
    wallLineMat.SetColor("_Color", originalColor[original]);
    playerPaddle.primaryColor = swatch.paddleBlue;
    enemyPaddle.primaryColor = swatch.paddleBlue;

    roomAnim.GetComponent<RoomAnimController>().SetColor(originalColor[original], originalColor[opposite]);
    room.GetComponent<WallController>().SetColor(originalColor[original]);
    lifeDisplay.SetColor(originalColor[opposite]);
    // Launch buttons get the accent at half brightness with alpha 0, so UpdatePlayerInput fades
    // them in from invisible.
    Color launchButtonColor = new Color(originalColor[opposite].r/2, originalColor[opposite].g/2, originalColor[opposite].b/2, 0f);
    elementLaunchButtonLeft.ColorMod = launchButtonColor;
    elementLaunchButtonRight.ColorMod = launchButtonColor;
    ui.SetHUDProperties(originalColor[opposite], menu.inputMode);

    // Galactic matches use a black background; SetGameCamColor also stores black as the colour to
    // restore after a flash.
    if (leagueType == LeagueType.Galactic) {
      gameCam.backgroundColor = Color.black;
      SetGameCamColor(Color.black);
    } else { 
      SetGameCamColor(originalColor[original]);
    }
  }
  void ResetGame()
  {
    // Even matches start with the player serving, odd ones with the enemy (match 0 → player, match
    // 1 → enemy).
    turn = (difficulty.match % 2 == 0)? Team.player : Team.enemy;  // assigns turn value based on round number 
    // Only enemy lives are reset here; playerLives is not reset in this method, and GiveControl
    // sets it.
    enemyLives = SkillCalc.lives(Team.enemy);
    playerHasUsedPowerball = false;
    enemyPaddle.Reset();
    playerPaddle.Reset();
    ball.SetBallType(BallType.Standard);
    //-- OVERWRITE BASELINE STUFFS WITH SAVEGAME --
    SaveLoad.RestoreSubset(LoadSubset.CurGame);   // need to know about lives, for starters, to set up the UI stuff later
    startingLives = playerLives + enemyLives;
    lifeDisplay.Reset();
    lifeDisplay.SetData(playerLives, enemyLives, difficulty.match + 1, NameGen.Roster[difficulty.match]);
    ball.Reset();
    // Ball data objects are rebuilt for every match.
    InitializeBalls();
    flashBlackout.PermFlash();
    preGameTimer = UnityEngine.Random.Range(0f, 260f);
    ui.ResetCreditProperties();
    aud.SetCrowdCheering(true);
    aud.SetCrowdBaseVol(volume.pregameWalla);
    aud.ReportCrowdNewMatch();
    ResetCrowdVolumeFactors();
    preGameCheerHasBeenPlayed = false;
    championFireworksRunning = false;
    championFireworkTimer = 0;
    splortcher.StopAll();
    SaveLoad.RestoreSubset(LoadSubset.Splortches);
    // Stops and clears leftover champion fireworks so none carry into the new match.
    for (int i = 0; i < firework.Length; i++) {
      firework[i].Stop();
      firework[i].Clear();
    }
    particles.SetGameFireworks(false);
    // The enemy's special mode is on only in the Galactic final match, the same match where
    // ReportPlayerVictory counts arclordNuclearHitsLeft.
    enemyPaddle.SetArclordMode(difficulty.tournament == LeagueType.Galactic && difficulty.match == 9);
    // Flashes and continuations
    fovSlideIn = 1f;
    fovSlideInDelay = Single.MaxValue;
    if (SaveLoad.ShouldShowVsFlash()) {
      vsFlash.Trigger(NameGen.Roster[difficulty.match]);
    } else {
      vsFlashTimer = 6f;
    }
    lifeDisplay.lerpHold = true;
    // No HUD during the VS flash; VsFlashToPreGame switches to the HUD when the flash ends.
    ChangeOverlay(OverlayState.None);  // OverlayState.HUD only when flash ends
    ballSelectionMenuUsed = false;
    // Begin enemy turn if appropriate
    if (turn == Team.enemy) {
      // When the enemy serves first, its launch plan is prepared now; the score reports do the
      // same after each point.
      enemyPaddle.PrepareLaunchStrat();
    }
  }
  void UpdateScoreboards()
  {
    double credits = PlayerData.GetCredits();
    // Exponential smoothing that closes 20% of the gap per frame: from 100 toward 200 it reads
    // 180, then 184, and so on.
    reportedCreditsEarned = (reportedCreditsEarned - credits) * 0.8f + credits;
  }
  // Occurs after a player scores a ball
  public void ReportPlayerVictory()
  {
    // End game / give control back to player
    endRoundTimer = 0;
    // A player Power ball takes livesToTake enemy lives at once, floored at zero; any other ball
    // takes one.
    if (ball.type == BallType.Power && turn == Team.player) {
      enemyLives -= playerPowerBall.livesToTake;
      if (enemyLives < 0) enemyLives = 0;
    } else {
      enemyLives--;
    }
    if (ball.type == BallType.Nuclear) {
      // Protection counts as spent in the Galactic final once the counter reaches zero: the
      // counter starts at 5 and drops after each player nuclear score there, so the sixth such
      // score gets through any protection.
      bool arclordProtectionSpent = arclordNuclearHitsLeft <= 0 && difficulty.tournament == LeagueType.Galactic && difficulty.match == 9;
      // If protected, the lost life can be given back, a deflect is announced when lives remain,
      // and part of the player's nuclear cost may be refunded; if not, all enemy lives are gone.
      if (enemyNuclearBall.NuclearProtection(turn) && !arclordProtectionSpent) {
        if (enemyNuclearBall.noLivesLostWhenProtected) enemyLives++;
        if (enemyLives > 0) announceNuclearDeflect.Activate();
        RefundMostOfNuclearIfAppropriate();
      } else {
        enemyLives = 0;
        flashNuclear.Flash();
        aud.Play(SoundType.Detonation);
      }
      if (difficulty.tournament == LeagueType.Galactic && difficulty.match == 9 && turn == Team.player) {
        arclordNuclearHitsLeft--;
      }
    }
    bool anotherTurn = false;  // Used for EMP ball's lost turn when we need to start the enemy off
    // A player EMP score can, on a 50% roll and only if the enemy survives, keep the serve with
    // the player, so the enemy loses its turn.
    if (ball.type == BallType.EMP && turn == Team.player && enemyLives > 0 && playerEMPBall.lostTurnOnScore && UnityEngine.Random.Range(0f,1f) < 0.5f) {
      anotherTurn = true;
    }
    if (enemyLives == 0) {  // Handle victories
      ball.gameState = PlayState.PlayerVictory;
      // Winning match 9 makes the player champion: the save is cleared and the champion fireworks
      // start in place of the normal victory fade-out.
      if (difficulty.match == 9) {
        SaveLoad.ClearSave();
        announceChampion.Activate();
        isChampion = true;
        StartChampionFirework();
      } else {
        announceVictory.Activate();
        aud.ReportCrowdEndMatchFadeout();
      }
      particles.SetGameFireworks(true);
      playerPaddle.Die();
      enemyPaddle.Die();
      aud.ReportCrowdVictory();
      // Records progress as match + 1, so a championship records 10, which
      // CalcEndGameScoreboardValues checks for the champion bonus.
      PlayerData.SetLeagueProgress(leagueType, difficulty.match + 1);
      aud.Play(SoundType.CheersFull);
    } else {
      ball.gameState = PlayState.PlayerScore;
      aud.Play(SoundType.Cheers);
    }
    if (!anotherTurn) {
      if (turn == Team.player) turn = Team.enemy; else turn = Team.player;
    }
    // The enemy's launch plan is prepared after every score, whoever serves next.
    enemyPaddle.PrepareLaunchStrat();
    ball.SetRendererMaterial(2);
    ResetCrowdVolumeFactors();
    // Makes the touch code re-anchor to the paddle's new position next frame.
    playerPaddle.touchResetThisFrame = true;
    lifeDisplay.SetData(playerLives, enemyLives, difficulty.match+1, NameGen.Roster[difficulty.match]);
    // The champion path already cleared the save, so nothing is saved again.
    if (!isChampion) SaveLoad.SaveGame(this, ball, false);
  }
  // Occurs after a player loses a ball
  public void ReportEnemyVictory()
  {
    // Mirrors ReportPlayerVictory for the player's loss, but with no protection counter, and the
    // nuclear refund check runs whether or not protection held.
    endRoundTimer = 0;
    if (ball.type == BallType.Power && turn == Team.enemy) {
      playerLives -= enemyPowerBall.livesToTake;
      if (playerLives < 0) playerLives = 0;
    } else {
      playerLives--;
    }
    if (ball.type == BallType.Nuclear) {
      if (playerNuclearBall.NuclearProtection(turn)) {
        if (playerNuclearBall.noLivesLostWhenProtected) {
          playerLives++;
        }
        if (playerLives > 0) announceNuclearDeflect.Activate();
      } else {
        playerLives = 0;
        flashNuclear.Flash();
        aud.Play(SoundType.Detonation);
      }
      RefundMostOfNuclearIfAppropriate();
    }
    bool anotherTurn = false;  // Used for EMP ball's lost turn when we need to start the enemy off
    // An enemy EMP score can, on a 50% roll, keep the serve with the enemy, and a turn-skip
    // announcement is shown.
    if (ball.type == BallType.EMP && turn == Team.enemy && playerLives > 0 && enemyEMPBall.lostTurnOnScore && UnityEngine.Random.Range(0f, 1f) < 0.5f) {
      anotherTurn = true;
      announceTurnSkip.Activate();
    
    }
    if (playerLives == 0) {
      ball.gameState = PlayState.PlayerDefeat;
      announceGameOver.Activate();
      playerPaddle.Die();
      enemyPaddle.Die();
      endGameTimer = 0;
      aud.ReportCrowdDefeat();
      aud.ReportCrowdEndGameFadeout();
      // Compared before UpdateCreditsHighscore runs, so gotFartherThanBefore shows whether this
      // game beat the old record; it is one condition for the five-star prompt.
      if (PlayerData.GetCredits() > PlayerData.GetCreditsHighscore()) {
        gotFartherThanBefore = true;
      }
    
      PlayerData.UpdateCreditsHighscore();
    } else {
      ball.gameState = PlayState.EnemyScore;
    }
    aud.Play(SoundType.Aww);
    if (!anotherTurn) {
      if (turn == Team.player) turn = Team.enemy; else turn = Team.player;
    }
    enemyPaddle.PrepareLaunchStrat();
    ResetCrowdVolumeFactors();
    lifeDisplay.SetData(playerLives, enemyLives, difficulty.match+1, NameGen.Roster[difficulty.match]);
    // Freezes paddle movement until every finger is lifted, so a finger held down when the point
    // was lost does not drag the paddle.
    playerPaddle.movementLockedUntilNoTouches = true;
    playerPaddle.touchResetThisFrame = true;
    if (playerLives != 0) SaveLoad.SaveGame(this, ball, false); else SaveLoad.ClearSave();  // Ignore this game must restart if killed while at game over screen
  }

  /// <summary>
  /// Restarts the crowd's per-point time curve and sets the score factor from remaining against
  /// starting lives.
  /// </summary>
  void ResetCrowdVolumeFactors()
  {
    matchElapsed = 0;
    aud.SetCrowdTimeFactor(matchElapsed);
    aud.SetCrowdScoreFactor(playerLives + enemyLives, startingLives);
  }
  /// <summary>
  /// Each stage sets defaults and then lets SaveLoad overwrite them (roster, difficulty, AI,
  /// current game), so a saved game resumes where it was.
  /// </summary>
  public void GiveControl(LeagueType type)
  {
    reportedCreditsEarned = PlayerData.GetCredits();
    paused = false;
    gameState = GameState.Running;

    // We've got to load game here, before we zero out any relevant numbers.  It may operate "poorly," but it should restore pretty decently
    NameGen.BuildRoster(type);
    SaveLoad.RestoreSubset(LoadSubset.Roster);

    difficulty.SetLevel(type, 0);
    SaveLoad.RestoreSubset(LoadSubset.Difficulty);

    SkillCalc.SetEnemySkills(difficulty.tournament, difficulty.match);
    SaveLoad.RestoreSubset(LoadSubset.AI);
    leagueType = type;  // see SaveLoad.cs!  Don't reset leagueType when saved game is loading!  It can't be done before this point
    playerLives = SkillCalc.lives(Team.player);
    // Per-game credit counters start at zero; scoreChampion is left alone because
    // CalcEndGameScoreboardValues recomputes it every frame.
    creditsEarned = creditsAccurateHits = creditsCurveHits = creditsTotalHits = scoreSpent = 0;
    ballCreditsStillRefundable = 0;
    // -- OVERWRITE THESE VALUES FROM ANY SAVED DATA --
    SaveLoad.RestoreSubset(LoadSubset.CurGame);
    InitiateMatch();
    ball.gameState = PlayState.VsFlash;  // vsFlash (only do PreGame after the vsFlash)
    priorToPauseOverlay = OverlayState.None;
    paused = false;
    endGameTimer = 0;
    scoreBase = scoreCurve = scoreAccuracy = 0;
    scoreBaseDisp = scoreAccuracyDisp = scoreCurveDisp = scoreChampionDisp = scoreSpentDisp = 0;
    isChampion = false;
    // Clears any announcer left on screen from the last session.
    announceVictory.InstaKill();
    announceGameOver.InstaKill();
    announceChampion.InstaKill();
    announceNuclearDeflect.InstaKill();
    announceTurnSkip.InstaKill();
    PlayFirstAndLastRoundAudio();
    particles.SetMenuFireworks(false);
    particles.SetGameFireworks(false);
    roomAnim.UnPause();
    continueUsedThisGame = false;
    bonusCreditsGiven = false;
    ui.SetGameTip(GetNextGameTip());
    if (SaveLoad.isLoading) ui.HideGameTip();  // Removes awkwardness of tip.. however, it doesn't synch well and may show a tip before the VS popup describing next match
    ui.SetAdButtonEnabled(true);
    gotFartherThanBefore = false;
    // Resets the Galactic-final protection counter for the new session.
    arclordNuclearHitsLeft = 5;
    tools.GCCollectForced();
  }
  // Must adjust to new screen resolutions and device platforms
  public void Calibrate()
  {
  }
  // Pauses the game (called by pause button or escape)
  public void PauseGame(bool UsePauseOverlay)
  {
    paused = true;
    priorToPauseOverlay = overlay;
    if (UsePauseOverlay) {
      ChangeOverlay(OverlayState.Pause);
    } else {
      newBallPaused = true;
    }
    particles.PauseGameFireworks();
    roomAnim.Pause();
  }
  // Unpauses the game (called by pause button or continue button in pasue overlay, escape)
  public void UnpauseGame(bool UsingPauseOverlay)
  {
    paused = false;
    newBallPaused = false;
    if (UsingPauseOverlay) {
      ChangeOverlay(priorToPauseOverlay);
    }
    particles.ResumeGameFireworks();
    roomAnim.UnPause();
  }
  void UpdateOverlayButtons()
  {
    // Dims the scene with the blackout flash behind every overlay except the plain HUD.
    if (overlay == OverlayState.HUD) {
      flashBlackout.SetLerpAlpha(0f);
    } else {
      flashBlackout.SetLerpAlpha(0.8f);
    }
    aud.SetDialogFactor((overlay == OverlayState.Pause || overlay == OverlayState.None));
    // On the credits screen the pause button works as an exit to the menu.
    if (gameState == GameState.Running && ui.butPauseGame.WasClicked()) {  // Pause overlay button must work any time overlay state is HUD
      if (ui.activeType != InterfaceType.GameCredits) {
        aud.Play(SoundType.Select1);
        PauseGame(true);
      } else {
        aud.Play(SoundType.Select1);
        GoToMenu();
        return;
      }
    }
    // Escape is taken in priority order: leave the credits, skip the continue offer, skip the VS
    // flash, return and refund a chosen ball before launch, unpause, or pause.
    if (Input.GetKeyDown(KeyCode.Escape)) {
      if (ui.activeType == InterfaceType.GameCredits) {
        aud.Play(SoundType.Select1);
        GoToMenu();
        return;
      } else if (ui.activeType == InterfaceType.ContiuePlaying) {
        aud.Play(SoundType.Select1);
        ChangeOverlay(OverlayState.CreditsEarned);
      } else if (ball.gameState == PlayState.VsFlash) {
        VsFlashToPreGame();
      } else if (ball.gameState == PlayState.PreLaunch && turn == Team.player && ballSelectionMenuUsed && overlay == OverlayState.HUD) {
        aud.Play(SoundType.Select1);
        RefundCurrentBall();
        LaunchBallSelectorIfAppropriate();
      } else if (paused) {
        aud.Play(SoundType.Select1);
        UnpauseGame(true);
      } else {
        aud.Play(SoundType.Select1);
        PauseGame(true);
      }
    }
    if (gameState == GameState.Running) {
      if (ui.butPauseMenu.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butPauseMenu.WasClicked()) {  // Menu button
        // Jumps past con.scoreDelay + 1 so the credits buttons and count-up are live at once; the
        // Continue check needs the HUD overlay, so the continue offer is skipped.
        endGameTimer = con.scoreDelay + 1f;  // this sidesteps the continue screen
        ChangeOverlay(OverlayState.CreditsEarned);
        return;
      }
      if (ui.butPauseResume.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butPauseResume.WasClicked()) {  // Resume button
        UnpauseGame(true);
        return;
      }
    }
    // End game overlays (continue screen and credits summary)
    if (ball.gameState == PlayState.PlayerDefeat || isChampion) {
      if (paused == false) {
        endGameTimer += Time.deltaTime;
      }
    }
    // After a defeat, once the delay has passed, the continue offer is shown; ChangeOverlay sends
    // it on to credits if the continue was already used this game.
    if (endGameTimer > con.scoreDelay && overlay == OverlayState.HUD && gameState == GameState.Running && !isChampion) {
      ChangeOverlay(OverlayState.Continue);
    }
    if (gameState == GameState.Running && overlay == OverlayState.CreditsEarned && endGameTimer > con.scoreDelay) {
      if (ui.butCreditsMenu.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butCreditsMenu.WasClicked()) {
        // The five-star prompt needs more than three launches, an even menu launch count, no
        // earlier rating, no championship and a new credit high score.
        if (PlayerData.GetLaunchCount() > 3 && PlayerData.GetMenuLaunchCount() % 2 == 0 && !PlayerData.HasFivestarBeenGiven() && !isChampion && gotFartherThanBefore) {
          ChangeOverlay(OverlayState.Fivestar);
        }else{
          GoToMenu();
        }
        return;
      }
      if (ui.butCreditsReplay.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butCreditsReplay.WasClicked()) {
        // Replay starts the same league again through GiveControl, which also restores any saved
        // state.
        ChangeOverlay(OverlayState.None);
        GiveControl(leagueType);
        return;
      }
    }
    // The counters start half a second after the buttons go live and close 5% of the gap each
    // frame.
    if (gameState == GameState.Running && overlay == OverlayState.CreditsEarned && endGameTimer > con.scoreDelay + 0.5f) {
      scoreBaseDisp = tools.DoubleLerp(scoreBaseDisp, scoreBase, .05f);
      scoreAccuracyDisp = tools.DoubleLerp(scoreAccuracyDisp, scoreAccuracy, .05f);
      scoreCurveDisp = tools.DoubleLerp(scoreCurveDisp, scoreCurve, .05f);
      scoreChampionDisp = tools.DoubleLerp(scoreChampionDisp, scoreChampion, .05f);
      scoreSpentDisp = tools.DoubleLerp(scoreSpentDisp, scoreSpent, .05f);
    }
    if (gameState == GameState.Running && overlay == OverlayState.CreditsEarned) {
      scoreScreenPositionOffset = tools.Lerp(scoreScreenPositionOffset, 0, .15f);
    }
    // Recomputed every frame, so the end-screen numbers follow the latest credit counts.
    scoreBase = creditsEarned;
    CalcEndGameScoreboardValues();
    // The shown balance is current credits minus the full net tally plus the displayed tally, so
    // it climbs with the counters: credits 1000, tally 300 and displayed 120 show 820.
    int totalBasis = scoreBase + scoreAccuracy + scoreCurve + scoreChampion - scoreSpent;
    int cache = 0;
    bool playScoreVolume = false;
    // Ceiling lets an eased value that approaches from below reach its target (99.96 shows as
    // 100); any change in a shown integer plays the scroll sound.
    cache = iScoreBaseDisp; iScoreBaseDisp = (int)System.Math.Ceiling(scoreBaseDisp);
    if (iScoreBaseDisp != cache) playScoreVolume = true;
    cache = iScoreAccuracyDisp; iScoreAccuracyDisp = (int)System.Math.Ceiling(scoreAccuracyDisp);
    if (iScoreAccuracyDisp != cache) playScoreVolume = true;
    cache = iScoreCurveDisp; iScoreCurveDisp = (int)System.Math.Ceiling(scoreCurveDisp);
    if (iScoreCurveDisp != cache) playScoreVolume = true;
    cache = iScoreChampionDisp; iScoreChampionDisp = (int)System.Math.Ceiling(scoreChampionDisp);
    if (iScoreChampionDisp != cache) playScoreVolume = true;
    cache = iScoreSpentDisp; iScoreSpentDisp = (int)System.Math.Ceiling(scoreSpentDisp);
    if (iScoreSpentDisp != cache) playScoreVolume = true;
    int totalDispBasis = iScoreBaseDisp + iScoreAccuracyDisp + iScoreCurveDisp + iScoreChampionDisp - iScoreSpentDisp;
    if (ui.activeType == InterfaceType.GameCredits) {
      ui.SetCreditProperties(scoreScreenPositionOffset, iScoreBaseDisp, iScoreAccuracyDisp, iScoreCurveDisp, iScoreChampionDisp, iScoreSpentDisp, totalDispBasis, PlayerData.GetCredits() - totalBasis + totalDispBasis);    
    }
    if (playScoreVolume) {
      aud.Play(SoundType.ScoreScroll);
    }
    // Ball Chooser interface (exposition in the middle of PreLaunch state)
    if (gameState == GameState.Running && overlay == OverlayState.BallSelect) {
      if (ui.butSelStandardBall.WasClicked()) SetPlayerBall(BallType.Standard);
      if (ui.butSelClownBall.WasClicked()) SetPlayerBall(BallType.Clown);
      if (ui.butSelBioBall.WasClicked()) SetPlayerBall(BallType.Bio);
      if (ui.butSelPowerBall.WasClicked()) SetPlayerBall(BallType.Power);
      if (ui.butSelEMPBall.WasClicked()) SetPlayerBall(BallType.EMP);
      if (ui.butSelNuclearBall.WasClicked()) SetPlayerBall(BallType.Nuclear);
      
      if (ui.butSelStandardBall.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butSelClownBall.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butSelBioBall.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butSelPowerBall.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butSelEMPBall.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butSelNuclearBall.WasTouchdown()) aud.Play(SoundType.Select1);
      // Locked balls show their first graphic only and cannot be pressed; the locks are checked
      // again every frame while the selector is open.
      ui.butSelClownBall.soloFirstGraphic = !PlayerData.IsBallUnlocked(BallType.Clown);
      ui.butSelClownBall.enabled = PlayerData.IsBallUnlocked(BallType.Clown);
      ui.butSelBioBall.soloFirstGraphic = !PlayerData.IsBallUnlocked(BallType.Bio);
      ui.butSelBioBall.enabled = PlayerData.IsBallUnlocked(BallType.Bio);
      ui.butSelPowerBall.soloFirstGraphic = !PlayerData.IsBallUnlocked(BallType.Power);
      ui.butSelPowerBall.enabled = PlayerData.IsBallUnlocked(BallType.Power);
      ui.butSelEMPBall.soloFirstGraphic = !PlayerData.IsBallUnlocked(BallType.EMP);
      ui.butSelEMPBall.enabled = PlayerData.IsBallUnlocked(BallType.EMP);
      ui.butSelNuclearBall.soloFirstGraphic = !PlayerData.IsBallUnlocked(BallType.Nuclear);
      ui.butSelNuclearBall.enabled = PlayerData.IsBallUnlocked(BallType.Nuclear);
    }
    // Continue overlay for using ads (or possibly other means of revival)
    if (gameState == GameState.Running) {
      if (ui.butContinueWatchAd.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butContinueWatchAd.WasTouchdownDisabled()) aud.Play(SoundType.Disabled);
      if (ui.butContinueWatchAd.WasClicked()) {
        try {
          // Any exception from showing the ad is ignored; the wait state is set anyway, and
          // ProcessAfterAds waits for a result.
          adController.Show();
        } catch {}
        ui.SetAdButtonEnabled(false);
        // Marks the continue as used, so a later defeat in this game goes straight to credits.
        adPaused = true;
        adOverrideTimer = 3f;
        continueUsedThisGame = true;
        return;
      }
      if (ui.butContinueSkip.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butContinueSkip.WasClicked()) {
        // Setting endGameTimer past con.scoreDelay + 1 makes the credits buttons and count-up live
        // at once.
        endGameTimer = con.scoreDelay + 1f;  // this sidesteps the continue screen
        ChangeOverlay(OverlayState.CreditsEarned);
        return;
      }
    }
    // Fivestar Review prompt
    if (gameState == GameState.Running) {
      if (ui.butFivestarYes.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butFivestarYes.WasClicked()) {
        // Records the rating so the prompt is not offered again, then opens the store page on
        // Android or iOS only.
        PlayerData.ReportFivestarGiven();
        if (Application.platform == RuntimePlatform.Android) Application.OpenURL("market://details?id=YOUR_ANDROID_PACKAGE_ID");
        else if (Application.platform == RuntimePlatform.IPhonePlayer) Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID");
      }
      if (ui.butFivestarNo.WasTouchdown()) aud.Play(SoundType.Select1);
      if (ui.butFivestarNo.WasClicked()) {
        GoToMenu();
        return;
      }
    }
  }


  //------------------------------------------------ MISC ------------------------------------------
  // Caches matematics about scoring to be accessible to both the score screen and billing
  void CalcEndGameScoreboardValues()
  {
    if (creditsTotalHits > 0) {
      scoreAccuracy = (int)Math.Round(creditsEarned * ((double)creditsAccurateHits / (double)creditsTotalHits));
      scoreCurve = (int)Math.Round(creditsEarned * ((double)creditsCurveHits / (double)creditsTotalHits));
    } else {
      scoreAccuracy = scoreCurve = 0;
    }
    // Each league finished (progress 10) adds 10%, so all five double... add 50% of creditsEarned
    // as the champion bonus.
    double championPercent = 0;
    if (PlayerData.GetLeagueProgress(LeagueType.Minor) == 10) championPercent += 0.1;
    if (PlayerData.GetLeagueProgress(LeagueType.Major) == 10) championPercent += 0.1;
    if (PlayerData.GetLeagueProgress(LeagueType.Global) == 10) championPercent += 0.1;
    if (PlayerData.GetLeagueProgress(LeagueType.Sector) == 10) championPercent += 0.1;
    if (PlayerData.GetLeagueProgress(LeagueType.Galactic) == 10) championPercent += 0.1;
    scoreChampion = (int)Math.Round(creditsEarned * championPercent);
  }
  /// <summary>
  /// With too few credits it returns at once and the selector stays open. Otherwise the price is
  /// spent, counted in scoreSpent and stored as refundable before play resumes.
  /// </summary>
  void SetPlayerBall(BallType type)
  {
    int ballCost = PriceCalc.Ball(type);
        if (PlayerData.GetCredits() < ballCost) return;
    PlayerData.SpendCredits(ballCost);
    ui.SetCreditGain(-ballCost);
    scoreSpent += ballCost;
    ballCreditsStillRefundable = ballCost;
    ChangeOverlay(OverlayState.HUD);
    ball.SetBallType(type);
    PlayPreGameCheerIfAppropriate();
    // Used to record that the player has used the Power ball this match; ResetGame clears it.
    if (type == BallType.Power) playerHasUsedPowerball = true;
  }
  /// <summary>
  /// gameState is set to NotDisplayed before unpausing, so Update stops running the gameplay at
  /// once; a champion gets the menu fireworks.
  /// </summary>
  void GoToMenu()
  {
    aud.StopMusic();
    particles.SetGameFireworks(false);
    if (isChampion) {
      particles.SetMenuFireworks(true);
    }
    announceVictory.InstaKill();
    announceGameOver.InstaKill();
    announceChampion.InstaKill();
    announceNuclearDeflect.InstaKill();
    announceTurnSkip.InstaKill();
    gameState = GameState.NotDisplayed;
    UnpauseGame(true);
    ChangeOverlay(OverlayState.None);
    menu.GiveControl();
  }
  /// <summary>
  /// Does nothing while ballLockedDuringReload is set; when no special ball is unlocked, it sets a
  /// standard ball directly and skips the selector.
  /// </summary>
  public void LaunchBallSelectorIfAppropriate()
  {
    if (!ballLockedDuringReload) {
      if (PlayerData.IsBallUnlocked(BallType.Clown) || PlayerData.IsBallUnlocked(BallType.EMP) || PlayerData.IsBallUnlocked(BallType.Bio) || PlayerData.IsBallUnlocked(BallType.Power) || PlayerData.IsBallUnlocked(BallType.Nuclear)) {
        ChangeOverlay(OverlayState.BallSelect);
        UpdateBallPrices();
        ballMenuHasBeenTriggeredThisFrame = true;
        ballSelectionMenuUsed = true;
      } else {
        ball.SetBallType(BallType.Standard);
        PlayPreGameCheerIfAppropriate();
      }
    }
  }
  public BallMoveType GetMoveType()
  {
    // A dead zone of ±0.001 on z momentum reports still so tiny drift does not count as movement.
    if (ball.momentum.z < -0.001f) return BallMoveType.towardPlayer;
    if (ball.momentum.z > 0.001f) return BallMoveType.towardEnemy;
    return BallMoveType.still;
  }
  void UpdateBallPrices()
  {
  }
  void StartChampionFirework()
  {
    // Each firework gets a random first burst time of 0-2 s; the assignment after ResetFirework
    // replaces the increment it made to the fresh array.
    championFireworkDelay = new float[firework.Length];
    for (int i = 0; i < firework.Length; i++) {
      ResetFirework(i);
      championFireworkDelay[i] = UnityEngine.Random.Range(0f, 2f);
      championFireworksRunning = true;
    }
  }
  void UpdateChampionFireworks()
  {
    if (championFireworksRunning) {
      championFireworkTimer += Time.deltaTime;
      for (int i = 0; i < firework.Length; i++) {
        // Once the clock passes a firework's time it bursts and ResetFirework moves its time 1-2 s
        // later, so each one keeps bursting at random spots and colours.
        if (championFireworkDelay[i] < championFireworkTimer) {
          ResetFirework(i);
          firework[i].Play();
        }
      }
    }
  }
  void ResetFirework(int i)
  {
    // Picks one of the four match colours and a spot within x ±4 and y ±2.5.
    int id = UnityEngine.Random.Range(0, 4);
    if (id == 0) firework[i].startColor = swatch.blue;
    if (id == 1) firework[i].startColor = swatch.orange;
    if (id == 2) firework[i].startColor = swatch.green;
    if (id == 3) firework[i].startColor = swatch.pink;
    championFireworkDelay[i] += UnityEngine.Random.Range(1f, 2f);
    tset.PosX(firework[i].transform, UnityEngine.Random.Range(-4f, 4f));
    tset.PosY(firework[i].transform, UnityEngine.Random.Range(-2.5f, 2.5f));
  }
  void PlayPreGameCheerIfAppropriate()
  {
    // Raises the crowd from pre-game to in-game volume once per match; ResetGame clears the flag.
    if (!preGameCheerHasBeenPlayed) {
      aud.SetCrowdBaseVol(volume.gameWalla);
      preGameCheerHasBeenPlayed = true;
    }
  }
  void ChangeOverlay(OverlayState newState)
  {
    // The shared overlay field is set before any side effect, so the recursive Continue →
    // CreditsEarned call leaves overlay at CreditsEarned.
    overlay = newState;
    if (overlay == OverlayState.None) {
      ui.SetInterfaceType(InterfaceType.None);
    }
    if (overlay == OverlayState.HUD) {
      ui.SetInterfaceType(InterfaceType.GameHUD);
    }
    if (overlay == OverlayState.Pause) {
      ui.SetInterfaceType(InterfaceType.GamePause);
    }
    if (overlay == OverlayState.Continue) {
      // Only one continue per game: once used, the continue offer turns into the credits summary.
      if (continueUsedThisGame) {
        ChangeOverlay(OverlayState.CreditsEarned);
      } else {
        ui.SetInterfaceType(InterfaceType.ContiuePlaying);
        ui.SetToContinuePlaying(GetAdLives());
      }
    } 
    if (overlay == OverlayState.CreditsEarned) {
      ui.SetInterfaceType(InterfaceType.GameCredits);
      // The game is over, so the saved game is discarded
        SaveLoad.ClearSave();
      ballLockedDuringReload = false;
      CalcEndGameScoreboardValues();
      // Bonuses are computed fresh and paid into credits only once per game; GiveControl clears
      // bonusCreditsGiven.
      if (!bonusCreditsGiven) {
        PlayerData.RefundCredits(scoreAccuracy + scoreCurve + scoreChampion);
        bonusCreditsGiven = true;
      }
    }
    if (overlay == OverlayState.BallSelect) {
      ui.SetInterfaceType(InterfaceType.GameBallpick);
      // Sends current prices to the selector each time it opens.
      ui.SetBallProperties(PriceCalc.Ball(BallType.Clown), PriceCalc.Ball(BallType.Bio), PriceCalc.Ball(BallType.EMP), PriceCalc.Ball(BallType.Power), PriceCalc.Ball(BallType.Nuclear));
    }
    if (overlay == OverlayState.NewBall){
        aud.Play(SoundType.Swoosh2);
        ui.SetInterfaceType(InterfaceType.NewBall);
    }
    if (overlay == OverlayState.Fivestar) {
      ui.SetInterfaceType(InterfaceType.Fivestar);
    }
  }
  //------------------------------------------------ ROOM ------------------------------------------
  // Identifies room properties (the walls, the ceiling, and which furnishings to activate per tourney)
  GameObject[] wall = new GameObject[4];
  GameObject[] wallCrossline = new GameObject[4];
  GameObject[] wallReflections = new GameObject[8];
  GameObject[] wallCrosslineReflections = new GameObject[8];
  /// <summary>
  /// Each league sets which walls and crosslines are active, which wall materials they use and
  /// which room props the animation shows; only Minor and Major keep the crosslines.
  /// </summary>
  void SetUpRoom()
  {
    // Hack the wall's dot grid color to the Level (customer's request to be different from regular arcade look)
    room.GetComponent<WallController>().SetLevelMode(leagueType);    
    // Replaces walls 
    Material[] materialList = GameObject.Find("MenuMaterialList").GetComponent<MeshRenderer>().materials;
    switch (leagueType) {
    case LeagueType.Minor:
      for (int i = 0; i < wall.Length; i++) {
        wall[i].SetActive(true);
        wallCrossline[i].SetActive(true);
      }
      for (int i = 0; i < wallCrosslineReflections.Length; i++) {
        wallCrosslineReflections[i].SetActive(true);
      }
      // Index 0 (vertical) goes on top and bottom, index 2 on left and right; the later leagues
      // use a single material on all four walls.
      wall[0].renderer.material = wallMats[0]; 
      wall[1].renderer.material = wallMats[0];   // Vertical blue mat
      wall[2].renderer.material = wallMats[2]; 
      wall[3].renderer.material = wallMats[2];
      roomAnim.SetRoomProperties(true, true, false, false, false, false, false, false);
      break;
    case LeagueType.Major:
      for (int i = 0; i < wall.Length; i++) {
        wall[i].SetActive(true);
        wallCrossline[i].SetActive(true);
      }
      for (int i = 0; i < wallCrosslineReflections.Length; i++) {
        wallCrosslineReflections[i].SetActive(true);
      }
      wall[0].renderer.material = wallMats[0]; 
      wall[1].renderer.material = wallMats[0];   // Vertical blue mat
      wall[2].renderer.material = wallMats[2]; 
      wall[3].renderer.material = wallMats[2];
      roomAnim.SetRoomProperties(false, false, false, false, false, false, true, false);
      break;
    case LeagueType.Global:
      for (int i = 0; i < wall.Length; i++) {
        wall[i].SetActive(true);
        wallCrossline[i].SetActive(false);
      }
      for (int i = 0; i < wallCrosslineReflections.Length; i++) {
        wallCrosslineReflections[i].SetActive(false);
      }
      wall[0].renderer.material = wallMats[0]; 
      wall[1].renderer.material = wallMats[0];   // Vertical blue mat
      wall[2].renderer.material = wallMats[2]; 
      wall[3].renderer.material = wallMats[2];
      roomAnim.SetRoomProperties(true, false, true, false, false, true, false, false);
      break;
    case LeagueType.Sector:
      for (int i = 0; i < wall.Length; i++) {
        wall[i].SetActive(true);
        wallCrossline[i].SetActive(false);
      }
      for (int i = 0; i < wallCrosslineReflections.Length; i++) {
        wallCrosslineReflections[i].SetActive(false);
      }
      wall[0].renderer.material = wallMats[3]; 
      wall[1].renderer.material = wallMats[3];
      wall[2].renderer.material = wallMats[3]; 
      wall[3].renderer.material = wallMats[3];
      roomAnim.SetRoomProperties(true, false, false, true, false, false, false, true);
      break;
    case LeagueType.Galactic:
      for (int i = 0; i < wall.Length; i++) {
        wall[i].SetActive(true);
        wallCrossline[i].SetActive(false);
      }
      for (int i = 0; i < wallCrosslineReflections.Length; i++) {
        wallCrosslineReflections[i].SetActive(false);
      }
      wall[0].renderer.material = wallMats[5]; 
      wall[1].renderer.material = wallMats[5];
      wall[2].renderer.material = wallMats[5]; 
      wall[3].renderer.material = wallMats[5];
      roomAnim.SetRoomProperties(true, false, false, false, true, false, false, false);
      break;
    }
  }
  void TriggerGameNumberAnnouncer()
  {
  }
  //------------------------------------------------ WALLS PULSATION ------------------------------------------
  void UpdateRoomAnimation()
  {
  }
  //------------------------------------------------ SAVE GAME AND STORE SETTINGS ------------------------------------------
  void PlayFirstAndLastRoundAudio()
  {
    aud.Play(SoundType.IntroRiser);
    aud.StartMusic(MusicType.Beat, 1.2f);
  }
  /// <summary>
  /// Fresh per-team data for every ball type, rebuilt each match by ResetGame.
  /// </summary>
  void InitializeBalls()
  {
    playerClownBall = new ClownBallData(Team.player);
    enemyClownBall = new ClownBallData(Team.enemy);
    playerBioBall = new BioBallData(Team.player);
    enemyBioBall = new BioBallData(Team.enemy);
    playerPowerBall = new PowerBallData(Team.player);
    enemyPowerBall = new PowerBallData(Team.enemy);
    playerEMPBall = new EMPBallData(Team.player);
    enemyEMPBall = new EMPBallData(Team.enemy);
    playerNuclearBall = new NuclearBallData(Team.player);
    enemyNuclearBall = new NuclearBallData(Team.enemy);
  }
  // Video apparatus object and functions and variables
  Color gameCamColor = Color.black;
  /// <summary>
  /// Stores the darkened base colour so UnflashGameCamColor can restore it.
  /// </summary>
  void SetGameCamColor(Color fullColor)
  {
    gameCamColor = swatch.darken(fullColor, .04f);
    gameCam.backgroundColor = gameCamColor;
  }
  /// <summary>
  /// The EMP flash applies swatch.darken with factor 3 to the stored colour; unflashing only
  /// restores when a flash is active.
  /// </summary>
  public void FlashGameCamColor()
  {
    gameCam.backgroundColor = swatch.darken(gameCamColor, 3f);
    gameCamEMPFlashed = true;
  }
  public void UnflashGameCamColor()
  {
    if (gameCamEMPFlashed) {
      gameCam.backgroundColor = gameCamColor;
      gameCamEMPFlashed = false;
    }
  }
  // VS Flash stuffs
  float vsFlashTimer = 1f;
  /// <summary>
  /// Ends the VS flash: the HUD appears, the life display is free to animate, and the timer is
  /// zeroed for the next match.
  /// </summary>
  void VsFlashToPreGame()
  {
    ball.gameState = PlayState.PreGame;
    vsFlash.End();
    ChangeOverlay(OverlayState.HUD);
    lifeDisplay.lerpHold = false;
    vsFlashTimer = 0f;
  }
  /// <summary>
  /// Refunds the current ball's full price and takes it out of scoreSpent, then falls back to a
  /// standard ball with nothing left refundable.
  /// </summary>
  void RefundCurrentBall()
  {
    PlayerData.RefundCredits(PriceCalc.Ball(ball.type));
    ui.SetCreditGain(PriceCalc.Ball(ball.type));
    scoreSpent -= PriceCalc.Ball(ball.type);
    ball.SetBallType(BallType.Standard);
    ballCreditsStillRefundable = 0;
  }
  void ProcessAfterAds()
  {
    if (adPaused) {
      // A finished ad revives the player with GetAdLives lives and the player's serve. EnemyScore
      // with endRoundTimer already past con.endroundDelay makes the next frame's
      // UpdateSpecialStates reset the ball and open the selector at once.
      if (adController.lastResult == AdResult.Finished) {
        Debug.Log(adController.lastResult);
        playerLives = GetAdLives();
        ball.gameState = PlayState.EnemyScore;
        playerPaddle.UnDie();
        enemyPaddle.UnDie();
        adController.lastResult = AdResult.None;
        turn = Team.player;
        adPaused = false;
        ChangeOverlay(OverlayState.HUD);
        endGameTimer = 0f;
        endRoundTimer = con.endroundDelay + 1f;
        lifeDisplay.SetData(playerLives, enemyLives, difficulty.match+1, NameGen.Roster[difficulty.match]);
        // The revived state is saved so a reload resumes after the continue.
        SaveLoad.SaveGame(this, ball, false);
        ui.SetAdButtonEnabled(true);
      } else if (adController.lastResult == AdResult.Failed || adController.lastResult == AdResult.Skipped) {
        Debug.Log(adController.lastResult);
        // A failed ad disables the button; a skipped ad leaves it enabled, so the player can try
        // again.
        if (adController.lastResult == AdResult.Failed) ui.SetAdButtonEnabled(false);
        adController.lastResult = AdResult.None;
        adPaused = false;
      }
    }
  }
  public int GetAdLives()
  {
    // Revival gives a fifth of the player's starting lives, rounded up: 12 gives 3 and 5 gives 1.
    return Mathf.CeilToInt(SkillCalc.lives(Team.player) / 5f);
  }
  string GetNextGameTip()
  {
    // A tip whose league or ball is not unlocked yet is replaced with an empty string and the
    // counter does not move, so that same tip is checked again next game.
    int currentTip = PlayerData.GetGameTipCounter();
    if (currentTip == con.GameTipReqMajor && !PlayerData.IsLeagueUnlocked(LeagueType.Major)) {
      currentTip = -1;
    }
    if (currentTip == con.GameTipReqPower && !PlayerData.IsBallUnlocked(BallType.Power)) {
      currentTip = -1;
    }
    if (currentTip == con.GameTipReqEMP && !PlayerData.IsBallUnlocked(BallType.EMP)) {
      currentTip = -1;
    }
    if (currentTip == con.GameTipReqGalactic && !PlayerData.IsLeagueUnlocked(LeagueType.Galactic)) {
      currentTip = -1;
    }
    if (currentTip < 0 || currentTip >= con.GameTip.Length) return string.Empty;
    PlayerData.AddGameTipCounter();
    string tip = con.GameTip[currentTip];
    // The tip text's LEFTRIGHT placeholder becomes the side of the current input mode.
    tip = tip.Replace("LEFTRIGHT", (menu.inputMode == InputSide.Right ? "right" : "left"));
    return tip;
  }
  public void ResetTouchStart()
  {
    for (int i = 0; i < touchPosAtTouchStart.Length; i++) {
      touchPosAtTouchStart[i].x = 0;
      touchPosAtTouchStart[i].y = 0;
    }
    for (int i = 0; i < paddlePosAtTouchStart.Length; i++) {
      paddlePosAtTouchStart[i].x = 0;
    }
  }
  /// <summary>
  /// Refunds 75% of the nuclear price, rounded, to the player when their ball's moneyBackIfLost is
  /// set and it is the player's turn: a price of 100 returns 75, also taken out of scoreSpent.
  /// </summary>
  public void RefundMostOfNuclearIfAppropriate()
  {
    if (playerNuclearBall.moneyBackIfLost && turn == Team.player) {
      int refund = Mathf.RoundToInt(PriceCalc.Ball(BallType.Nuclear)*0.75f);
      PlayerData.RefundCredits(refund);
      ui.SetCreditGain(refund);
      scoreSpent -= refund;
    }
  }
}
