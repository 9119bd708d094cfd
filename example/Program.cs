// The start: the scene table and the server address, then the engine stand-in's player runs the
// scenes, taking its input commands from standard input (README).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Example
{
    /// <summary>The scripts of each scene in this project, in load order.</summary>
    public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
    {
        { "MainMenu", new[] { typeof(UserPrefs), typeof(MainMenu) } },
        { "InfoMenu", new[] { typeof(InfoMenu) } },
        { "Leaderboard", new[] { typeof(Leaderboard) } },
        { "LoadingScene", new[] { typeof(LoadingScene) } },
        { "Main Scene", new[] { typeof(HUD), typeof(TutorialTransaction), typeof(weaponTextureChange), typeof(AfterLosingMenu) } },
    };

    /// <summary>Usage: Example [first scene]; GAME_SERVER_URL sets the server's address.</summary>
    public static void Main(string[] args)
    {
        // The address that UserPrefs names is never called: the default is the server stand-in here.
        UserPrefs.URL = Environment.GetEnvironmentVariable("GAME_SERVER_URL")
            ?? "http://127.0.0.1:8305/client/controllerPage.aspx";
        Player.scenes = Scenes;
        Player.paced = true;
        Player.Load(args.Length > 0 ? args[0] : "MainMenu");
        Player.Run(Console.In);
    }
}
