/*
 * Holds game-wide settings as static fields, so any script can read them without a reference:
 * default vehicle and option enums, weapon display names, coin costs, purchase bundle sizes and
 * prices, achievement titles and per-vehicle pitch values. The only method, Main, hands off to
 * PlayerPreferences.Load.
 */
using UnityEngine;

[System.Serializable]	public class UserPrefs : MonoBehaviour{
	public PlayerPreferences playerPreferencesScript;
	
	public static string URL = "http://203.0.113.10:305/client/controllerPage.aspx";
	
	/// <summary>
	/// These are the starting values: sports car, sound and blood on, normal response, and medium
	/// speed and mass.
	/// </summary>
	public static Vehicles vehicleSelected = Vehicles.SportsCar;
	public static SoundsStatus isSound     = SoundsStatus.yes;
	public static BloodStatus isBlood   	      = BloodStatus.yes;
	public static DriveResponseStatus isResponsive= DriveResponseStatus.normal;
	public static isMobileStatus isMobile         = isMobileStatus.yes;
	
	public static Speed speed = Speed.med;
	public static Mass mass   = Mass.med;
	public static Steer steer = Steer.hpower;
	
	/*------------------Computer Store Prices------------*/
		
		public static string PISTOL	 = "1911 Pistol";
		/// <summary>
		/// Display names for the weapons, kept as plain strings.
		/// </summary>
		public static string SMG	 = "SMG";
		public static string AK47    = "AK-47";
		public static string M16     = "M-16";
		public static string MINIGUN = "Minigun";
		public static string Sniper  = ".50 Caliber Rifle";
		public static string Python  = "Python";
		public static string M60     = "M-60";
		
		/// <summary>
		/// Coin costs for vehicles and weapon items, kept as whole numbers.
		/// </summary>
		public static int AmericanClassicCoins = 15;
		public static int GTSpeedsterCoins     = 30;
		public static int PoliceCarCoins       = 50;
		public static int SportyTruckCoins     = 80;
		public static int Formula1Coins        = 120;
		
		public static int MiniGunCoins     = 140;
		public static int M16Coins         = 30;
		public static int SniperCoins      = 60;
		public static int MerchandisedPkgCoins = 165;
		
		/// <summary>
		/// Bundle sizes pair by number with the prices below, so pkg3 gives 140 for 3.99 and pkg5
		/// gives 1300 for 29.99.
		/// </summary>
		public static int pkg1qty = 30;
		public static int pkg2qty = 60;
		public static int pkg3qty = 140;
		public static int pkg4qty = 400;
		public static int pkg5qty = 1300;
		
		public static float pkg1price = .99f;
		public static float pkg2price = 1.99f;
		public static float pkg3price = 3.99f;
		public static float pkg4price = 9.99f;
		public static float pkg5price = 29.99f;
		
		
		
	//------------------------> Achievement Names	
		
		public static string achName1  = "License to Kill";
		/// <summary>
		/// Titles for achievements 1 through 24, one field per number.
		/// </summary>
		public static string achName2  = "Basic Training";
		public static string achName3  = "Officer School";
		public static string achName4  = "Ground Commander";
		public static string achName5  = "Route 66";
		public static string achName6  = "Deputy";
		public static string achName7  = "Sheriff";
		public static string achName8  = "Detective";
		public static string achName9  = "Captain";
		public static string achName10 = "Chief";
		public static string achName11 = "Marksman";
		public static string achName12 = "Starter Racer";
		public static string achName13 = "Intermediate Racer";
		public static string achName14 = "Advanced Racer";
		public static string achName15 = "Expert Racer";
		public static string achName16 = "Centurion";
		public static string achName17 = "Jack of All Cars";
		public static string achName18 = "Minigunner";
		public static string achName19 = "Survivalist";
		public static string achName20 = "Five Stars";
		public static string achName21 = "Knockover";
		public static string achName22 = "SocialMaster";
		public static string achName23 = "BuzzMaster";
		public static string achName24 = "ShareMaster";
		

		
		
	//----------------------> Vehicle pitch settings
	
		public static float DefenderPitch   	= 1.0f;
		/// <summary>
		/// Pitch values per vehicle; the shared CurrentCarPitch, TravelFactor and SteerLimit start
		/// at 0.
		/// </summary>
		public static float AmericanClassicPitch= .65f;
		public static float GTSpeedsterPitch    = 1.5f;
		public static float PoliceCarPitch      = 1.5f;
		public static float TransporterPitch    = .6f;
		public static float SportyTruckPitch    = .8f;
		public static float Formula1Pitch       = 1.8f;
		
		public static int   TravelFactor        = 0;
		 
		public static int   SteerLimit          = 0;
		public static float CurrentCarPitch     = 0;
		
	
	/// <summary>
	/// Defers all loading to PlayerPreferences.Load.
	/// </summary>
	void Main() {
		PlayerPreferences.Load();	
	}

}
