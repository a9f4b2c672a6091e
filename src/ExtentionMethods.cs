using UnityEngine;

//Specific extention methods
public static class ExtentionMethods {

    // Resize this vector to a specific length.
    public static Vector2 Resize(this Vector2 vec, float newMagnitude) {
        // A zero vector stays zero after Normalize, so the result is zero whatever newMagnitude
        // is.
        vec.Normalize();
        vec.x *= newMagnitude;
        vec.y *= newMagnitude;
        return vec;
    }
		public static float Bind (this float value, float low, float high) {
				// Clamps value to [low, high]; if low is greater than high the result is low.
				return Mathf.Max(low, Mathf.Min(high, value));
		}

    // Returns a copy of col with its alpha set; same as swatch.alphaSet(col, alpha).
    public static Color alphaSet(this Color col, float alpha) {
        return swatch.alphaSet(col, alpha);
    }
}
