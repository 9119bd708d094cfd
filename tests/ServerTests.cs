using System.Collections.Specialized;
using System.Globalization;
using UnityEngine;
using Xunit;

public class ServerTests : GameTest
{
    /// <summary>
    /// A single queued call in the form the game keeps in pendingCallRequest: achievement 2,
    /// earning 5 coins.
    /// </summary>
    const string QueuedAchievement = "<Achievement><pageName>availAchievement.aspx</pageName><achievid>2</achievid><gainedCoins>5</gainedCoins></Achievement>";

    /// <summary>The server stand-in, but for a reply of the test's own to one page.</summary>
    class OwnReply : GameServer
    {
        /// <summary>
        /// page names the one call whose answer is replaced by reply; it defaults to
        /// getProgress.aspx.
        /// </summary>
        public string page = "getProgress.aspx", reply;

        public override string Answer(NameValueCollection form)
        {
            return form["pageName"] == page ? reply : base.Answer(form);
        }
    }

    [Fact]
    public void TheMainMenuSendsTheQueuedCallsAndClearsTheQueueOnceTheServerTakesThem()
    {
        PlayerPreferences.pendingCall = PlayerPreferences.isGetProgress = true;
        PlayerPreferences.pendingCallRequest = "<Game>" + QueuedAchievement + "</Game>";
        PlayerPreferences.Save();
        Play("load MainMenu");
        // With nothing listening, the queue survives the menu load unchanged.
        Assert.Equal("<Game>" + QueuedAchievement + "</Game>", PlayerPreferences.pendingCallRequest);

        StartServer();
        Play("load MainMenu");

        // Once the server takes the batch, the queue empties to the bare Game element, pendingCall
        // drops, the 5 coins are credited, and the server lists achievement 2.
        Assert.Equal("<Game></Game>", PlayerPreferences.pendingCallRequest);
        Assert.False(PlayerPreferences.pendingCall);
        Assert.Equal(5, PlayerPreferences.coinCount);
        Assert.Contains("<Id>2</Id>", Post(Me, "getProgress.aspx"));
    }

    [Fact]
    public void TheFirstStartRestoresTheProgressKeptOnTheServerOnce()
    {
        StartServer();
        Post(Me, "registeruser.aspx", "USER_NAME", "alice", "buildType", "android");
        // Two scores, 3.5 miles with 10 kills and 7.25 miles with 4 kills, followed by two
        // achievements of 5 coins each.
        Post(Me, "UpdateScore.aspx", "USER_NAME", "alice", "MILES_COUNT", "3.5", "KILLS_COUNT", "10");
        Post(Me, "UpdateScore.aspx", "USER_NAME", "alice", "MILES_COUNT", "7.25", "KILLS_COUNT", "4");
        Post(Me, "availAchievement.aspx", "achievid", "2", "gainedCoins", "5");
        Post(Me, "availAchievement.aspx", "achievid", "22", "gainedCoins", "5");
        // A device whose decimal separator is a comma reads the server's dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");

        Assert.Contains("label: Welcome, alice", Play("load MainMenu"));
        // The restore sums coins to 10, kills to 10 + 4 = 14 and miles to 3.5 + 7.25 = 10.75,
        // takes the higher score of each kind as the best, and clears both achievement locks.
        Assert.Equal(10, PlayerPreferences.coinCount);
        Assert.False(PlayerPreferences.ACH2Lock || PlayerPreferences.ACH22Lock);
        Assert.True(PlayerPreferences.fbLike);
        Assert.Equal(2, PlayerPreferences.doneAchievements);
        Assert.Equal(14, PlayerPreferences.totalKills);
        Assert.Equal(10.75f, PlayerPreferences.totalMiles);
        Assert.Equal(10, PlayerPreferences.bestKills);
        Assert.Equal(7.25f, PlayerPreferences.bestMiles);

        // The second load makes no getProgress call, so the achievements are not counted twice.
        Assert.DoesNotContain("getProgress", Play("load MainMenu"));
        Assert.Equal(2, PlayerPreferences.doneAchievements);
    }

