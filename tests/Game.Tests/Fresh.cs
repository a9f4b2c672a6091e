using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new run of the game: every static of the game and the engine stand-in goes
/// back to the value it had when its class was first set up, and the prefs live in a new file.
/// </summary>
static class Fresh
{
    static List<KeyValuePair<FieldInfo, object>> start;

    public static string Run(string prefs = "")
    {
        if (start == null)
        {
            start = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Assembly asm in new[] { typeof(PlayerData).Assembly, typeof(Engine).Assembly })
                foreach (Type type in asm.GetTypes())
                {
                    if (type.IsGenericTypeDefinition) continue;
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) start.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
                }
        }
        foreach (KeyValuePair<FieldInfo, object> s in start) s.Key.SetValue(null, Copy(s.Value));
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        PlayerPrefs.path = file;
        Engine.Output = line => { };
        return file;
    }

    /// <summary>A new run of the start program on the given prefs file text and script lines; returns what it printed.</summary>
    public static List<string> Play(string prefs, params string[] script)
    {
        Run(prefs);
        List<string> output = new List<string>();
        Engine.Output = output.Add;
        Host host = new Host();
        host.Start();
        foreach (string line in script) if (!Engine.QuitRequested) host.Do(line);
        Engine.End();
        return output;
    }

    /// <summary>Prints what "show OBJECT Component.member" prints.</summary>
    public static string Show(string obj, string path)
    {
        string line = Host.Show(obj, path);
        return line.Substring(line.IndexOf(" = ") + 3);
    }

    static object Copy(object v)
    {
        if (v == null || v is string || v is Delegate || v.GetType().IsValueType) return v;
        if (v is Array) return ((Array)v).Clone();
        try { return Activator.CreateInstance(v.GetType(), v); }
        catch (MissingMethodException) { return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null); }
    }
}
