// The start program: plays the host's part. It loads the scenes, runs the frames, feeds the input
// that a script describes and prints what happens.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader script = Console.In;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
            else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[++i]);
            else if (args[i] == "--prefs") PlayerPrefs.path = args[++i];
            else script = new StreamReader(args[i]);
        }
        Host host = new Host();
        host.Start();
        string line;
        while (!Engine.QuitRequested && (line = script.ReadLine()) != null) host.Do(line);
        Engine.End();
        return 0;
    }
}
