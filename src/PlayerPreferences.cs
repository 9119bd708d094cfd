using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's saved state that every screen reads and writes: name, coins, totals and bests,
/// achievement and product locks, streaks, flags and the queue of calls still to send. Save stores
/// every public static below in PlayerPrefs, under its own name, but the [NonSerialized] ones; Load
/// reads them back, and a key not yet saved gives the first-run value written here.
/// </summary>
[System.Serializable]
public class PlayerPreferences : MonoBehaviour
{
	public static string userName = "Guest";
	/// <summary>
	/// Shown as the name when the server only knows the device; AfterLosingMenu then asks for one.
	/// </summary>
	[NonSerialized]
	public static string gID = "Guest";
	[NonSerialized]
	public static string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;

	public static int coinCount;
	public static float totalMiles;
	public static int totalKills;
	public static float bestMiles;
	public static int bestKills;
	/// <summary>
	/// Percent of the achievements, cars and weapons that the player has.
	/// </summary>
	public static float progress;

	static string[] weaponNames = { UserPrefs.PISTOL, UserPrefs.SMG, UserPrefs.AK47, UserPrefs.M16, UserPrefs.MINIGUN, UserPrefs.Sniper, UserPrefs.Python, UserPrefs.M60 };
	[NonSerialized]
	public static int totalCars = Enum.GetValues(typeof(Vehicles)).Length;
	[NonSerialized]
	public static int totalWeapons = weaponNames.Length;
	/// <summary>
	/// The Jeep and the Pickup, and every weapon but the M-16 and the Minigun, need no purchase.
	/// </summary>
	public static int carsAvailable = 2;
	public static int weaponsAvailable = 6;

	public static int doneAchievements;
	public static bool allACH;
	public static bool ACH1Lock = true, ACH2Lock = true, ACH3Lock = true, ACH4Lock = true, ACH5Lock = true, ACH6Lock = true,
		ACH7Lock = true, ACH8Lock = true, ACH9Lock = true, ACH10Lock = true, ACH11Lock = true, ACH12Lock = true,
		ACH13Lock = true, ACH14Lock = true, ACH15Lock = true, ACH16Lock = true, ACH17Lock = true, ACH18Lock = true,
		ACH19Lock = true, ACH20Lock = true, ACH21Lock = true, ACH22Lock = true, ACH23Lock = true, ACH24Lock = true;

	public static bool SportsCarLock = true, Formula1Lock = true, SportyTruckLock = true, AmericanClassicLock = true,
		CopCarLock = true, M16NLock = true, MiniGunLock = true, MerchandisedPackageLock = true;

	/// <summary>
	/// Cleared for a vehicle by a run of 10 miles with it.
	/// </summary>
	public static bool joatJeepLock = true, joatSportsCarLock = true, joatFormula1Lock = true, joatPickupLock = true,
		joatSportyTruckLock = true, joatAmericanClassicLock = true, joatCopCarLock = true;

	public static bool allGunsEmpty;
	public static int minigunKillCount;
	public static int driveOverCount;
	public static int lgdtDiff;
	public static int lgdtDiffFive;
	public static DateTime lastGameDateTime;
	public static DateTime lastGameDateTimeFive;
	public static float dtm;

	public static bool fbLike, twLike, shareMaster, isReviewed;
	public static bool isTutorial;
	public static int tutorialStep = 1;
	public static bool isAmazon, paidVersion1;
	public static bool isGetProgress;
	public static bool pendingCall;
	public static string pendingCallRequest = "<Game></Game>";

	static Dictionary<FieldInfo, object> firstRun = new Dictionary<FieldInfo, object>();

	static PlayerPreferences()
	{
		foreach (FieldInfo field in Stored())
			firstRun[field] = field.GetValue(null);
	}

	static IEnumerable<FieldInfo> Stored()
	{
		foreach (FieldInfo field in typeof(PlayerPreferences).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (!field.IsDefined(typeof(NonSerializedAttribute), false))
				yield return field;
	}

	public static void Save()
	{
		foreach (FieldInfo field in Stored())
		{
			object value = field.GetValue(null);
			if (value is DateTime)
				value = ((DateTime)value).ToBinary();
			PlayerPrefs.SetString(field.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		foreach (FieldInfo field in Stored())
		{
			string value = PlayerPrefs.GetString(field.Name, null);
			if (value == null)
				field.SetValue(null, firstRun[field]);
			else if (field.FieldType == typeof(DateTime))
				field.SetValue(null, DateTime.FromBinary(long.Parse(value)));
			else
				field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		}
	}

	public static void updateProgress()
	{
		// The 24 achievements, the cars and the weapons count one each.
		progress = (doneAchievements + carsAvailable + weaponsAvailable) * 100f / (24 + totalCars + totalWeapons);
	}

	public static void updateTotalMiles(float miles)
	{
		totalMiles += miles;
	}

	public static void updateTotalKills(int kills)
	{
		totalKills += kills;
	}

	/// <summary>
	/// Keeps the higher of the two and says whether the run set a new best.
	/// </summary>
	public static bool updateBestMiles(float miles)
	{
		if (miles <= bestMiles)
			return false;
		bestMiles = miles;
		return true;
	}

	public static bool updateBestKills(int kills)
	{
		if (kills <= bestKills)
			return false;
		bestKills = kills;
		return true;
	}

	/// <summary>
	/// A product's name as the server lists it: the car's Vehicles value, or the weapon's place
	/// among UserPrefs' weapon names.
	/// </summary>
	public static int stringtointConvertor(string product)
	{
		switch (product)
		{
			case "m16": return Array.IndexOf(weaponNames, UserPrefs.M16);
			case "minigun": return Array.IndexOf(weaponNames, UserPrefs.MINIGUN);
			case "gtspeedster": return (int)Vehicles.SportsCar;
			case "formula1": return (int)Vehicles.Formula1;
			case "transporterturbu": return (int)Vehicles.SportyTruck;
			case "americanclassic": return (int)Vehicles.AmericanClassic;
			case "copcar": return (int)Vehicles.PoliceCar;
		}
		return -1;
	}

	public static void updateCarsPurchased(int car)
	{
		carsAvailable++;
	}

	public static void updateWeaponsPurchased(int weapon)
	{
		weaponsAvailable++;
	}
}
