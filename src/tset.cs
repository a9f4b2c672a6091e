/*
 * Sets one, two or three components of a transform's local scale, local Euler rotation, world
 * position or local position, and leaves the other components as they were. Each method reads the
 * property into a local Vector3, changes the chosen fields and writes the vector back in one
 * assignment. This is needed because Unity returns these properties as struct copies, and a field
 * of such a copy can't be assigned in place. Every operation has a Transform form and a GameObject
 * form that goes through o.transform; EMPShockControllerTrailer, for example, calls PosZ and RotZ
 * with a Transform and RotZ with a GameObject.
 */
using UnityEngine;

public class tset {

    /// <summary>
    /// Local scale is relative to the parent, so the size on screen also depends on every
    /// ancestor's scale. For example, ScaleX(t, 2) on (1, 3, 1) gives (2, 3, 1).
    /// </summary>
    public static void ScaleX(Transform t, float x) { Vector3 v = t.localScale; v.x = x; t.localScale = v; }
    public static void ScaleY(Transform t, float y) { Vector3 v = t.localScale; v.y = y; t.localScale = v; }
    /// <summary>
    /// The one-value XY form writes the same number to x and y and keeps z, so ScaleXY(t, 0.5f) on
    /// (1, 3, 4) gives (0.5, 0.5, 4). The two-value form sets x and y separately.
    /// </summary>
    public static void ScaleXY(Transform t, float xy) { Vector3 v = t.localScale; v.x = v.y = xy; t.localScale = v; }
    public static void ScaleXY(Transform t, float x, float y) { Vector3 v = t.localScale; v.x = x; v.y = y; t.localScale = v; }
    public static void ScaleZ(Transform t, float z) { Vector3 v = t.localScale; v.z = z; t.localScale = v; }
    /// <summary>
    /// With one value, ScaleAll makes the scale uniform. The three-value form overwrites every
    /// component, so the value it reads first is fully replaced.
    /// </summary>
    public static void ScaleAll(Transform t, float xyz) { Vector3 v = t.localScale; v.x = v.y = v.z = xyz; t.localScale = v; }
    public static void ScaleAll(Transform t, float x, float y, float z) { Vector3 v = t.localScale; v.x = x; v.y = y; v.z = z; t.localScale = v; }

    /// <summary>
    /// These are the same scale setters, reached through o.transform; a null o fails at that
    /// access, before anything is written.
    /// </summary>
    public static void ScaleX(GameObject o, float x) { Vector3 v = o.transform.localScale; v.x = x; o.transform.localScale = v; }
    public static void ScaleY(GameObject o, float y) { Vector3 v = o.transform.localScale; v.y = y; o.transform.localScale = v; }
    public static void ScaleXY(GameObject o, float xy) { Vector3 v = o.transform.localScale; v.x = v.y = xy; o.transform.localScale = v; }
    public static void ScaleXY(GameObject o, float x, float y) { Vector3 v = o.transform.localScale; v.x = x; v.y = y; o.transform.localScale = v; }
    public static void ScaleZ(GameObject o, float z) { Vector3 v = o.transform.localScale; v.z = z; o.transform.localScale = v; }
    public static void ScaleAll(GameObject o, float xyz) { Vector3 v = o.transform.localScale; v.x = v.y = v.z = xyz; o.transform.localScale = v; }
    public static void ScaleAll(GameObject o, float x, float y, float z) { Vector3 v = o.transform.localScale; v.x = x; v.y = y; v.z = z; o.transform.localScale = v; }


    /// <summary>
    /// Angles are in degrees about the local axes. The untouched components come from
    /// localEulerAngles, which Unity derives from the stored rotation. So they may read back as
    /// different but equivalent angles in the 0 to 360 range: after RotZ(t, -90), for example, z
    /// reads as 270.
    /// </summary>
    public static void RotX(Transform t, float x) { Vector3 v = t.localEulerAngles; v.x = x; t.localEulerAngles = v; }
    public static void RotY(Transform t, float y) { Vector3 v = t.localEulerAngles; v.y = y; t.localEulerAngles = v; }
    /// <summary>
    /// With one value, both x and y get that angle and z is kept.
    /// </summary>
    public static void RotXY(Transform t, float xy) { Vector3 v = t.localEulerAngles; v.x = v.y = xy; t.localEulerAngles = v; }
    public static void RotXY(Transform t, float x, float y) { Vector3 v = t.localEulerAngles; v.x = x; v.y = y; t.localEulerAngles = v; }
    /// <summary>
    /// Setting z alone turns the object within its local XY plane; EMPShockControllerTrailer uses
    /// it to give its flare a random angle from 0 to 360.
    /// </summary>
    public static void RotZ(Transform t, float z) { Vector3 v = t.localEulerAngles; v.z = z; t.localEulerAngles = v; }
    public static void RotAll(Transform t, float xyz) { Vector3 v = t.localEulerAngles; v.x = v.y = v.z = xyz; t.localEulerAngles = v; }
    public static void RotAll(Transform t, float x, float y, float z) { Vector3 v = t.localEulerAngles; v.x = x; v.y = y; v.z = z; t.localEulerAngles = v; }

