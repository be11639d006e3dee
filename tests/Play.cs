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
    /// process has them, MainMenu loaded (on PAGE, as the start's argument) and its downloads in;
    /// returns what it printed.</summary>
    public static string Start(string page = "")
    {
        Console.SetOut(log = new StringWriter());
        Host.Reset(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Currency.CurrentMoney = 0;
        ExternalLinkChecker.Settings = null;
        Program.Begin(page);
        Host.Step();
        return log.ToString();
    }

    /// <summary>From the main menu through the showroom's Play button into SetUp; with allLevels,
    /// the level selection's unlock-all button is clicked, so that every level button takes a click.</summary>
    public static void ToSetUp(bool allLevels = false)
    {
        Start();
        Run("click MainMenuManager MainMenuManager.StartGame", "wait 2", "click VehiclePanel P_VehicleSelection.StartGame", "wait 1");
        if (allLevels) Run("click LevelSelection P_LevelSelection.UnlockAndSaveAllLevels");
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
