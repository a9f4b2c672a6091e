// Stand-in of the Unity 4 engine API (UnityEngine): renderers, materials, meshes, cameras, particles,
// audio and the immediate-mode GUI. Nothing is drawn or heard: each part keeps its state, sounds
// print "sound: NAME" and GUI calls are kept for the host's "screen" command.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width = 64, height = 64;
        public float mipMapBias;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetColor(string property, Color value) { colors[property] = value; }
        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material() };
        bool instanced;

        // As in Unity, reading material or materials gives this renderer its own copies.
        public Material material
        {
            get { Instance(); return sharedMaterials[0]; }
            set { sharedMaterials[0] = value; instanced = false; }
        }
        public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
        public Material[] materials
        {
            // This returns the renderer's own array, so writing to one of its entries changes the
            // renderer. Unity returns a copy that has to be assigned back.
            get { Instance(); return sharedMaterials; }
            set { sharedMaterials = value; instanced = true; }
        }

        void Instance()
        {
            if (instanced) return;
            for (int i = 0; i < sharedMaterials.Length; i++)
                sharedMaterials[i] = sharedMaterials[i] == null ? new Material() : new Material(sharedMaterials[i]);
            instanced = true;
        }

        internal override void Copied() { sharedMaterials = (Material[])sharedMaterials.Clone(); }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
        public int[] triangles = new int[0];
        public void RecalculateBounds() { }
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }

        // Unity's plane primitive: 10 x 10 units in the XZ plane, 11 x 11 vertices.
        internal static Mesh Plane()
        {
            // Only vertices and UVs are filled, so this plane has no triangles, unlike Unity's
            // plane mesh.
            Mesh m = new Mesh { vertices = new Vector3[121], uv = new Vector2[121] };
            for (int i = 0; i < 121; i++)
            {
                m.vertices[i] = new Vector3(5 - i % 11, 0, 5 - i / 11);
                m.uv[i] = new Vector2(i % 11 / 10f, i / 11 / 10f);
            }
            return m;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public static class Graphics
    {
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The field of view is ignored and the direction is not normalized. For the screen
            // centre, 480,320 on the default 960x640 screen, the direction is rotation * (0,0,1).
            return new Ray(transform.position, transform.rotation * new Vector3(position.x / Screen.width - 0.5f, position.y / Screen.height - 0.5f, 1f));
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public Color startColor = Color.white;
        public float startSize = 1f;
        public float playbackSpeed = 1f;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public int particleCount { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; Children(withChildren, p => p.Play(true)); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; Children(withChildren, p => p.Stop(true)); }
        public void Pause(bool withChildren) { isPaused = true; Children(withChildren, p => p.Pause(true)); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { particleCount = 0; Children(withChildren, p => p.Clear(true)); }
        /// <summary>
        /// The count only grows until Clear is called, since particles have no lifetime here.
        /// </summary>
        public void Emit(int count) { particleCount += count; }

        void Children(bool withChildren, Action<ParticleSystem> act)
        {
            if (!withChildren) return;
            foreach (Transform child in transform)
            {
                ParticleSystem p = (ParticleSystem)child.gameObject.Find(typeof(ParticleSystem));
                if (p != null) act(p);
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public static class AudioListener { public static float volume = 1f; }

    public static class AudioSettings
    {
        /// <summary>
        /// This follows Time.time, which is scaled by Time.timeScale, whereas Unity's dspTime runs
        /// on the audio clock regardless of time scale.
        /// </summary>
        public static double dspTime { get { return Time.time; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        float endTime = -1;

        // Plays until stopped, or for the clip's length when it has one and does not loop.
        public bool isPlaying { get { return endTime >= 0 && (loop || clip == null || Time.time < endTime); } }

        public void Play() { PlayScheduled(AudioSettings.dspTime); }
        public void Play(ulong delay) { PlayScheduled(AudioSettings.dspTime + delay / 44100.0); }
        public void PlayDelayed(float delay) { PlayScheduled(AudioSettings.dspTime + delay); }
        public void PlayScheduled(double time)
        {
            endTime = (float)time + (clip == null ? 0 : clip.length / Math.Max(0.01f, Math.Abs(pitch)));
            Engine.Print("sound: " + name);
        }
        public void Stop() { endTime = -1; }
    }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextClipping { Overflow, Clip }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public FontStyle fontStyle;
        public Color color = Color.white;
    }

    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public TextClipping clipping;
    }

    /// <summary>Keeps what was drawn this frame, for the host's "screen" command.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;

        static void Keep(string kind, Rect r, string what)
        {
            Engine.gui.Add(string.Format("{0} {1:F0},{2:F0},{3:F0},{4:F0} a={5:F2} {6}", kind, r.x, r.y, r.width, r.height, color.a, what));
        }

        /// <summary>
        /// The style argument is ignored, so only the rectangle, the text and GUI.color's alpha are
        /// kept.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Keep("label", position, text); }
        public static void Box(Rect position, string text) { Keep("box", position, text); }
        public static void DrawTexture(Rect position, Texture image) { if (image != null) Keep("texture", position, image.name); }
    }
}