    /// <summary>
    /// These are the rotation setters reached through o.transform, and they read back the angles in
    /// the same way.
    /// </summary>
    public static void RotX(GameObject o, float x) { Vector3 v = o.transform.localEulerAngles; v.x = x; o.transform.localEulerAngles = v; }
    public static void RotY(GameObject o, float y) { Vector3 v = o.transform.localEulerAngles; v.y = y; o.transform.localEulerAngles = v; }
    public static void RotXY(GameObject o, float xy) { Vector3 v = o.transform.localEulerAngles; v.x = v.y = xy; o.transform.localEulerAngles = v; }
    public static void RotXY(GameObject o, float x, float y) { Vector3 v = o.transform.localEulerAngles; v.x = x; v.y = y; o.transform.localEulerAngles = v; }
    public static void RotZ(GameObject o, float z) { Vector3 v = o.transform.localEulerAngles; v.z = z; o.transform.localEulerAngles = v; }
    public static void RotAll(GameObject o, float xyz) { Vector3 v = o.transform.localEulerAngles; v.x = v.y = v.z = xyz; o.transform.localEulerAngles = v; }
    public static void RotAll(GameObject o, float x, float y, float z) { Vector3 v = o.transform.localEulerAngles; v.x = x; v.y = y; v.z = z; o.transform.localEulerAngles = v; }


    /// <summary>
    /// Pos methods write the world position, so the result doesn't depend on the parent's
    /// placement; the PosLoc methods below write a position relative to the parent. For an object
    /// with no parent, the two give the same result.
    /// </summary>
    public static void PosX(Transform t, float x) { Vector3 v = t.position; v.x = x; t.position = v; }
    public static void PosY(Transform t, float y) { Vector3 v = t.position; v.y = y; t.position = v; }
    public static void PosXY(Transform t, float xy) { Vector3 v = t.position; v.x = v.y = xy; t.position = v; }
    public static void PosXY(Transform t, float x, float y) { Vector3 v = t.position; v.x = x; v.y = y; t.position = v; }
    /// <summary>
    /// EMPShockControllerTrailer calls PosZ(transform, -10000) on frames without a flash; x and y
    /// stay where they were.
    /// </summary>
    public static void PosZ(Transform t, float z) { Vector3 v = t.position; v.z = z; t.position = v; }
    public static void PosAll(Transform t, float xyz) { Vector3 v = t.position; v.x = v.y = v.z = xyz; t.position = v; }
    public static void PosAll(Transform t, float x, float y, float z) { Vector3 v = t.position; v.x = x; v.y = y; v.z = z; t.position = v; }

    /// <summary>
    /// These are the world-position setters reached through o.transform.
    /// </summary>
    public static void PosX(GameObject o, float x) { Vector3 v = o.transform.position; v.x = x; o.transform.position = v; }
    public static void PosY(GameObject o, float y) { Vector3 v = o.transform.position; v.y = y; o.transform.position = v; }
    public static void PosXY(GameObject o, float xy) { Vector3 v = o.transform.position; v.x = v.y = xy; o.transform.position = v; }
    public static void PosXY(GameObject o, float x, float y) { Vector3 v = o.transform.position; v.x = x; v.y = y; o.transform.position = v; }
    public static void PosZ(GameObject o, float z) { Vector3 v = o.transform.position; v.z = z; o.transform.position = v; }
    public static void PosAll(GameObject o, float xyz) { Vector3 v = o.transform.position; v.x = v.y = v.z = xyz; o.transform.position = v; }
    public static void PosAll(GameObject o, float x, float y, float z) { Vector3 v = o.transform.position; v.x = x; v.y = y; v.z = z; o.transform.position = v; }


    /// <summary>
    /// Local position is measured in the parent's space, so it is scaled and rotated by the parent.
    /// Under an unrotated parent scaled by 2, PosLocX(t, 1) puts the object 2 world units along x
    /// from the parent's origin.
    /// </summary>
    public static void PosLocX(Transform t, float x) { Vector3 v = t.localPosition; v.x = x; t.localPosition = v; }
    public static void PosLocY(Transform t, float y) { Vector3 v = t.localPosition; v.y = y; t.localPosition = v; }
    public static void PosLocXY(Transform t, float xy) { Vector3 v = t.localPosition; v.x = v.y = xy; t.localPosition = v; }
    public static void PosLocXY(Transform t, float x, float y) { Vector3 v = t.localPosition; v.x = x; v.y = y; t.localPosition = v; }
    public static void PosLocZ(Transform t, float z) { Vector3 v = t.localPosition; v.z = z; t.localPosition = v; }
    public static void PosLocAll(Transform t, float xyz) { Vector3 v = t.localPosition; v.x = v.y = v.z = xyz; t.localPosition = v; }
    public static void PosLocAll(Transform t, float x, float y, float z) { Vector3 v = t.localPosition; v.x = x; v.y = y; v.z = z; t.localPosition = v; }

    /// <summary>
    /// These are the local-position setters reached through o.transform; like the others, they
    /// change only the named components.
    /// </summary>
    public static void PosLocX(GameObject o, float x) { Vector3 v = o.transform.localPosition; v.x = x; o.transform.localPosition = v; }
    public static void PosLocY(GameObject o, float y) { Vector3 v = o.transform.localPosition; v.y = y; o.transform.localPosition = v; }
    public static void PosLocXY(GameObject o, float xy) { Vector3 v = o.transform.localPosition; v.x = v.y = xy; o.transform.localPosition = v; }
    public static void PosLocXY(GameObject o, float x, float y) { Vector3 v = o.transform.localPosition; v.x = x; v.y = y; o.transform.localPosition = v; }
    public static void PosLocZ(GameObject o, float z) { Vector3 v = o.transform.localPosition; v.z = z; o.transform.localPosition = v; }
    public static void PosLocAll(GameObject o, float xyz) { Vector3 v = o.transform.localPosition; v.x = v.y = v.z = xyz; o.transform.localPosition = v; }
    public static void PosLocAll(GameObject o, float x, float y, float z) { Vector3 v = o.transform.localPosition; v.x = x; v.y = y; v.z = z; o.transform.localPosition = v; }
}
