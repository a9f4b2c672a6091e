using UnityEngine;
using System.Globalization;

public class tools  {
    /*
     *  THE TOOL SHACK
     *  A global class with commonly needed tasks like distance, angle, and lerp.
     */

    //Distance between two points
    public static float Dist(float x1, float y1 ,float x2, float y2) {
        return  Mathf.Sqrt((x1-x2)*(x1-x2)+(y1-y2)*(y1-y2));
    }

    //Angle from one point to another point
    public static float Angle(float x1, float y1, float x2, float y2) {

        // Result in radians, pointing from the second point toward the first.
        return Mathf.Atan2(y1 - y2, x1 - x2);


    }

    private static float LerpTime(float speed) {

        // Scales a per-frame blend factor tuned at 60 fps by the real frame time, capped at three
        // frames' worth so long frames do not overshoot. Example: speed 0.1 at 30 fps gives 0.2.
        float s = speed * Time.deltaTime * 60f;
        return Mathf.Min(s, speed * 3f);
    }
    public static float Scale(float startA, float startB, float endA, float endB, float startValue) {

        // Maps startValue from the range [startA, startB] into [endA, endB], clamped at both ends
        // by InverseLerp.
        return Mathf.Lerp(endA, endB, Mathf.InverseLerp(startA, startB, startValue));

    }

    //Lerp between two floats by a constant speed
    public static float Lerp(float a, float b, float speed) {

        float s = speed * Time.deltaTime * 60f;
        s = Mathf.Min(s, speed * 3f);

        return Mathf.Lerp(a, b, s);
    }

    //Lerp between two floats by a constant speed, scaled by an extra factor
    public static float LerpWithFactor(float a, float b, float speed, float factor) {

        return Mathf.Lerp(a, b, LerpFactor(speed, factor));

    }
    public static Vector2 LerpWithFactor(Vector2 a, Vector2 b, float speed, float factor) {
        return Vector2.Lerp(a, b, LerpFactor(speed, factor));
    }


    private static float LerpFactor(float speed, float factor) {
        float s = speed * Time.deltaTime * factor * 60f;

        // The cap ignores factor, so a large factor hits speed times 3 sooner.
        return Mathf.Min(s, speed * 3f);
    }

    //Lerp between two doubles by a constant speed
    public static double DoubleLerp(double a, double b, double speed) {
        double s = speed * Time.deltaTime * 60f;
        // Unlike Mathf.Lerp this is not clamped, so s above 1 overshoots b.
        s = System.Math.Min(s, speed * 3f);

        double diff = b - a;
        return (diff * s) + a;
    }

    //Lerp between two Vector2's by a constant speed
    public static Vector2 Lerp(Vector2 a, Vector2 b, float speed) {

        return Vector2.Lerp(a, b, LerpTime(speed));

    }

    //Lerp between two Vector3's by a constant speed
    public static Vector3 Lerp(Vector3 a, Vector3 b, float speed) {

        return Vector3.Lerp(a, b, LerpTime(speed));

    }

    //Lerp between two Quaternions by a constant speed
    public static Quaternion Lerp(Quaternion a, Quaternion b, float speed) {
        return Quaternion.Lerp(a, b, LerpTime(speed));
    }

    public static float bioSpeedConversion(float bioFactor) {
        return bioFactor;
    }

    public static float bioLerpConversion(float bioFactor) {

        //Special case for when the value is close to 1
        if (bioFactor > 0.99f) {
            return 1f;
        }

        if (bioFactor < 0.6f) {
            return Mathf.Lerp(0.02f, 0.04f, Mathf.InverseLerp(0, 0.6f, bioFactor));
        } else if (bioFactor < 0.9f) {
            // Starts at 0.041, not 0.04, so there is a small jump at 0.6.
            return Mathf.Lerp(0.041f, 0.1f, Mathf.InverseLerp(0.6f, 0.9f, bioFactor));
        } else if (bioFactor < 0.99f) {
            return Mathf.Lerp(0.1f, 0.99f, Mathf.InverseLerp(0.9f, 0.99f, bioFactor));
        }

        return 1f;
    }

    public static void GCCollectInGame() {
        // Optimized mode lets the runtime skip the collection if it judges it unneeded.
        System.GC.Collect(2, System.GCCollectionMode.Optimized);
    }

    public static void GCCollectForced() {
        System.GC.Collect(2, System.GCCollectionMode.Forced);
    }

    public static string Commafy(int number) {
        return number.ToString("N0", CultureInfo.InvariantCulture);
    }


}
