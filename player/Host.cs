// The start program's commands: each script line feeds input, runs frames or prints what the
// game holds, as the host of a Unity game would.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

public class Host
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    Vector2 pointer, delta;
    TouchPhase? touch;

    public void Start()
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene("Splash");
    }

    bool TouchPlatform { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }

    public void Frame()
    {
        Input.mousePosition = pointer;
        // Touches are reported only on Android or iPhone; elsewhere the array is empty and only
        // the mouse fields move.
        Input.touches = touch == null || !TouchPlatform ? new Touch[0] :
            new[] { new Touch { fingerId = 0, position = pointer, deltaPosition = delta, deltaTime = 1f / 60f, phase = touch.Value } };
        Engine.Frame();
        delta = new Vector2(0, 0);
        // After each frame, Began or Moved becomes Stationary and Ended becomes none, so each
        // phase is seen for exactly one frame.
        touch = touch == TouchPhase.Ended ? null : touch == null ? null : (TouchPhase?)TouchPhase.Stationary;
    }

    /// <summary>
    /// Stops early once quit is requested.
    /// </summary>
    void Frames(int n) { for (int i = 0; i < n && !Engine.QuitRequested; i++) Frame(); }

    // Screen points are given from the top left, as the "screen" command prints GUI rects.
    void Point(string x, string y)
    {
        // Flips y: with a 480-high screen, "tap 10 30" puts the pointer at (10, 450).
        Vector2 p = new Vector2(float.Parse(x, CultureInfo.InvariantCulture), Screen.height - float.Parse(y, CultureInfo.InvariantCulture));
        // The step from the previous pointer, reported for one frame only.
        delta = p - pointer;
        pointer = p;
    }

    void Press() { Input.mouseHeld = true; touch = TouchPhase.Began; Frame(); }
    void Release() { Input.mouseHeld = false; touch = TouchPhase.Ended; Frame(); }

    public void Do(string line)
    {
        // Everything after '#' is dropped, so no argument can contain '#'.
        int hash = line.IndexOf('#');
        string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            case "wait":
                // A trailing s means seconds at 60 frames each: "wait 1.5s" runs 90 frames, "wait
                // 10" runs 10.
                Frames(w[1].EndsWith("s") ? (int)Math.Round(float.Parse(w[1].TrimEnd('s'), CultureInfo.InvariantCulture) * 60) : int.Parse(w[1]));
                break;
            case "click":
                // Aims at an object by name instead of the pointer; it is cleared afterwards so
                // later taps use the pointer again.
                Engine.Pointer = rest;
                Press();
                Release();
                Engine.Pointer = null;
                break;
            case "tap": Point(w[1], w[2]); Press(); Release(); break;
            case "press": Point(w[1], w[2]); Press(); break;
            case "move": Point(w[1], w[2]); if (touch != null) touch = TouchPhase.Moved; Frame(); break;
            case "release": Release(); break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
                Input.keysHeld.Add(key);
                Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
                Input.keysHeld.Remove(key);
                // One more frame with the key up, so its release is seen.
                Frame();
                break;
            case "focus": Engine.Focus(w[1] == "on"); break;
            case "ad": Advertisement.nextResult = (ShowResult)Enum.Parse(typeof(ShowResult), w[1]); break;
            // The last word is the member path, and the words before it, spaces and all, name the
            // object.
            case "show": Engine.Print(Show(string.Join(" ", w.Skip(1).Take(w.Length - 2)), w[w.Length - 1])); break;
            case "screen": foreach (string g in Engine.LastGui) Engine.Print(g); break;
            // Words before the first one holding '=' name the object and, last, the component
            // type; the rest are field=value pairs.
            case "add": Add(w.Skip(1).TakeWhile(s => !s.Contains("=")).ToArray(), w.Skip(1).Where(s => s.Contains("=")).ToArray()); break;
            case "quit": Engine.QuitRequested = true; break;
            default: Engine.Print("unknown command: " + w[0]); break;
        }
    }

    static Type TypeNamed(string name)
    {
        // Game types come first, then engine types by short name, so "Time" becomes
        // UnityEngine.Time.
        return typeof(PlayerData).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
    }

    static Component Part(GameObject go, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    public static string Show(string objectName, string path)
    {
        GameObject go = Engine.Named(objectName);
        if (go == null) return "show: no object " + objectName;
        string[] p = path.Split('.');
        // A static engine class (Time, AudioListener) gives its static members.
        Type first = TypeNamed(p[0]);
        bool statics = !typeof(Component).IsAssignableFrom(first);
        object v = statics ? null : Part(go, first);
        // A null along the path ends the walk and prints as empty.
        for (int i = 1; i < p.Length && (v != null || statics); i++)
        {
            MemberInfo m = null;
            // DeclaredOnly plus the base-type walk finds private members of base classes, which
            // one lookup on the derived type would miss.
            BindingFlags f = (statics ? BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic : Any) | BindingFlags.DeclaredOnly;
            for (Type t = statics ? first : v.GetType(); m == null && t != null; t = t.BaseType)
                m = (MemberInfo)t.GetField(p[i], f) ?? t.GetProperty(p[i], f);
            statics = false;
            if (m == null) return "show: no member " + p[i];
            v = m is FieldInfo ? ((FieldInfo)m).GetValue(v) : ((PropertyInfo)m).GetValue(v);
        }
        string text = v is IEnumerable && !(v is string) ? string.Join(", ", ((IEnumerable)v).Cast<object>()) : v + "";
        return objectName + " " + path + " = " + text;
    }

    void Add(string[] names, string[] fields)
    {
        GameObject go = GameObject.Find(string.Join(" ", names.Take(names.Length - 1)));
        Engine.Attach(go, TypeNamed(names[names.Length - 1]), c =>
        {
            foreach (string f in fields)
            {
                // Splits at the first '=' only, so a value may itself hold '='.
                string[] kv = f.Split(new[] { '=' }, 2);
                FieldInfo field = c.GetType().GetField(kv[0], Any);
                field.SetValue(c, Value(field.FieldType, kv[1]));
            }
        });
    }

    static object Value(Type type, string text)
    {
        // Commas separate parts: "1,0,0" as a Color is opaque red.
        string[] parts = text.Split(',');
        Func<int, float> n = i => float.Parse(parts[i], CultureInfo.InvariantCulture);
        // Each element gets a single comma part, so array elements cannot be vectors or colours.
        if (type.IsArray) return ToArray(type.GetElementType(), parts);
        if (type == typeof(Vector3)) return new Vector3(n(0), n(1), n(2));
        if (type == typeof(Color)) return new Color(n(0), n(1), n(2), parts.Length > 3 ? n(3) : 1f);
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(GameObject)) return GameObject.Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Part(GameObject.Find(text), type);
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = text;
            return asset;
        }
        if (type == typeof(GUIStyle)) return new GUIStyle { name = text };
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static Array ToArray(Type element, string[] parts)
    {
        Array a = Array.CreateInstance(element, parts.Length);
        for (int i = 0; i < parts.Length; i++) a.SetValue(Value(element, parts[i]), i);
        return a;
    }
}