    [Fact]
    public void ProductsAndAchievementsInTheProgressReplyCountOnceAndClearTheirLocks()
    {
        StartServer(new OwnReply
        {
            reply = "<Progress><Status>true</Status><userName>" + Me + "</userName><Id>3</Id><Id>3</Id>"
                + "<prodName>gtspeedster</prodName><prodName>gtspeedster</prodName><prodName>m16</prodName>"
                + "<prodName>merchandisedpackage</prodName><buildType>amazon</buildType></Progress>",
        });

        string menu = Play("load MainMenu", "frames 1");

        Assert.Contains("label: Welcome, Guest", menu);
        Assert.Equal(1, PlayerPreferences.doneAchievements);
        Assert.False(PlayerPreferences.SportsCarLock || PlayerPreferences.Formula1Lock || PlayerPreferences.SportyTruckLock);
        Assert.False(PlayerPreferences.M16NLock || PlayerPreferences.MerchandisedPackageLock);
        Assert.True(PlayerPreferences.AmericanClassicLock && PlayerPreferences.MiniGunLock);
        // Each item counts once: weapons go from the first run's 6 to 7, and the garage button
        // shows 7 - 5 = 2 cars still locked; buildType amazon sets isAmazon.
        Assert.Equal(5, PlayerPreferences.carsAvailable);
        Assert.Equal(7, PlayerPreferences.weaponsAvailable);
        Assert.True(PlayerPreferences.isAmazon);
        Assert.Contains("button: mygaragebtn (garagebtnImg2) 2", menu);
    }

    [Fact]
    public void TheLeaderboardShowsThePlayersBestFirstAndAsksAgainForAnotherTab()
    {
        StartServer();
        Post("d1", "UpdateScore.aspx", "USER_NAME", "carol", "MILES_COUNT", "12.5", "KILLS_COUNT", "30");
        Post("d2", "UpdateScore.aspx", "USER_NAME", "dave", "MILES_COUNT", "3", "KILLS_COUNT", "80");
        Post("d3", "UpdateScore.aspx", "USER_NAME", "erin", "MILES_COUNT", "8", "KILLS_COUNT", "5");
        Post(Me, "UpdateScore.aspx", "USER_NAME", "alice", "MILES_COUNT", "7.5", "KILLS_COUNT", "50");

        string miles = Play("load Leaderboard");
        // A frame whose last line is the itemTexture1 label must come just before the --
        // Leaderboard line.
        Assert.Matches("frame \\d+ --\n(  .*\n)*  label: \\(itemTexture1\\)\n-- Leaderboard", miles);
        // Miles rank highest first, and whole values print with one decimal (8 as 8.0); alice, at
        // 7.5, is third of four.
        Assert.Contains("label: 1.\n  label: 12.5\n  label: - carol\n  label: 2.\n  label: 8.0\n  label: - erin\n"
            + "  label: 3.\n  label: 7.5\n  label: - alice\n  label: 4.\n  label: 3.0\n  label: - dave", miles);
        Assert.Contains("label: 3 of 4\n  label: Your Best:\n  label: 7.5 Miles", miles);

        // Switching to the kills tab sends a new request; by kills, dave's 80 leads and alice is
        // second.
        string kills = Play("click killsbtn");
        Assert.Contains("log: Request Send LeaderBoard", kills);
        Assert.Contains("label: 1.\n  label: 80\n  label: - dave\n  label: 2.\n  label: 50\n  label: - alice\n"
            + "  label: 3.\n  label: 30\n  label: - carol\n  label: 4.\n  label: 5\n  label: - erin", kills);
        Assert.Contains("label: 2 of 4\n  label: Your Best:\n  label: 50 Kills", kills);
        Assert.Contains("log: Request Send LeaderBoard", Play("click allTimebtn"));

        Assert.Contains("load scene: MainMenu", Play("key Escape"));
        Play("load Leaderboard");
        Assert.Contains("load scene: MainMenu", Play("click logoStyle"));

        // The kills tab chosen while the first request is out is asked for when its reply comes.
        Player.Load("Leaderboard");
        Assert.Contains("label: 2 of 4\n  label: Your Best:\n  label: 50 Kills", Play("click killsbtn"));

        // A device whose decimal separator is a comma reads the server's dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Under de-DE, the server's 12.5 prints as 12,5.
        Assert.Contains("label: 1.\n  label: 12,5\n  label: - carol", Play("load Leaderboard"));
    }

