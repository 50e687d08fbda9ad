using System;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene, then reads the player's commands from standard input until its end
/// or Application.Quit. The first argument names the data folder (PlayerPrefs, gallery, posts).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : "data";
        SalonScene.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Host.Do(line));
        }
    }
}
