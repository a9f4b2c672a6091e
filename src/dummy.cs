/*
 * Declares game-wide enumerations for modes, states, types, sounds and save keys, plus an empty
 * Dummy class with no members. Every enum here is int-based with explicit values, so reordering
 * members does not change their numbers.
 */
using UnityEngine;

class Dummy {
}

public enum ADCVideoZoneType {
	None = 0,
	Interstitial = 1,
	V4VC  = 2,
};


public enum AIMode {
	Centered	= 0,
	Idle		= 1,
	Prediction	= 2,
	Follow		= 3,
	Launching	= 4,
	Apathy		= 5,
};

public enum AdResult {
	None		= 0,
	Failed      = 1,
	Skipped		= 2,
	Finished	= 3,
};

public enum ArcType {
	MinorLeague = 0,
	SectorLeague = 1,
	HomeMenu = 2,
}

public enum BallMoveType {
	still = 0,
	towardPlayer = 1,
	towardEnemy = 2,
}

public enum BallType {
	Standard = 0,
	Clown = 1,
	Bio = 2,
	Power = 3,
	EMP = 4,
	Nuclear = 5,
}

public enum CurveLaunchStage {
	NotLaunching = 0,
	MovingToLaunchPrep = 1,
	MovingToLaunch = 2,
};

public enum GameState {
	NotDisplayed = 0,
	Running		 = 1,
};

public enum InputMode {
	Mouse			= 0,
	Touch			= 1,
	HalfTouch		= 2,
	Tilt			= 3,
};

public enum InputSide {
	Right = 0,
	Left = 1,
}

public enum InterfaceType {
	/// <summary>
	/// Values 0 to 7 pair one-to-one with OverlayState (GameHUD with HUD, GameBallpick with
	/// BallSelect, ContiuePlaying with Continue, and so on). GameTip = 8 has no OverlayState
	/// counterpart.
	/// </summary>
	None		=0,
	GameHUD		=1,
	GamePause	=2,
	GameBallpick=3,
	GameCredits	=4,
	NewBall		=5,
	ContiuePlaying=6,
	Fivestar    =7,
	GameTip     =8,
};

/// <summary>
/// WallController.SetLevelMode switches on all five members; a new member would leave the wall's
/// line flags unchanged.
/// </summary>
public enum LeagueType {
	Minor=0,
	Major=1,
	Global=2,
	Sector=3,
	Galactic=4,
};

public enum LoadSubset {
	CurGame=0,
	Roster=1,
	AI=2,
	Difficulty=3,
	Splortches=4,
};

public enum MenuBackState {
	Menu	= 0,
	Gameplay= 1,
};

public enum MenuCamPosition {
	/// <summary>
	/// Values 1 to 9 match MenuMode name for name, so an int cast between the two enums keeps the
	/// same-named member; Startup = 0 exists only here.
	/// </summary>
	Startup = 0,
	Main	= 1,
	Info	= 2,
	Options	= 3,
	Upgrade	= 4,
	League	= 5,
	ZoomOut = 6,
	BallUpgrade	= 7,
	PaddleUpgrade	= 8,
	UnlockLeague	= 9,
};

public enum MenuMode {
	/// <summary>
	/// MenuMode starts at 1, so default(MenuMode), which is also the value of an unassigned field,
	/// is 0 and matches no named member.
	/// </summary>
	Main	= 1,
	Info	= 2,
	Options	= 3,
	Upgrade	= 4,
	League	= 5,
	ZoomOut = 6,
	BallUpgrade	= 7,
	PaddleUpgrade	= 8,
	UnlockLeague	= 9,
}

public enum MusicType {
	None	= 0,
	Menu	= 1,
	Beat	= 2,
};

public enum OverlayState {
	None		= 0,
	HUD			= 1,
	Pause		= 2,
	BallSelect	= 3,
	CreditsEarned=4,
	NewBall		=5,
	Continue	=6,
	Fivestar	=7,
};

public enum PaddleRotateState {
	NotRotating	= 0,
	Left		= 1,
	Right		= 2,
};

public enum PlayState {
	VsFlash			= 0,
	PreGame			= 1,
	PreLaunch		= 2,
	InPlay			= 3,
	PlayerScore		= 4,
	EnemyScore		= 5,
	PlayerVictory	= 6,
	PlayerDefeat	= 7,
};