    [Fact]
    public void ALeaderboardReplyWithAnEmptyNumberEndsTheWaitAndATabAsksAgain()
    {
        // The reply's only player has an empty miles element.
        StartServer(new OwnReply { page = "LeaderBoard.aspx", reply = "<LeaderBoard><rank>1</rank><total>1</total><best>2.5</best><player><name>carol</name><miles></miles></player></LeaderBoard>" });

        Assert.Contains("label: 1 of 1", Play("load Leaderboard"));
        // The screen still shows rank 1 of 1, and a later tab click sends another request.
        Assert.Contains("log: Request Send LeaderBoard", Play("click killsbtn"));
    }

    [Fact]
    public void TheNameDialogTakesAFreeNameAndSaysWhyItRefusesOthers()
    {
        StartServer();
        Post("d1", "registeruser.aspx", "USER_NAME", "bob");
        // With no saved name, a game over opens the name dialog; bob is already registered from
        // device d1.
        Assert.Contains("label: Enter Name", GameOver(5));

        Play("type bob");
        Assert.Contains("label: Name already exists", Play("click savebtn", "frames 1"));
        // Saving again without typing brings the re-enter prompt.
        Assert.Contains("label: Re-enter Name", Play("click savebtn", "frames 1"));
        Play("type alice");
        Play("click savebtn");

        Assert.Contains("label: YOU DROVE", Play("frames 2"));
        Assert.Equal("alice", PlayerPreferences.userName);
        // The accepted name is stored locally and registered on the server for this device.
        Assert.Contains("<userName>alice</userName>", Post(Me, "getProgress.aspx"));
    }

    [Fact]
    public void WithNoNetworkTheNameDialogLetsThePlayerGoOn()
    {
        // Nothing listens, so the typed name is kept locally and play goes on to the stats.
        GameOver(5);
        Play("type zed");
        Play("click savebtn");

        Assert.Contains("label: YOU DROVE", Play("frames 2"));
        Assert.Equal("zed", PlayerPreferences.userName);
    }

    [Fact]
    public void AnEarnedAchievementShowsWithItsCoinsIsReportedAndCanBeShared()
    {
        StartServer();
        PlayerPreferences.userName = "alice";
        // isReviewed skips the review prompt that a run of 2.5 miles or more would otherwise show.
        PlayerPreferences.isReviewed = true;
        PlayerPreferences.totalMiles = 8;

        // 30 is 3.0 miles, which takes the total from 8 to 11, past 10, and earns achievement 2
        // with 5 coins.
        string shown = GameOver(30);

        Assert.Contains("label: NEW ACHIEVEMENT:\n  label: (icon9a)\n  label: " + UserPrefs.achName2 + "\n  label: 5 COINS", shown);
        Assert.Equal(5, PlayerPreferences.coinCount);
        Assert.Equal(5, Hud.coinsEarned);
        Assert.False(PlayerPreferences.ACH2Lock);
        Assert.Equal(1, PlayerPreferences.doneAchievements);
        Assert.Contains("<Id>2</Id>", Post(Me, "getProgress.aspx"));

        Assert.Contains("facebook wall: I have driven over 10 miles in total and have earned the Basic Training achievement", Play("click shareAchievementBtn"));
        Assert.True(PlayerPreferences.shareMaster);
        // The share earns the next achievement, shown after Continue; then the stats.
        Assert.Contains("label: " + UserPrefs.achName24, Play("click continueBtn", "frames 2"));
        Assert.Contains("label: YOU DROVE", Play("click continueBtn", "frames 2"));
        // The shared achievement adds another 5 coins, for 10 in all.
        Assert.Equal(10, PlayerPreferences.coinCount);
    }

