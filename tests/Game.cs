using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the example starts it, once for every test: the tables load once.</summary>
static class Game
{
    static Game()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("sanguo").FullName;
        Program.BuildScene();
        Host.Frame(0.01f);
    }

    public static void Start() { }

    public static string SavePath => Path.Combine(Application.persistentDataPath, "save.json");

    /// <summary>What the action writes to the console.</summary>
    public static string Console(Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try { action(); }
        finally { System.Console.SetOut(console); }
        return log.ToString();
    }
}
