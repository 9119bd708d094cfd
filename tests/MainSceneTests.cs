/*
 * Drives Main Scene through the GameTest helpers and checks what its frames print and what it
 * writes to PlayerPreferences. Each test sets the state or preferences it needs, then runs frames
 * or a whole run through GameOver and reads the printed labels and preference fields. The miles
 * given to GameOver count in tenths, so 125 adds 12.5 miles; the ten-mile, five-mile and
 * two-and-a-half-mile cases below rest on that scale.
 */
using System;
using Xunit;

public class MainSceneTests : GameTest
{
    [Fact]
    public void TheTutorialBannerShowsEachStepAndYesOnTheLastEndsTheTutorial()
    {
        string[] hints =
        {
            "Tilt Left / Right to Steer.",
            "Zombies Jump Onto Your Vehicle to Flip You Over and Eat Your Brains.",
            "Kill Zombies by Tapping on the Red Arrows to Fire.",
            "Tap the Gun Icon to Switch Weapons.",
            "Knock Zombies Off by Crashing Them into the Sides of Obstacles.",
            "Crash Into the Center of An Obstacle and You will Lose",
            "Drive over the red gas tanks to fuel up. Don't run out of gas!",
            "Are You Ready to",
        };
        // The icons are out of numeric order: steps 3 and 4 show Icon4 and Icon3, and steps 7 and
        // 8 show Icon8 and Icon7, so each hint is checked beside its own icon.
        string[] icons = { "Icon1", "Icon2", "Icon4", "Icon3", "Icon5", "Icon6", "Icon8", "Icon7" };
        GameState.gameState = GameStatus.Tutorial;

        string shown = Play("load Main Scene", "frames 100");
        for (int step = 1; step <= 8; step++)
        {
            // Steps 1 to 7 end their hint at a line break, while the last hint is followed by a
            // space because its text goes on; only that last step offers the yes button.
            Assert.Contains("label: (" + icons[step - 1] + ")\n  label: " + hints[step - 1] + (step < 8 ? "\n" : " "), shown);
            Assert.Equal(step == 8, shown.Contains("button: yesBtnStyle"));
            if (step < 8)
            {
                // The gameplay marks the step done by sliding the banner up.
                TutorialTransaction.movement = 3;
                // Two hundred frames give the banner time to slide, and the step must then be one
                // higher, so seven slides take it from 1 to 8.
                shown = Play("frames 200");
                Assert.Equal(step + 1, PlayerPreferences.tutorialStep);
            }
        }
        Play("click yesBtnStyle", "frames 200");

        Assert.Equal(GameStatus.Normal, GameState.gameState);
        Assert.True(Spawning.firstTime && CountDown.isResumed);
        // Clearing the flag in memory and then reloading proves that the yes button saved
        // isTutorial along with step 9, one past the last.
        PlayerPreferences.isTutorial = false;
        PlayerPreferences.Load();
        Assert.True(PlayerPreferences.isTutorial);
        Assert.Equal(9, PlayerPreferences.tutorialStep);
    }

    [Fact]
    public void TheWeaponIconFollowsTheSelectedWeapon()
    {
        GameState.gameState = GameStatus.Normal;
        Weapons.CurrentSelectedWeapon = UserPrefs.AK47;
        // AK47 shows the weapon3 texture at load, and after the switch to M60 one frame is enough
        // for weapon8.
        Assert.Contains("guitexture: weaponTextureChange (weapon3)", Play("load Main Scene"));

        Weapons.CurrentSelectedWeapon = UserPrefs.M60;
        Assert.Contains("guitexture: weaponTextureChange (weapon8)", Play("frames 1"));
    }

    [Fact]
    public void AGameOverAddsTheRunToTheTotalsAndClearsTheVehiclesLockAfterTenMiles()
    {
        PlayerPreferences.totalMiles = 20;
        PlayerPreferences.totalKills = 100;
        UserPrefs.vehicleSelected = Vehicles.Pickup;

        // 12.5 miles added to 20 gives 32.5, and 40 kills added to 100 give 140; the run was in
        // the Pickup, so only its lock clears while the Jeep's stays.
        GameOver(125, 40);

        Assert.Equal(32.5f, PlayerPreferences.totalMiles, 3);
        Assert.Equal(140, PlayerPreferences.totalKills);
        Assert.False(PlayerPreferences.joatPickupLock);
        Assert.True(PlayerPreferences.joatJeepLock);

        UserPrefs.vehicleSelected = Vehicles.Jeep;
        // 99 is 9.9 miles, under ten, so the Jeep's lock holds.
        GameOver(99);
        Assert.True(PlayerPreferences.joatJeepLock);
    }