    [Fact]
    public void AnAchievementReportedWithNoNetworkIsQueuedAndTheNextGameOverSendsIt()
    {
        PlayerPreferences.userName = "alice";
        PlayerPreferences.isReviewed = true;
        PlayerPreferences.totalMiles = 8;
        GameOver(30);

        // With no server, the call is queued while the coins are still credited locally.
        Assert.True(PlayerPreferences.pendingCall);
        Assert.Equal("<Game>" + QueuedAchievement + "</Game>", PlayerPreferences.pendingCallRequest);
        Assert.Equal(5, PlayerPreferences.coinCount);

        StartServer();
        GameState.gameState = GameStatus.Normal;
        // Loading Main Scene in the Normal state sends the queued call.
        Play("load Main Scene");

        Assert.Equal("<Game></Game>", PlayerPreferences.pendingCallRequest);
        Assert.Contains("<Id>2</Id>", Post(Me, "getProgress.aspx"));
    }

    [Fact]
    public void TheStatsScreenSendsTheScoreOnceAndItsButtonsGoOn()
    {
        StartServer();
        PlayerPreferences.userName = "alice";
        PlayerPreferences.isReviewed = true;

        string stats = GameOver(12, 3);
        // coinsEarned is set after the game over, and the later frames show it.
        Hud.coinsEarned = 4;
        stats += Play("frames 5");

        // 12 prints as 1.2 miles; as the only run, it is also the best.
        Assert.Contains("label: YOU DROVE\n  label: 1.2 MILES\n  label: AND\n  label: KILLED\n  label: 3 ZOMBIES!", stats);
        Assert.Contains("label: (Your Best:\n  label: 1.2 Miles\n  label: and\n  label: 3 Kills", stats);
        Assert.Contains("label: YOU EARNED\n  label: 4 COINS", stats);
        Assert.Contains("<TotalMiles>1.2</TotalMiles>", Post(Me, "getProgress.aspx"));
        Assert.Contains("facebook wall: I drove 1.2 miles and killed 3 zombies", Play("click shareProgressbtn"));

        foreach (string[] button in new[] { new[] { "tryAgainbtn", "Main Scene" }, new[] { "mygaragebtn", "GarageMenu" }, new[] { "myarsenalbtn", "ArsenalMenu" }, new[] { "logoStyle", "MainMenu" } })
        {
            GameOver(12, 3);
            Assert.Contains("load scene: " + button[1], Play("click " + button[0]));
        }

        // A player with every achievement goes straight to the stats.
        PlayerPreferences.allACH = true;
        Assert.Contains("label: YOU DROVE", GameOver(12, 3));
    }

    [Fact]
    public void ANameTakenMeanwhileBringsTheNameDialogBackAndTheScoreGoesOutAfterIt()
    {
        StartServer();
        Post("d1", "registeruser.aspx", "USER_NAME", "bob");
        PlayerPreferences.userName = "bob";
        PlayerPreferences.isReviewed = true;
        // On a device whose decimal separator is a comma the score still goes out with a dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");

        // bob is registered to d1, so this game over brings the dialog back and the server records
        // no 1.2-mile score yet.
        GameOver(12);
        Assert.Contains("label: Name already exists", Play("frames 1"));
        Assert.DoesNotContain("<TotalMiles>1.2</TotalMiles>", Post(Me, "getProgress.aspx"));

        Play("type alice");
        Play("click savebtn", "frames 3");
        // Three frames after the save, the server has the 1.2-mile score.
        Assert.Contains("<TotalMiles>1.2</TotalMiles>", Post(Me, "getProgress.aspx"));
    }
}
