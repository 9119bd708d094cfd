using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first run: empty preferences, the start's scene table, the player unpaced,
/// and the server address on a loopback port where nothing listens until StartServer.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly CultureInfo culture = CultureInfo.CurrentCulture;
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();
    GameServer server;

    protected GameTest()
    {
        Console.SetOut(output);
        Player.scenes = Example.Scenes;
        Player.paced = false;
        PlayerPrefs.path = prefs;
        PlayerPreferences.Load();
        UserPrefs.URL = "http://127.0.0.1:" + FreePort() + "/";
        UserPrefs.vehicleSelected = Vehicles.SportsCar;
        GameState.gameState = GameStatus.Ready;
        AfterLosingMenu.response = Response.zero;
        MainMenu.FirstTimeLoadCheck = true;
        Weapons.CurrentSelectedWeapon = null;
        Spawning.firstTime = CountDown.isResumed = false;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        CultureInfo.CurrentCulture = culture;
        server?.Stop();
        File.Delete(prefs);
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Starts the server stand-in, or the test's own, and points the game at it.</summary>
    protected void StartServer(GameServer own = null)
    {
        server = own ?? new GameServer();
        int port = FreePort();
        server.Start(port);
        UserPrefs.URL = "http://127.0.0.1:" + port + "/client/controllerPage.aspx";
    }

    /// <summary>Posts a call to the server as the game on that device does: page, then name, value pairs.</summary>
    protected static string Post(string device, string page, params string[] fields)
    {
        List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("IMEI", device),
            new KeyValuePair<string, string>("PageName", page),
        };
        for (int i = 0; i < fields.Length; i += 2)
            form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        using (HttpClient client = new HttpClient())
            return client.PostAsync(UserPrefs.URL, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    protected static string Me { get { return PlayerPreferences.deviceUniqueIdentifier; } }

    /// <summary>Runs the player's input commands and returns what they printed.</summary>
    protected string Play(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
            Player.Command(command);
        return output.ToString().Substring(start);
    }

    protected static HUD Hud { get { return (HUD)GameObject.Find("HUD").GetComponent(typeof(HUD)); } }

    /// <summary>A run of Main Scene that ends as the gameplay leaves it; returns its first two game-over frames.</summary>
    protected string GameOver(float milesDriven, int zombiesKilled = 0)
    {
        GameState.gameState = GameStatus.Normal;
        Play("load Main Scene");
        Hud.milesDriven = milesDriven;
        Hud.zombiesKilled = zombiesKilled;
        GameState.gameState = GameStatus.GameOver;
        return Play("frames 2");
    }
}
