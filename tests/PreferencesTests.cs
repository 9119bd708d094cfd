/*
 * Checks PlayerPreferences by reflection and through its update methods. The checks cover a save
 * and load round trip over its public static fields, the values a first run forces, and how bests
 * and progress are computed. Stored leaves out the names listed in derived, so the round trip
 * covers only the remaining fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

public class PreferencesTests : GameTest
{
    static readonly string[] derived = { "gID", "deviceUniqueIdentifier", "totalCars", "totalWeapons", "progress" };

    static IEnumerable<FieldInfo> Stored()
    {
        return typeof(PlayerPreferences).GetFields(BindingFlags.Public | BindingFlags.Static).Where(field => !derived.Contains(field.Name));
    }

    [Fact]
    public void EverySavedValueComesBackWhenTheNextRunLoadsTheMainMenu()
    {
        Dictionary<string, object> saved = new Dictionary<string, object>();
        // Each field gets a value built from the running n, so a value loaded into the wrong field
        // fails the check: bools flip, ints take n, floats take n + 0.3, DateTimes take n % 60 as
        // their second, and anything else becomes a string.
        int n = 100;
        foreach (FieldInfo field in Stored())
        {
            n++;
            object value = field.FieldType == typeof(bool) ? !(bool)field.GetValue(null)
                : field.FieldType == typeof(int) ? n
                : field.FieldType == typeof(float) ? n + 0.3f
                : field.FieldType == typeof(DateTime) ? new DateTime(2026, 11, 30, 8, 15, n % 60, DateTimeKind.Local)
                : (object)("text " + n);
            field.SetValue(null, value);
            saved[field.Name] = value;
        }
        PlayerPreferences.Save();
        foreach (FieldInfo field in Stored())
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);

        // Loading MainMenu is what reads the saved values back.
        Play("load MainMenu");

        foreach (FieldInfo field in Stored())
            Assert.True(saved[field.Name].Equals(field.GetValue(null)), field.Name);
    }

    [Fact]
    public void AFirstRunStartsAsAGuestWithEverythingLocked()
    {
        PlayerPreferences.userName = "alice";
        PlayerPreferences.ACH5Lock = PlayerPreferences.CopCarLock = PlayerPreferences.joatJeepLock = false;
        PlayerPreferences.tutorialStep = 4;
        PlayerPreferences.carsAvailable = PlayerPreferences.weaponsAvailable = 7;
        // These values are set but never saved, so the load shows what a first run forces over
        // them.
        PlayerPreferences.pendingCallRequest = "<Game><Achievement/></Game>";

        string menu = Play("load MainMenu");

        Assert.Contains("label: Welcome, Guest", menu);
        Assert.True(PlayerPreferences.ACH5Lock && PlayerPreferences.CopCarLock && PlayerPreferences.joatJeepLock);
        Assert.Equal(1, PlayerPreferences.tutorialStep);
        Assert.Equal(2, PlayerPreferences.carsAvailable);
        Assert.Equal(6, PlayerPreferences.weaponsAvailable);
        Assert.Equal("<Game></Game>", PlayerPreferences.pendingCallRequest);
    }

    [Fact]
    public void ABestOnlyRisesAndSaysWhenItDid()
    {
        Assert.True(PlayerPreferences.updateBestMiles(5.5f));
        // Only a strictly higher value counts: an equal 5.5 or a lower 2 returns false and leaves
        // the best as it was.
        Assert.False(PlayerPreferences.updateBestMiles(5.5f));
        Assert.False(PlayerPreferences.updateBestMiles(2f));
        Assert.Equal(5.5f, PlayerPreferences.bestMiles);

        Assert.True(PlayerPreferences.updateBestKills(12));
        Assert.False(PlayerPreferences.updateBestKills(3));
        Assert.Equal(12, PlayerPreferences.bestKills);
    }

    [Fact]
    public void ProgressFollowsAchievementsAndPurchases()
    {
        // 24 achievements, 7 cars and 8 weapons; a first run has 2 cars and 6 weapons.
        PlayerPreferences.updateProgress();
        // A first run has 0 achievements + 2 cars + 6 weapons, which makes 8 of 39.
        Assert.Equal(8 * 100f / 39, PlayerPreferences.progress, 3);

        PlayerPreferences.doneAchievements = 3;
        PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
        PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
        PlayerPreferences.updateProgress();
        // 3 achievements, 3 cars and 7 weapons make 13 of 39.
        Assert.Equal(13 * 100f / 39, PlayerPreferences.progress, 3);

        PlayerPreferences.doneAchievements = 24;
        PlayerPreferences.carsAvailable = PlayerPreferences.totalCars;
        PlayerPreferences.weaponsAvailable = PlayerPreferences.totalWeapons;
        PlayerPreferences.updateProgress();
        // Owning everything gives 39 of 39, which is 100%.
        Assert.Equal(100f, PlayerPreferences.progress, 3);
    }
}
