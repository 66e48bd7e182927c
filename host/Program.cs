using System;
using UnityEngine;

/// <summary>
/// Starts the game on StartMainScene and runs it on commands typed one a line (see Shell).
/// GAME_PREFS names the file the saved values are kept in.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        PlayerPrefs.path = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
        Shell.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Shell.Execute(line)) { }
        PlayerPrefs.Save();
    }
}
