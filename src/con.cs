using UnityEngine;

public class con {

    /// <summary>
    /// Indices into GameTip for tips gated by a requirement.
    /// </summary>
    public const int GameTipReqMajor = 6,
                    GameTipReqPower = 7,
                    GameTipReqEMP = 8,
                    GameTipReqGalactic = 9;

	//Positions of player/enemy, relative to screen space (for whatever application, eg: tween oon ball)
    public static float playerz = 2.7f,
                        enemyz = 17f,
                        wallx = 7.5f,
                        wally = 4.5f;

    /// <summary>
    /// Number of balls, shared game-wide.
    /// </summary>
    public static int ballCount = 9;

    //Default alpha of the paddle from the wall, Oldgame 3D paddle max
    public static float paddleMaxAlpha = 2f,
                        slowMotionSpeed = 0.1f;

    //Time before starting a round again after scoring.
    public static float scoreDelay = 5f;

    //Size of particles that hit the wall.  Changes when a missle is active.
    public static float wallLineParticleSize = 0.4f;

    public static float endroundDelay = 3f;


    //Tips
    public static string[] GameTip =    {
                                            "Slide LEFTRIGHT thumb anywhere to move paddle",
                                            "You can refund upgrades at full price",
                                            "To win a tournament, defeat ten opponents in a row", 
                                            "Giving the ball a good spin is the most useful skill in the game",
                                            "AI opponents are randomly generated.  They will often seem unbalanced.\nThis is normal.",
                                            string.Empty, 
                                            "The faster the ball moves, the less effective your spin will be",
                                            "Used correctly, the Power Ball is very effective",
                                            "The EMP Ball and the Nuclear Ball make a powerful combo",
                                            "The mighty Arclord is known for his near immunity to nuclear blasts" };

}
