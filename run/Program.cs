// The engine's part: registers the game's scenes, opens the first one and runs frames, driven by
// commands read from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using EngineHost;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: run [--screen WxH] [--prefs FILE] [--level N] [--log FILE] [--seed N]";

    public static int Main(string[] args)
    {
        // Without options the game opens on the menu scene at 960x640.
        int width = 960, height = 640, level = Scenes.Menu;
        string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".racing-prefs");
        // Options come as flag-value pairs, so an odd count cannot be read and the program exits
        // with code 2 before any scene is built.
        if (args.Length % 2 != 0) { Console.Error.WriteLine(Usage); return 2; }
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--screen":
                    // "--screen 800x600" gives width 800 and height 600; a value with no x leaves
                    // one part, so size[1] throws.
                    string[] size = value.Split('x');
                    width = int.Parse(size[0]);
                    height = int.Parse(size[1]);
                    break;
                case "--prefs": prefs = value; break;
                case "--level": level = int.Parse(value); break;
                case "--log": Host.Log = new StreamWriter(value) { AutoFlush = true }; break;
                case "--seed": Host.Seed(int.Parse(value)); break;
                default: Console.Error.WriteLine(Usage); return 2;
            }
        }
        // The screen size and prefs file are set before the first scene is built and before its
        // scripts first run.
        Host.RealTime = true;
        Host.SetScreen(width, height);
        Host.SetPrefsFile(prefs);
        Scenes.Register();
        Host.LoadLevel(level);
        string line;
        // QuitRequested is checked before reading, so no further line is read once a script asks
        // to quit.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            // Only errors the scripts add during this one command are printed below.
            int errors = Host.Errors.Count;
            try
            {
                Execute(words);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // Bad numbers, unknown key names, missing words and unknown commands all land
                // here; the line is reported and the loop goes on.
                Console.Error.WriteLine("cannot read: " + line);
            }
            foreach (Exception e in Host.Errors.Skip(errors)) Console.Error.WriteLine("script error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }
        // "quit" is printed only when a script asked to quit, not when input simply ends.
        if (Host.QuitRequested) Console.WriteLine("quit");
        return 0;
    }

    static void Execute(string[] words)
    {
        switch (words[0])
        {
            // "tap 100 200" presses and releases at 100,200 from the top left over two frames.
            case "tap": Host.Tap(int.Parse(words[1]), int.Parse(words[2])); break;
            case "drag": Host.Drag(int.Parse(words[1]), int.Parse(words[2])); break;
            case "keydown": Host.KeyDown(Enum.Parse<KeyCode>(words[1])); break;
            case "keyup": Host.KeyUp(Enum.Parse<KeyCode>(words[1])); break;
            case "wait": Host.Frames(int.Parse(words[1])); break;
            case "screen":
                Console.WriteLine("-- screen, level " + Host.Level);
                foreach (Drawn item in Host.Screen) Console.WriteLine(item);
                break;
            default: throw new FormatException();
        }
    }
}
