using UnityEngine;

/// <summary>
/// Shared colour palette plus simple colour adjustments.
/// </summary>
public class swatch  {


    public static Color     pink = new Color(1.0f,0,0.605f),    //Paddle color of prestigious paddle, and color of Star's Ball at max gamespeed
                            blue = new Color(0,0.828f,1.0f),    //A blue
                            green = new Color(0.687f,1.0f,0.0f),    //A green
                            orange = new Color(1.0f,0.45f,0),   //An orange
                            disabledBlue = new Color(0, 0.2484f, 0.3f),  //Disabled button color for blue buttons
                            paddleBlue = new Color(0, 0.828f, 1f),
                            paddleGreen = new Color(0,1,0);

    /// <summary>
    /// Color is a struct, so the caller's value is not modified.
    /// </summary>
    public static Color alphaSet(Color col, float alpha) {
        col.a = alpha;

        return col;
    }

    /// <summary>
    /// lerpFactor 0 keeps the colour, 1 gives white; alpha is unchanged.
    /// </summary>
    public static Color brighten(Color col, float lerpFactor) {
        return new Color(
            Mathf.Lerp(col.r, 1, lerpFactor),
            Mathf.Lerp(col.g, 1, lerpFactor),
            Mathf.Lerp(col.b, 1, lerpFactor),
            col.a
            );
    }

    /// <summary>
    /// Multiplies RGB only; factor 0.5 turns (1, 0.45, 0) into (0.5, 0.225, 0).
    /// </summary>
    public static Color darken(Color col, float factor) {
        return new Color(
            col.r * factor,
            col.g * factor,
            col.b * factor,
            col.a
            );
    }

}