    [Fact]
    public void TheDayStreakGrowsOneToTwoDaysAfterTheLastGameAndEndsAfterTwo()
    {
        // Each case starts from a streak of 3: a game 30 hours ago grows it to 4, one 5 hours ago
        // leaves it at 3, and one 50 hours ago resets it to 0; every case also restamps
        // lastGameDateTime to now.
        foreach (var game in new[] { new { hoursAgo = 30, streak = 4 }, new { hoursAgo = 5, streak = 3 }, new { hoursAgo = 50, streak = 0 } })
        {
            PlayerPreferences.lgdtDiff = 3;
            PlayerPreferences.lastGameDateTime = DateTime.Now.AddHours(-game.hoursAgo);
            GameOver(10);
            Assert.Equal(game.streak, PlayerPreferences.lgdtDiff);
            Assert.True((DateTime.Now - PlayerPreferences.lastGameDateTime).TotalSeconds < 60);
        }
    }

    [Fact]
    public void TheFiveMileStreakGrowsADayAfterItsLastStepOnceFiveMilesAddUp()
    {
        PlayerPreferences.lgdtDiffFive = 2;
        PlayerPreferences.lastGameDateTime = PlayerPreferences.lastGameDateTimeFive = DateTime.Now.AddHours(-26);
        PlayerPreferences.dtm = 3;

        // 15 adds 1.5 miles, so dtm goes from 3 to 4.5; that is short of five, so the streak stays
        // at 2.
        GameOver(15);
        Assert.Equal(2, PlayerPreferences.lgdtDiffFive);
        Assert.Equal(4.5f, PlayerPreferences.dtm, 3);

        // Another 0.5 makes 5.0: the streak steps to 3 because its last step was 26 hours ago, and
        // dtm starts over at 0.
        GameOver(5);
        Assert.Equal(3, PlayerPreferences.lgdtDiffFive);
        Assert.Equal(0, PlayerPreferences.dtm);

        // Days of play without five miles leave its last step over two days old: it starts again.
        PlayerPreferences.lastGameDateTimeFive = DateTime.Now.AddDays(-3);
        GameOver(10);
        Assert.Equal(0, PlayerPreferences.lgdtDiffFive);
        Assert.True((DateTime.Now - PlayerPreferences.lastGameDateTimeFive).TotalSeconds < 60);
    }

    [Fact]
    public void ARunOfTwoAndAHalfMilesAsksForAReviewOnTheBuildsStorePage()
    {
        PlayerPreferences.userName = "alice";
        // 24 is 2.4 miles, under the threshold, so no prompt appears; 25 is 2.5 miles and shows
        // it, and once rateApp is clicked the prompt stays away.
        Assert.DoesNotContain("button: rateApp", GameOver(24));

        string prompt = GameOver(25);
        Assert.Contains("label: Please show us some love by giving us a 5 star review :)", prompt);
        Assert.Contains("open url: https://market.android.com/details?id=", Play("click rateApp"));
        Assert.True(PlayerPreferences.isReviewed);
        Assert.DoesNotContain("button: rateApp", Play("frames 2"));

        PlayerPreferences.isReviewed = false;
        // paidVersion1 switches the store page to an id ending in pro, and isAmazon switches the
        // link to the Amazon store.
        PlayerPreferences.paidVersion1 = true;
        GameOver(25);
        Assert.Matches("open url: https://market.android.com/details\\?id=.*pro\n", Play("click rateApp"));

        PlayerPreferences.isReviewed = false;
        PlayerPreferences.isAmazon = true;
        GameOver(25);
        Assert.Contains("open url: http://www.amazon.com/gp/mas/dl/android/", Play("click rateApp"));

        PlayerPreferences.isReviewed = false;
        GameOver(25);
        // Skip marks the review done without opening any page.
        Assert.DoesNotContain("open url", Play("click skip"));
        Assert.True(PlayerPreferences.isReviewed);
    }
}