public enum SavedataType
{
	None					= 0,
	/// <summary>
	/// League keys come in two runs of five in LeagueType order, 1–5 and then 6–10 for progress, so
	/// a LeagueType value plus 1 or plus 6 lands on the matching key.
	/// </summary>
	LeagueMinor				= 1,
	LeagueMajor				= 2,
	LeagueGlobal			= 3,
	LeagueSector			= 4,
	LeagueGalactic			= 5,
	LeagueMinorProgress		= 6,
	LeagueMajorProgress		= 7,
	LeagueGlobalProgress	= 8,
	LeagueSectorProgress	= 9,
	LeagueGalacticProgress	= 10,
	/// <summary>
	/// The unlock order here is Clown, EMP, Bio, Power, Nuclear, while BallType orders them Clown,
	/// Bio, Power, EMP, Nuclear, so BallType values do not map onto this block by a single offset.
	/// </summary>
	UnlockClown				= 11,
	UnlockEMP				= 12,
	UnlockBio				= 13,
	UnlockPower				= 14,
	UnlockNuclear			= 15,
	BallClownFreq			= 16,
	BallClownSpeed			= 17,
	BallEMPPosition			= 18,
	BallEMPMotion			= 19,
	BallBioEffect			= 20,
	BallBioDuration			= 21,
	BallPowerSpeed			= 22,
	BallPowerCurve			= 23,
	BallNuclearCost			= 24,
	BallNuclearResist		= 25,
	PaddleSize				= 26,
	PaddleReaction			= 27,
	PaddleSpin				= 28,
	PaddleShields			= 29,
	PaddleLives				= 30,
	PaddleCreditRate		= 31,
	Credits					= 32,
	ArclordMinor			= 33,
	ArclordSector			= 34,
	ArclordMainMenu			= 35,
	BallIntroClown			= 36,
	BallIntroBio			= 37,
	BallIntroPower			= 38,
	BallIntroEMP			= 39,
	BallIntroNuclear		= 40,
	PostGameMenuLaunchCount	= 41,
	LaunchCount				= 42,
	FivestarGiven			= 43,
	InitialMessageShown		= 44,
	GameTipCounter          = 45,
	CreditsHighscore        = 46,
};

public enum ScoreType {
	NormalHit = 0,
	CenterHit = 1,
	SmallCurve = 2,
	MediumCurve = 3,
	HeavyCurve = 4,
	RoundVictory = 5,
};

/// <summary>
/// Values index AudioManager.sound, so these numbers must match the slots filled in Start.
/// </summary>
public enum SoundType 
{
	None				= 0,
	IntroSwoosh			= 1,
	Select1				= 2,
	Select2				= 3,
	Select3				= 4,
	Select4				= 5,
	Swoosh1				= 6,
	Swoosh2				= 7,
	Swoosh3				= 8,
	Unlock				= 9,
	VolumeTick			= 10,
	CrowdAmbient		= 11,
	Cheers				= 12,
	CheersFull			= 13,
	Aww					= 14,
	IntroRiser			= 15,
	Score				= 16,
	ScoreVictory		= 17,
	ScoreEnemy			= 18,
	BallHitPlayer		= 19,
	BallHitEnemy		= 20,
	BallHitWall			= 21,
	Detonation			= 22,
	BioHitPlayer		= 23,
	BioHitEnemy			= 24,
	BioHitWall			= 25,
	ClownHitPlayer		= 26,
	ClownHitEnemy		= 27,
	ClownHitWall		= 28,
	PowerHitPlayer		= 29,
	PowerHitEnemy		= 30,
	PowerHitWall		= 31,
	NuclearHitPlayer	= 32,
	NuclearHitEnemy		= 33,
	NuclearHitWall		= 34,
	EMPHitPlayer		= 35,
	EMPHitEnemy			= 36,
	EMPHitWall			= 37,
	Disabled			= 38,
	ScoreScroll			= 39,
	Swoosh4				= 40,
	Swoosh5				= 41,
	/// <summary>
	/// BioInfection = 42 is the highest value, so an array indexed by these values needs at least
	/// 43 slots.
	/// </summary>
	BioInfection 		= 42,
};


public enum SpinType {
	SlowFlat	= 0,
	PreLaunch	= 1,
	Launched	= 2,
	Sticky		= 3,
}

public enum Team {
	player	= 0,
	enemy	= 1,
}

public enum UpgradeType {
	/// <summary>
	/// Ten ball upgrades, two per ball type, come first, then six paddle upgrades. Their order
	/// differs from SavedataType's 16–31 block (ReactionTime is 11 here, PaddleReaction is 27
	/// there), so the two enums do not map by a fixed offset.
	/// </summary>
	ClownAI			= 0,
	ClownThrusters	= 1,
	EMPMagnitude	= 2,
	EMPEffects		= 3,
	PowerThrusters	= 4,
	PowerStun		= 5,
	BioCorrosion	= 6,
	BioReplication	= 7,
	NuclearCost		= 8,
	NuclearResist	= 9,
	PaddleSpin		= 10,
	ReactionTime	= 11,
	CreditRate		= 12,
	PaddleSize		= 13,
	Lives			= 14,
	PaddleShields	= 15,
}

public enum WallSide {
	Top		= 0,
	Bottom	= 1,
	Left	= 2,
	Right	= 3,
}
