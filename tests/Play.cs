// Plays the game the way run/ does, in this process: each test starts as a fresh process would,
// with the scripts' and the engine's statics at their first values and a saved-progress file of its
// own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using EngineHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly List<(FieldInfo field, object value)> firstValues = Snapshot();

    public static string PrefsFile { get; private set; }

    static List<(FieldInfo, object)> Snapshot()
    {
        var values = new List<(FieldInfo, object)>();
        foreach (Assembly assembly in new[] { typeof(Game).Assembly, typeof(Host).Assembly, typeof(PlatformServices).Assembly })
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral) values.Add((field, field.GetValue(null)));
            }
        return values;
    }

    // A new process on a new device: nothing saved yet.
    public static void Fresh(int level = Scenes.Menu)
    {
        if (PrefsFile != null) File.Delete(PrefsFile);
        PrefsFile = Path.GetTempFileName();
        File.Delete(PrefsFile);
        Restart(level);
    }

    // The start program closed and started again on the same saved progress.
    public static void Restart(int level = Scenes.Menu)
    {
        foreach (var (field, value) in firstValues)
        {
            object now = field.GetValue(null);
            if (!field.IsInitOnly) field.SetValue(null, value);
            else if (now != null && !(now is Array)) now.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(now, null);
        }
        Host.SetScreen(960, 640);
        Host.SetPrefsFile(PrefsFile);
        Host.Seed(1);
        Scenes.Register();
        Host.LoadLevel(level);
    }

    public static Drawn Find(string kind, string text)
    {
        return Host.Screen.FirstOrDefault(d => d.Kind == kind && d.Text == text);
    }

    public static bool Shows(string kind, string text) { return Find(kind, text) != null; }

    // Taps the middle of the button drawn with this text in the last frame.
    public static void Press(string text)
    {
        Drawn button = Find("button", text);
        Assert.True(button != null, "no button " + text + " on screen");
        Host.Tap((int)(button.Rect.x + button.Rect.width / 2), (int)(button.Rect.y + button.Rect.height / 2));
    }

    // From the title to the stable, through the sign-in stand-in.
    public static void ToStable()
    {
        Host.Frames(2);
        Host.Tap(394, 230);
        Host.Frames(100);
    }

    // From the title through the stable to the map of the current starslevel, once the map takes
    // taps again.
    public static void ToMap()
    {
        ToStable();
        Press("Start");
        Host.Frames(200);
    }
}
