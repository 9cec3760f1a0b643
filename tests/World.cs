using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, the example's scenes and no saved values.</summary>
public abstract class World
{
    protected World()
    {
        EngineHost.PrefsFile = null;
        EngineHost.Reset();
        Scenes.Register();
    }

    /// <summary>Loads a scene by build index and runs its first frame (Start).</summary>
    protected static void Load(int buildIndex)
    {
        Application.LoadLevel(buildIndex);
        Step();
    }

    /// <summary>Runs frames of 1/30 s.</summary>
    protected static void Step(int frames = 1)
    {
        for (; frames > 0; frames--)
            EngineHost.Frame(1f / 30);
    }

    protected static T Find<T>() where T : Component => EngineHost.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);
    protected static GameObject Named(string name) => EngineHost.Objects.First(g => g.name == name);
    protected static string TextOf(string name) => Named(name).GetComponent<Text>().text;
    protected static bool Shown(string name) => Named(name).activeInHierarchy;

    /// <summary>What the action prints.</summary>
    protected static string Output(Action action)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
