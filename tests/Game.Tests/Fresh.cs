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
        UnityEngine.Random.seed = 1;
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

    // A deep copy, so no run changes what the next one starts from.
    static object Copy(object v, Dictionary<object, object> seen = null)
    {
        if (v == null || v is string || v is Delegate || v is MemberInfo || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
        seen = seen ?? new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        object copy;
        if (seen.TryGetValue(v, out copy)) return copy;
        Array array = v as Array;
        if (array != null)
        {
            Array b = (Array)array.Clone();
            seen[v] = b;
            for (int i = 0; i < array.Length && array.Rank == 1; i++) b.SetValue(Copy(array.GetValue(i), seen), i);
            return b;
        }
        seen[v] = copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
        for (Type t = v.GetType(); t != null; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                f.SetValue(copy, Copy(f.GetValue(v), seen));
        return copy;
    }
}
