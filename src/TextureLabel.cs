/*
 * Builds a line of text from one textured plane per character, made children of this object, with
 * each plane showing a slice of one glyph atlas. Reset does the work: it destroys the previous
 * letters, maps each plane to its glyph's slice, sizes the plane, and then centres the planes on
 * the parent. Start and every assignment to Text call Reset. SetColor stores the colour so that
 * each rebuild applies it again.
 */
using System;
using UnityEngine;

public class TextureLabel : MonoBehaviour {

    public bool Visible;
    public Material CharacterTexture;

    private GameObject[] letterObj;

    [SerializeField]
    private string text = string.Empty;
    /// <summary>
    /// Holds the last SetColor value so that Reset can apply it to rebuilt letters.
    /// </summary>
    private Color col;

    /// <summary>
    /// Dividing pixels by pixWidth turns them into U coordinates; dividing by pixHeight turns them
    /// into plane scale, with the height fixed at 1.
    /// </summary>
    private float pixWidth = 2048;
    private float pixHeight = 64;

    public string Text {
        get {
            return text;
        }
        // Every assignment rebuilds all the letters, even when the value is unchanged.
        set {
            text = value;
            Reset();
        }
    }

    // Use this for initialization
    void Start() {
        Reset();
    }

    // Update is called once per frame
    void Update() {

    }

    private void Reset() {

        if (letterObj != null) {
            for (int i = 0; i < letterObj.Length; i++) {
                // Reading MeshFilter.mesh gave each letter its own mesh copy, which is not
                // destroyed with the GameObject, so it is destroyed here separately.
                UnityEngine.Object.Destroy(letterObj[i].GetComponent<MeshFilter>().mesh);
                UnityEngine.Object.Destroy(letterObj[i]);
            }
        }

        // Create the letters.
        letterObj = new GameObject[text.Length];

        float[] spacingArr = new float[text.Length];
        float totalSpacing = 0;

        // Lower-cased so that capitals use the small-letter glyphs.
        char[] textLetters = text.ToLower().ToCharArray();

        for (int i = 0; i < letterObj.Length; i++) {

            letterObj[i] = GameObject.CreatePrimitive(PrimitiveType.Plane);
            GameObject letter = letterObj[i];

            // Removes the collider that CreatePrimitive adds, so the letters take no part in
            // physics.
            UnityEngine.Object.Destroy(letter.collider);

            // Set this letter's texture.
            letter.renderer.material = CharacterTexture;

            Vector3 data = letterData(textLetters[i]);

            // This changes the atlas texture itself, which every letter shares.
            letter.renderer.sharedMaterial.mainTexture.mipMapBias = -0.5f;

            // Set this letter's parent to ourselves.
            letter.transform.parent = transform;
            letter.transform.localPosition = new Vector3(0,0,0);
            
            // Apply scale and offset to UV.
            float scaleVal = getScale(data);
            float offsetVal = getOffset(data);
            
            Mesh mesh = letter.GetComponent<MeshFilter>().mesh;
            Vector2[] uvs = null;

            uvs = mesh.uv;
            // Only the U coordinates are rewritten: every U is scaled into the glyph's slice, so each
            // plane shows that slice of the atlas at full height. Example: 'a' gives offset 0 and
            // scale 75/2048, about 0.037.
            for (int j = 0; j < uvs.Length; j++) uvs[j].x = offsetVal + uvs[j].x * scaleVal;
            mesh.uv = uvs;
            mesh.RecalculateBounds();
            // Set our scale.
            float widthVal = getWidth(data);
            // Width keeps the slice's pixel proportions at height 1: 'a' comes out 75/64, about
            // 1.17, wide.
            letter.transform.localScale = new Vector3(widthVal, 1, 1);
            
            // Store the spacing.
            float spacingVal = getSpacing(data);
            spacingArr[i] = spacingVal;
            totalSpacing += spacingVal;

        }

        // Starts left by half of the total advance; each letter then sits at the running sum. For
        // "hi", the advances 35/64 and 16/64 add up to about 0.80, so 'h' is placed at -0.40 and
        // 'i' at about 0.15.
        float spacingIter = -totalSpacing/2;

        for(int i = 0; i < letterObj.Length; i++ ) {

            letterObj[i].transform.localPosition = new Vector3(spacingIter,0,0);
            spacingIter += spacingArr[i];

        }

        SetColor(col);
    }

    /// <summary>
    /// In the result, x is the glyph's width in atlas pixels, y its left column and z the advance
    /// to the next letter. Any character not listed, such as a digit, gets zero for all three: a
    /// zero-width plane with every U at 0 and no advance.
    /// </summary>
    private Vector3 letterData(char letter) {

        switch (letter) {
                case ' ':
                return new Vector3(1, 2048, 20);
                case 'a':
                return new Vector3(75, 0, 35);
                case 'b':
                return new Vector3(75, 75, 35);
                case 'c':
                return new Vector3(67, 152, 28);
                case 'd':
                return new Vector3(67, 219, 35);
                case 'e':
                return new Vector3(67, 294, 28);
                case 'f':
                return new Vector3(63, 365, 27);
                case 'g':
                return new Vector3(71, 428, 33);
                case 'h':
                return new Vector3(70, 503, 35);
                case 'i':
                return new Vector3(52, 588, 16);
                case 'j':
                return new Vector3(62, 639, 25);
                case 'k':
                return new Vector3(68, 701, 33);
                case 'l':
                return new Vector3(56, 779, 26);
                case 'm':
                return new Vector3(84, 832, 47);
                case 'n':
                return new Vector3(72, 925, 35);
                case 'o':
                return new Vector3(68, 1002, 35);
                case 'p':
                return new Vector3(67, 1077, 33);
                case 'q':
                return new Vector3(68, 1149, 35);
                case 'r':
                return new Vector3(70, 1223, 34);
                case 's':
                return new Vector3(65, 1298, 30);
                case 't':
                return new Vector3(59, 1371, 28);
                case 'u':
                return new Vector3(70, 1431, 36);
                case 'v':
                return new Vector3(63, 1511, 26);
                case 'w':
                return new Vector3(81, 1570, 47);
                case 'x':
                return new Vector3(68, 1663, 31);
                case 'y':
                return new Vector3(68, 1734, 35);
                case 'z':
                return new Vector3(66, 1807, 29);
        }

        return new Vector3();
    }

    private float getOffset(Vector3 data) {
        return data.y / pixWidth;
    }

    private float getScale(Vector3 data) {
        return data.x / pixWidth;
    }

    private float getWidth(Vector3 data) {
        return data.x / pixHeight;
    }

    private float getSpacing(Vector3 data) {
        return data.z / pixHeight;
    }

    public void SetColor(Color newColor) {
        col = newColor;
        if (letterObj != null && letterObj.Length > 0) {
            // Only the first letter's sharedMaterial is written; when text is empty, only the
            // stored colour changes.
            letterObj[0].renderer.sharedMaterial.SetColor("_Color", newColor);
        }
    }

}
