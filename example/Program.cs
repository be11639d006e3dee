using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. It registers the game's scenes, loads MainMenu, and runs the
/// typed commands (see Commands) one a line until the input ends. What the game logs is printed.
/// An optional argument is the page the game runs in.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Begin(args.Length > 0 ? args[0] : "");
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }

    /// <summary>Registers the scenes, sets the page before the first frame and loads MainMenu.</summary>
    public static void Begin(string page)
    {
        Scenes.Register();
        Host.Url(page);
        Host.LoadScene("MainMenu");
        Host.Step();
    }
}
