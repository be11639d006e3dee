using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. It registers the game's scenes, loads MainMenu, and runs the
/// typed commands (see Commands) one a line until the input ends. What the game logs is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Host.Step();
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
