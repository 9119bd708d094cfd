/*
 * Checks the main, info and loading screens: what they print from saved preferences, which scene
 * each button loads, and the flags and driving limits they set. Values are saved before the main
 * menu loads, because loading it reads the stored preferences back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TheMainMenuShowsTheSavedNameTotalsProgressAndWhatIsStillLocked()
    {
        PlayerPreferences.userName = "alice";
        PlayerPreferences.totalMiles = 12.34f;
        PlayerPreferences.totalKills = 56;
        PlayerPreferences.doneAchievements = 5;
        PlayerPreferences.carsAvailable = 4;
        PlayerPreferences.weaponsAvailable = 8;
        PlayerPreferences.Save();

        string menu = Play("load MainMenu");

        Assert.Contains("label: Welcome, alice", menu);
        // 12.34 prints with one decimal, as 12.3.
        Assert.Contains("label: All-Time Miles: 12.3", menu);
        Assert.Contains("label: All-Time Kills: 56", menu);
        // Progress counts 5 achievements, 4 cars and 8 weapons, which makes 17 of 39 items, about
        // 43.6%; the bar scales 800 / 5.7 by the same fraction.
        Assert.Contains("label: Progress : " + 17 * 100f / 39 + "%", menu);
        Assert.Contains("texture: (progressBarFull) " + (800 / 5.7f * (17 / 39f)).ToString("F1") + " wide", menu);
        // The garage button shows the 3 of 7 cars still locked; with all 8 weapons owned, the
        // arsenal button carries no count and shows its other image.
        Assert.Contains("button: mygaragebtn (garagebtnImg2) 3", menu);
        Assert.Contains("button: myarsenalbtn (arsenalbtnImg1)\n", menu);
    }

    [Fact]
    public void TheMainMenuButtonsLoadTheirScenesShareTheTotalsAndQuit()
    {
        Dictionary<string, string> scenes = new Dictionary<string, string>
        {
            { "startbtn", "StartClickingMenu" }, { "mygaragebtn", "GarageMenu" }, { "myarsenalbtn", "ArsenalMenu" },
            { "coinbtn", "CoinMenu" }, { "settingsbtn", "SettingsMenu" }, { "infobtn", "InfoMenu" },
            { "leaderBoardbtn", "Leaderboard" }, { "achievementsbtn", "AchievementMenu" },
        };
        foreach (KeyValuePair<string, string> button in scenes)
        {
            Play("load MainMenu");
            Assert.Contains("load scene: " + button.Value, Play("click " + button.Key));
        }

        Play("load MainMenu");
        // The totals are set after the menu has loaded, so the wall post reads them at the moment
        // of the click.
        PlayerPreferences.totalMiles = 5.2f;
        PlayerPreferences.totalKills = 7;
        Assert.Contains("facebook wall: I drove 5.2 miles and killed 7 zombies", Play("click facebookbtn"));
        Assert.True(PlayerPreferences.fbLike);
        Play("click twitterbtn");
        Assert.True(PlayerPreferences.twLike);

        // Escape ends the analytics session before quitting, and quit is the last line printed.
        string quit = Play("key Escape");
        Assert.Contains("flurry: end session", quit);
        Assert.EndsWith("quit\n", quit);
        Assert.True(Player.hasQuit);
    }

    [Fact]
    public void TheInfoScreenSetsTheSocialFlagsAndSavesOnTheWayBack()
    {
        Play("load InfoMenu");
        Assert.Contains("open url: http://www.facebook.com/examplegame", Play("click facebookbtn"));
        Assert.Contains("open url: https://twitter.com/examplegame", Play("click twitterbtn"));

        // Escape returns to MainMenu, and the logo button does the same.
        Assert.Contains("load scene: MainMenu", Play("key Escape"));
        Assert.True(PlayerPreferences.fbLike && PlayerPreferences.twLike);

        Play("load InfoMenu");
        Assert.Contains("load scene: MainMenu", Play("click logoStyle"));
    }

    [Fact]
    public void TheLoadingScreenSetsTheDrivingLimitsAndLoadsTheStage()
    {
        // With isAmazon set, loading fixes TravelFactor at 75 and SteerLimit at 275 and primes the
        // car sound, paused at volume 0; with isAmazon cleared, the car sound is not touched.
        PlayerPreferences.isAmazon = true;
        string ready = Play("load LoadingScene");

        Assert.Contains("label: Please wait, loading.", ready);
        Assert.Equal(75, UserPrefs.TravelFactor);
        Assert.Equal(275, UserPrefs.SteerLimit);
        Assert.Contains("car sound: volume 0\ncar sound: play, loops -1, pitch 0\ncar sound: pause", ready);
        Assert.Contains("load scene: Main Scene", ready);

        GameState.gameState = GameStatus.Ready;
        PlayerPreferences.isAmazon = false;
        Assert.DoesNotContain("car sound", Play("load LoadingScene"));

        // In StageEnd the loading screen goes to the StageEnd scene instead of Main Scene.
        GameState.gameState = GameStatus.StageEnd;
        Assert.Contains("load scene: StageEnd", Play("load LoadingScene"));
    }
}
