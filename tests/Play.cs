using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes with its typed commands, as a player does, and catches what is printed.
/// </summary>
public static class Play
{
    static StringWriter log;

    /// <summary>As a new run of the start: a fresh world and save file, the game's statics as a new
    /// process has them, MainMenu loaded and its downloads in; returns what it printed.</summary>
    public static string Start()
    {
        Console.SetOut(log = new StringWriter());
        Host.Reset(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Currency.CurrentMoney = 0;
        ExternalLinkChecker.Settings = null;
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Host.Step(2);
        return log.ToString();
    }

    /// <summary>From the main menu through the showroom's Play button into SetUp.</summary>
    public static void ToSetUp()
    {
        Start();
        Run("click MainMenuManager MainMenuManager.StartGame", "wait 2", "click VehiclePanel P_VehicleSelection.StartGame", "wait 1");
    }

    public static void StartLevel(int level) => Run("click Level" + level + " LevelButton.LoadLevel", "wait 2.2");

    public static void CollectObjectives() =>
        Run("enter Jeep(Clone)/Body Passenger1", "wait 3.1", "enter Jeep(Clone)/Body Passenger2", "wait 3.1");

    /// <summary>Runs the commands; returns what was printed meanwhile.</summary>
    public static string Run(params string[] commands)
    {
        log.GetStringBuilder().Clear();
        foreach (var command in commands) Commands.Run(command);
        return log.ToString();
    }

    public static string Printed => log.ToString();

    public static T On<T>(string path) => Host.Find(path).GetComponent<T>();

    public static float Alpha(string panel) => On<UIPanel>(panel).alpha;
}
