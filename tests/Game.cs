using System;
using System.IO;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new world: PlayerPrefs in a file of its own, no objects, the example's scenes
/// registered; it fails when a script's callback has thrown.
/// </summary>
public abstract class Game : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Engine.Reset();
        Engine.errors = 0;
        GameController.instance = null;
        LocalizationManager.Language = "English";
        UnityEngine.Random.InitState(1);
        Console.SetOut(log);
        Scenes.Register();
    }

    public void Dispose() => Assert.Equal(0, Engine.errors);

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Commands.FrameLength);
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    /// <summary>The world game with the start message closed and Bavaria's cities on the map.</summary>
    protected static void StartWorld(params string[] commands)
    {
        Load(1);
        Play("click Exit", "wait 1", "click FocusGermany", "click FocusBavaria");
        Play(commands);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static HCity City(string name) => Get<HCity>(name);
    protected static GameController Data => GameController.instance;
    protected static PL_controller Player => GameController.instance.player;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected int Sounds(string clip) => log.ToString().Split("Sound: " + clip).Length - 1;
}
