/*
 * Runs the game-over screen of a driving game once GameState reports GameOver. On the first OnGUI
 * call it folds the run's distance and kills into the saved totals, day streaks and per-vehicle
 * flags. It then shows one panel at a time: a name form while no name is accepted, a review prompt
 * after long runs, each newly met achievement in turn, and finally the stats screen with
 * navigation buttons. Four coroutines post forms to UserPrefs.URL and read XML replies.
 * SyncRequest flushes queued calls, Request uploads the score, nameEntryRequest registers the name
 * and AchievementRequest reports each award. The static response field carries the server's name
 * answers back to OnGUI, which reads them on later calls.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Its fields act as the screen's state across OnGUI calls. checkGameOver tracks bookkeeping and
/// score upload, isNameSaved and checkDialouge pick the panel, and achNameX with
/// AchievementRequestLocked step through the achievements one by one.
/// </summary>
[Serializable]
public class AfterLosingMenu : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;

	/// <summary>
	/// Source of the run's figures. milesDriven is multiplied by 0.1 everywhere to get miles, and
	/// coinsEarned is also raised here when an achievement pays out. Start looks it up on the
	/// object named HUD when it is not assigned.
	/// </summary>
	public HUD HUDScript;

	/// <summary>
	/// Start gives this and several other label styles a font from the small or large set, and sets
	/// margins on the button styles from the screen size.
	/// </summary>
	public GUIStyle leftSidelabel;

	public GUIStyle notelabel;

	public GUIStyle msglabel;

	public GUIStyle bkgImage;

	public GUIStyle shareProgressbtn;

	public GUIStyle logoStyle;

	public GUIStyle noteStyle;

	public GUIStyle responseStyle;

	/// <summary>
	/// Maximum number of characters the name TextField accepts; further typing is refused.
	/// </summary>
	public int maxNameLength = 20;

	public GUIStyle savebtn;

	public GUIStyle tryVehicle;

	public GUIStyle rateApp;

	public GUIStyle skip;

	public GUIStyle okbtn;

	public GUIStyle Background;

	public GUIStyle backbtn;

	public GUIStyle tryAgainbtn;

	public GUIStyle myarsenalbtn;

	public GUIStyle mygaragebtn;

	public GUIStyle currentStatsStyle;

	public GUIStyle bestStatsStyle;

	/// <summary>
	/// Stage of the game-over sequence. It is 0 until the first GameOver call has done the
	/// bookkeeping, 1 once that is done and the score still has to be sent, and 2 after Request has
	/// been started. A rejected name sets it back to 1, so the score is sent again under the new
	/// name.
	/// </summary>
	public int checkGameOver;

	/// <summary>
	/// Set just before Request or nameEntryRequest is started. Each coroutine does nothing unless
	/// it is true, and clears it once its reply or error has been handled.
	/// </summary>
	public bool requestStatus;

	public bool achRequestStatus;

	/// <summary>
	/// False while the name form must be shown. Start sets it from whether the stored user name is
	/// still the default, and server answers change it later.
	/// </summary>
	public bool isNameSaved;

	public bool nameChanged;

	/// <summary>
	/// True while achievements may still be waiting to be shown. Once the search finds none it
	/// turns false, and the stats screen takes over for the rest of this screen's life.
	/// </summary>
	public bool checkDialouge;

	/// <summary>
	/// Text in the name field. It is cleared after each submission and after each rejection.
	/// </summary>
	public string tempNameData;

	/// <summary>
	/// Status line drawn under the name field, such as the prompt, the wait message or a rejection
	/// message.
	/// </summary>
	public string tempNameResponse;

	/// <summary>
	/// Fonts used only when the screen is exactly 480 pixels wide; the large set below is used for
	/// every other width.
	/// </summary>
	public Font font1small;

	public Font font2small;

	public Font font3small;

	public Font font4small;

	public Font font5small;

	public Font font6small;

	public Font font7small;

	public Font font1large;

	public Font font2large;

	public Font font3large;

	public Font font4large;

	public Font font5large;

	public Font font6large;

	public Font font7large;

	/// <summary>
	/// Number, from 1 to 24, of the achievement being shown. showAchievement uses it to pick which
	/// lock to clear and which text to share, and AchievementRequest sends it as the achievement
	/// id.
	/// </summary>
	public int caseTurn;

	public GUIStyle shareAchievementBtn;

	public GUIStyle continueBtn;

	public GUIStyle achImageStyle;

	public Texture achImage;

	public GUIStyle achHeadingStyle;

	public GUIStyle achNameStyle;

	public GUIStyle achDescriptionStyle;

	/// <summary>
	/// Set by the first showAchievement call for an achievement, so the award, analytics and server
	/// call happen once. Continue clears it for the next achievement.
	/// </summary>
	public bool AchievementRequestLocked;

	/// <summary>
	/// Descriptions drawn in the achievement panel, each matched to the caseTurn of the same number
	/// in OnGUI's search.
	/// </summary>
	private string achDescription1 = "You have completed the Tutorial and have earned the License to Kill achievement.";

	private string achDescription2 = "You have driven over 10 miles in total and have earned the Basic Training achievement.";

	private string achDescription3 = "You have driven over 50 miles in total and have earned the Officer School achievement.";

	private string achDescription4 = "You have driven over 500 miles in total and have earned the Ground Commander achievement.";

	private string achDescription5 = "You have driven over 2,451 miles in total and have earned the Route 66 achievement.";

	private string achDescription6 = "You have killed over 50 zombies and have earned the Deputy achievement.";

	private string achDescription7 = "You have killed over 500 zombies and have earned the Sheriff achievement.";

	private string achDescription8 = "You have killed over 2,000 zombies and have earned the Detective achievement.";

	private string achDescription9 = "You have killed over 10,000 zombies and have earned the Captain achievement.";

	private string achDescription10 = "You have killed over 200,000 zombies and have earned the Chief achievement.";

	private string achDescription11 = "You have emptied all 3 weapons while driving and have earned the Marksman achievement.";

	private string achDescription12 = "You have driven over 5 miles in a single run and have earned the Starter Racer achievement.";

	private string achDescription13 = "You have driven over 10 miles in a single run and have earned the Intermediate Racer achievement.";

	private string achDescription14 = "You have driven over 20 miles in a single run and have earned the Advanced Racer achievement.";

	private string achDescription15 = "You have driven over 50 miles in a single run and have earned the Expert Racer achievement.";

	private string achDescription16 = "You have driven over 100 miles in a single run and have earned the Centurion achievement.";

	private string achDescription17 = "You have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement.";

	private string achDescription18 = "You have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement.";

	private string achDescription19 = "You have played DwZ 7 days in a row and have earned the Survivalist achievement.";

	private string achDescription20 = "You have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement.";

	private string achDescription21 = "You have killed over 1,000 zombies by driving over them and have earned the Knockover achievement.";

	private string achDescription22 = "You have liked DwZ on Facebook and have earned the SocialMaster achievement.";

	private string achDescription23 = "You have followed DwZ on Twitter and have earned the BuzzMaster achievement.";

	private string achDescription24 = "You have shared your success on Facebook and have earned the ShareMaster achievement. You've also earned 5 Coins!";

	public GUIStyle coinsStyle;

	/// <summary>
	/// Badge textures, one per achievement in OnGUI's search. Tiered series use lettered variants:
	/// icon9a to icon9d for total miles, icon12a to icon12e for total kills, and icon1a to icon1e
	/// for single-run miles.
	/// </summary>
	public Texture icon9a;

	public Texture icon9b;

	public Texture icon9c;

	public Texture icon9d;

	public Texture icon11;

	public Texture icon12a;

	public Texture icon12b;

	public Texture icon12c;

	public Texture icon12d;

	public Texture icon12e;

	public Texture icon1a;

	public Texture icon1b;

	public Texture icon1c;

	public Texture icon1d;

	public Texture icon1e;

	public Texture icon13a;

	public Texture icon13b;

	public Texture icon3;

	public Texture iconfb;

	public Texture icontw;

	public Texture iconmg;

	public Texture iconct;

	public Texture iconhg;

	public Texture icon15;

	public string achievidACH;

	public string gainedCoinsACH;

	/// <summary>
	/// Badge, name, description and coin reward of the chosen achievement. OnGUI's search fills
	/// them in and passes them to showAchievement on every call.
	/// </summary>
	public Texture achImageX;

	/// <summary>
	/// "-999" marks that no achievement is chosen; any other value means one is on screen. Continue
	/// puts the marker back, which makes the next OnGUI call search again.
	/// </summary>
	public string achNameX = "-999";

	public string achDescriptionX;

	public int coinsX;

	/// <summary>
	/// True when the five-mile tally dtm had reached 5 on this game's first GameOver call.
	/// </summary>
	public bool dailyCheck;

	/// <summary>
	/// Last server answer, shared by every instance because it is static. zero means no answer, one
	/// that the name was registered, two that it is taken, three that the data or name was
	/// rejected, and four a network error. OnGUI reads it and resets it after two or three; Request
	/// also resets it to zero before sending.
	/// </summary>
	[NonSerialized]
	public static Response response = Response.zero;

	/// <summary>
	/// Prepares the screen when the scene starts. It sends the offline queue, finds the HUD,
	/// decides whether the name form is needed, and sizes fonts and margins to the screen.
	/// </summary>
	public virtual void Start()
	{
		// Sends the calls queued in pendingCallRequest by earlier failed achievement reports. On
		// success the queue is emptied and coinCount is taken from the server.
		StartCoroutine(SyncRequest());
		if (HUDScript == null)
		{
			// Fallback lookup by object name. If no object called HUD exists, HUDScript stays
			// null, yet OnGUI reads it on the first GameOver call.
			GameObject hud = GameObject.Find("HUD");
			if (hud != null)
			{
				HUDScript = (HUD)hud.GetComponent(typeof(HUD));
			}
		}
		// A name that is still Guest or equal to the device identifier counts as not chosen, so
		// the form opens with an empty field and a prompt.
		if (PlayerPreferences.userName == "Guest" || PlayerPreferences.userName == PlayerPreferences.deviceUniqueIdentifier)
		{
			isNameSaved = false;
			tempNameData = string.Empty;
			tempNameResponse = "Enter Name";
		}
		else
		{
			isNameSaved = true;
			tempNameData = PlayerPreferences.userName;
		}
		nameChanged = false;
		// With every achievement done there is none to show, and the stats come straight away.
		checkDialouge = !PlayerPreferences.allACH;
		// Only a width of exactly 480 selects the small fonts; every other width, smaller or
		// larger, gets the large set.
		if (Screen.width == 480)
		{
			leftSidelabel.font = font1small;
			notelabel.font = font2small;
			msglabel.font = font3small;
			noteStyle.font = font3small;
			responseStyle.font = font4small;
			currentStatsStyle.font = font1small;
			bestStatsStyle.font = font2small;
			achHeadingStyle.font = font5small;
			achNameStyle.font = font6small;
			achDescriptionStyle.font = font7small;
			coinsStyle.font = font7small;
		}
		else
		{
			leftSidelabel.font = font1large;
			notelabel.font = font2large;
			msglabel.font = font3large;
			noteStyle.font = font3large;
			responseStyle.font = font4large;
			currentStatsStyle.font = font1large;
			bestStatsStyle.font = font2large;
			achHeadingStyle.font = font5large;
			achNameStyle.font = font6large;
			achDescriptionStyle.font = font7large;
			coinsStyle.font = font7large;
		}
		// Margins are fractions of the screen, truncated to whole pixels by the int cast. For
		// example, on an 800x480 screen tryAgainbtn gets a left margin of 800/40 = 20 and a top
		// margin of 480/19 ≈ 25.26, which becomes 25.
		shareProgressbtn.margin.top = (int)(Screen.height / 32f);
		noteStyle.margin.top = (int)(Screen.height / 16f);
		savebtn.margin.top = (int)(Screen.height / 48f);
		savebtn.margin.bottom = (int)(Screen.height / 48f);
		skip.margin.top = (int)(Screen.height / 31f);
		tryAgainbtn.margin.left = (int)(Screen.width / 40f);
		tryAgainbtn.margin.top = (int)(Screen.height / 19f);
		myarsenalbtn.margin.left = (int)(Screen.width / 6.65f);
		myarsenalbtn.margin.bottom = (int)(Screen.height / 19f);
		mygaragebtn.margin.left = (int)(Screen.width / 10f);
		achHeadingStyle.margin.left = (int)(Screen.width / 20f);
		achHeadingStyle.margin.top = (int)(Screen.height / 16f);
		achImageStyle.margin.left = (int)(Screen.width / 20f);
		achDescriptionStyle.margin.right = (int)(Screen.width / 20f);
		// Starts at the first achievement number; the real value is set when OnGUI picks an
		// achievement.
		caseTurn = 1;
		achievidACH = string.Empty;
		gainedCoinsACH = string.Empty;
	}

	/// <summary>
	/// Draws the game-over screen and advances its state. Unity can call OnGUI more than once per
	/// frame, for layout and for repaint, and the flags checkGameOver and AchievementRequestLocked
	/// keep the one-time work from repeating. Each call draws at most one panel: the name form, the
	/// review prompt, an achievement or the stats screen.
	/// </summary>
	public virtual void OnGUI()
	{
		// Nothing is drawn or updated until the game has ended.
		if (GameState.gameState != GameStatus.GameOver)
		{
			return;
		}
		// One-time bookkeeping on the first GameOver call. It runs before the name form, so the
		// totals are updated even while the player is still choosing a name.
		if (checkGameOver == 0)
		{
			// milesDriven is scaled by 0.1 to get miles. For example, 57 HUD units add 5.7 miles
			// to the lifetime total.
			PlayerPreferences.updateTotalMiles(HUDScript.milesDriven * 0.1f);
			PlayerPreferences.updateTotalKills(HUDScript.zombiesKilled);
			TimeSpan sinceLastGame = DateTime.Now - PlayerPreferences.lastGameDateTime;
			TimeSpan sinceFiveMileStamp = DateTime.Now - PlayerPreferences.lastGameDateTimeFive;
			// Play streak: a previous game from 1 to under 2 days ago extends it, 2 days or more
			// resets it to 0, and under a day leaves it alone. For example, 30 hours gives
			// TotalDays 1.25 and adds one. A streak of 7 later unlocks achievement 19.
			if (sinceLastGame.TotalDays >= 1.0 && sinceLastGame.TotalDays < 2.0)
			{
				PlayerPreferences.lgdtDiff++;
			}
			else if (sinceLastGame.TotalDays >= 2.0)
			{
				PlayerPreferences.lgdtDiff = 0;
			}
			// Stamped after the comparison, so the next game measures its gap from this one.
			PlayerPreferences.lastGameDateTime = DateTime.Now;
			// dtm keeps adding run miles until a step of the five-mile streak uses it up. For
			// example, 3.2 stored plus a 2.0-mile run gives 5.2 and sets dailyCheck.
			PlayerPreferences.dtm += HUDScript.milesDriven * 0.1f;
			if (PlayerPreferences.dtm >= 5f)
			{
				dailyCheck = true;
			}
			else
			{
				dailyCheck = false;
			}
			// The five-mile streak grows only when its own timestamp is more than 1 and less than
			// 2 days old and at least 5 miles have built up. Once that timestamp is over 2 days old
			// the streak starts again from this game.
			if (sinceFiveMileStamp.TotalDays > 1.0 && sinceFiveMileStamp.TotalDays < 2.0 && dailyCheck)
			{
				// Stepping the streak restarts both the five-mile tally and the streak's own
				// timestamp, so the next step needs another day and another 5 miles.
				PlayerPreferences.lgdtDiffFive++;
				PlayerPreferences.lastGameDateTimeFive = DateTime.Now;
				PlayerPreferences.dtm = 0;
			}
			else if (sinceFiveMileStamp.TotalDays > 2.0)
			{
				PlayerPreferences.lgdtDiffFive = 0;
				PlayerPreferences.lastGameDateTimeFive = DateTime.Now;
			}
			// A run of 10 miles or more clears the flag of the vehicle used. Achievement 17 needs
			// all seven flags cleared, each by its own such run.
			if (HUDScript.milesDriven * 0.1f >= 10f)
			{
				if (PlayerPreferences.joatJeepLock && UserPrefs.vehicleSelected == Vehicles.Jeep)
				{
					PlayerPreferences.joatJeepLock = false;
				}
				if (PlayerPreferences.joatSportsCarLock && UserPrefs.vehicleSelected == Vehicles.SportsCar)
				{
					PlayerPreferences.joatSportsCarLock = false;
				}
				if (PlayerPreferences.joatFormula1Lock && UserPrefs.vehicleSelected == Vehicles.Formula1)
				{
					PlayerPreferences.joatFormula1Lock = false;
				}
				if (PlayerPreferences.joatPickupLock && UserPrefs.vehicleSelected == Vehicles.Pickup)
				{
					PlayerPreferences.joatPickupLock = false;
				}
				if (PlayerPreferences.joatSportyTruckLock && UserPrefs.vehicleSelected == Vehicles.SportyTruck)
				{
					PlayerPreferences.joatSportyTruckLock = false;
				}
				if (PlayerPreferences.joatAmericanClassicLock && UserPrefs.vehicleSelected == Vehicles.AmericanClassic)
				{
					PlayerPreferences.joatAmericanClassicLock = false;
				}
				if (PlayerPreferences.joatCopCarLock && UserPrefs.vehicleSelected == Vehicles.PoliceCar)
				{
					PlayerPreferences.joatCopCarLock = false;
				}
			}
			// Moves to stage 1 so this block runs once; the stats screen later sends the score and
			// moves to stage 2.
			checkGameOver = 1;
			Spawning.firstTime = true;
		}
		// The name form replaces every other panel and returns early. Neither achievements nor the
		// score upload start until a name has been accepted or the request has failed.
		if (!isNameSaved)
		{
			// Box two thirds of the screen wide, starting a sixth in from the left, so the same
			// sixth is left free on the right.
			GUILayout.BeginArea(new Rect(Screen.width / 6f, Screen.height / 3f, Screen.width / 1.5f, Screen.height / 2.5f), bkgImage);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Please choose your username.\nUse your Twitter handle if you have one (i.e. @johnsmith).", noteStyle);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			tempNameData = GUILayout.TextField(tempNameData, maxNameLength, GUILayout.MinWidth(Screen.width / 4f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(tempNameResponse, responseStyle);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			// Handles nameEntryRequest's answer. Registered (one) and network error (four) both
			// close the form, while two or three keep it open with a message and an empty field.
			// response is reset only for two and three, so one or four stays set until Request
			// clears it.
			if (response == Response.one || response == Response.four)
			{
				isNameSaved = true;
				tempNameResponse = string.Empty;
			}
			else if (response == Response.two || response == Response.three)
			{
				isNameSaved = false;
				if (response == Response.two)
				{
					tempNameResponse = "Name already exists";
					tempNameData = string.Empty;
				}
				else if (response == Response.three)
				{
					tempNameResponse = "Re-enter Name";
					tempNameData = string.Empty;
				}
				response = Response.zero;
			}
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// The button acts only when the field holds none of the status strings. An empty field
			// still sends a registration, with an empty name, but leaves the stored user name
			// unchanged.
			if (GUILayout.Button(string.Empty, savebtn, GUILayout.Width(Screen.width / 10f), GUILayout.Height(Screen.height / 12f)) && tempNameData != "Enter Name" && tempNameData != "Please Wait..." && tempNameData != "Name already exists" && tempNameData != "Re-enter Name")
			{
				// Each button on this screen reports the same event name to the debug log, Flurry
				// and Apsalar.
				Debug.Log("---Log---Post-Lose, Save Username ");
				FlurryAndroid.logEvent("Post-Lose, Save Username");
				RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Save Username");
				Debug.Log("playerPreferencesScript.userName : " + PlayerPreferences.userName + " tempNameData :" + tempNameData);
				if (tempNameData != string.Empty)
				{
					// userName takes the typed name at once, before any answer from the server.
					PlayerPreferences.userName = tempNameData;
				}
				// Has to be set before the coroutine starts, because nameEntryRequest checks it on
				// its first step.
				requestStatus = true;
				StartCoroutine(nameEntryRequest());
				tempNameResponse = "Please Wait...";
				// Cleared after the coroutine has started. nameEntryRequest has already put
				// tempNameData in its form, since it runs up to its first yield at once.
				tempNameData = string.Empty;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			return;
		}
		// The review prompt is shown only while the app is not yet reviewed and this run reached
		// 2.5 miles, which is 25 HUD units. Otherwise achievements and stats are handled.
		if (PlayerPreferences.isReviewed || !(HUDScript.milesDriven * 0.1f >= 2.5f))
		{
			// Taken when every achievement is done or the search has found none left. Only the
			// !checkDialouge case draws the stats screen, and the branch returns before the
			// achievement search.
			if (PlayerPreferences.allACH || !checkDialouge)
			{
				if (!checkDialouge)
				{
					// Full-screen area holding two panels: the run's stats on the left, and the
					// logo and navigation buttons on the right.
					GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
					GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width - Screen.width / 20f), GUILayout.Height(Screen.height - Screen.height / 12f));
					GUILayout.BeginArea(new Rect(Screen.width / 29.5f, Screen.height / 3, Screen.width / 2.4f, Screen.height / 2f), Background);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("\nYOU DROVE ", leftSidelabel);
					// F1 formats with one decimal in the device culture, e.g. 5.7. Request uses
					// the invariant culture instead, so the server always gets a dot.
					GUILayout.Label("\n " + (HUDScript.milesDriven * 0.1f).ToString("F1") + " MILES", currentStatsStyle);
					GUILayout.Label("\n AND", leftSidelabel);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("KILLED", leftSidelabel);
					GUILayout.Label(" " + HUDScript.zombiesKilled + " ZOMBIES!", currentStatsStyle);
					GUILayout.Label(" CONGRATS!", leftSidelabel);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("\n(Your Best:", notelabel);
					// updateBestMiles runs on every OnGUI call of this screen with this run's
					// miles. Both branches then draw the stored best, so the label does not depend
					// on what it returns.
					if (PlayerPreferences.updateBestMiles(HUDScript.milesDriven * 0.1f))
					{
						GUILayout.Label("\n " + PlayerPreferences.bestMiles.ToString("F1") + " Miles", bestStatsStyle);
					}
					else
					{
						GUILayout.Label("\n " + PlayerPreferences.bestMiles.ToString("F1") + " Miles", bestStatsStyle);
					}
					GUILayout.Label("\n and", notelabel);
					if (PlayerPreferences.updateBestKills(HUDScript.zombiesKilled))
					{
						GUILayout.Label("\n " + PlayerPreferences.bestKills + " Kills", bestStatsStyle);
					}
					else
					{
						GUILayout.Label("\n " + PlayerPreferences.bestKills + " Kills", bestStatsStyle);
					}
					GUILayout.Label("\n)", notelabel);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("\nYOU EARNED ", leftSidelabel);
					// Includes any achievement coins added by showAchievement, not just those
					// picked up while driving.
					GUILayout.Label("\n " + HUDScript.coinsEarned + " COINS", currentStatsStyle);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("DURING THIS DRIVE", leftSidelabel);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if (GUILayout.Button(string.Empty, shareProgressbtn, GUILayout.Width(Screen.width / 3.25f), GUILayout.Height(Screen.height / 10f)))
					{
						Debug.Log("---Log---Post-Lose, Share Progress ");
						FlurryAndroid.logEvent("Post-Lose, Share Progress");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Share Progress");
						// The post uses the stored bests rather than this run's figures, and names
						// the platform according to isAmazon.
						if (!PlayerPreferences.isAmazon)
						{
							RRSocialNetworkPluginKit.postToFacebookWall("I drove " + PlayerPreferences.bestMiles.ToString("F1") + " miles and killed " + PlayerPreferences.bestKills + " zombies in Drive with Zombies on Android.");
						}
						else
						{
							RRSocialNetworkPluginKit.postToFacebookWall("I drove " + PlayerPreferences.bestMiles.ToString("F1") + " miles and killed " + PlayerPreferences.bestKills + " zombies in Drive with Zombies on Kindle.");
						}
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
					GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 2.5f), GUILayout.Height(Screen.height / 2f));
					// Logo area at the top right. The logo is also a button that saves preferences
					// and returns to the main menu.
					GUILayout.BeginArea(new Rect(Screen.width - (Screen.width / 6.5f + Screen.width / 5), Screen.height / 30, Screen.width / 3, Screen.height / 3.5f));
					if (GUILayout.Button(string.Empty, logoStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 3.5f)))
					{
						PlayerPreferences.Save();
						// Loading a scene replaces this one, which ends this component and the
						// coroutines it started.
						Application.LoadLevel("MainMenu");
					}
					GUILayout.EndArea();
					// The right panel has the same size as the left one and starts just past the
					// middle of the screen.
					GUILayout.BeginArea(new Rect(Screen.width / 2f + Screen.width / 20f, Screen.height / 3f, Screen.width / 2.4f, Screen.height / 2f), Background);
					if (GUILayout.Button(string.Empty, tryAgainbtn, GUILayout.Width(Screen.width / 4.25f), GUILayout.Height(Screen.height / 8f)))
					{
						Debug.Log("---Log---Post-Lose, Try Again");
						FlurryAndroid.logEvent("Post-Lose, Try Again");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Try Again");
						// Unlike the logo button, this does not call Save; the stats screen
						// already saved once when it started the score upload.
						Application.LoadLevel("Main Scene");
					}
					if (GUILayout.Button(string.Empty, mygaragebtn, GUILayout.Width(Screen.width / 4.25f), GUILayout.Height(Screen.height / 8f)))
					{
						Debug.Log("---Log---Post-Lose, My Garage");
						FlurryAndroid.logEvent("Post-Lose, My Garage");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, My Garage");
						Application.LoadLevel("GarageMenu");
					}
					if (GUILayout.Button(string.Empty, myarsenalbtn, GUILayout.Width(Screen.width / 4.25f), GUILayout.Height(Screen.height / 8f)))
					{
						Debug.Log("---Log---Post-Lose, My Arsenal");
						FlurryAndroid.logEvent("Post-Lose, My Arsenal");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, My Arsenal");
						Application.LoadLevel("ArsenalMenu");
					}
					GUILayout.EndArea();
					GUILayout.EndVertical();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
					// The score is sent once, after the stats screen is first drawn. Stage 2 stops
					// later calls from sending it again, and Save runs first so the run's totals
					// are stored whatever the request does.
					if (checkGameOver == 1)
					{
						checkGameOver = 2;
						PlayerPreferences.Save();
						requestStatus = true;
						// requestStatus has to be true before the coroutine starts, or Request
						// ends at once without sending.
						StartCoroutine(Request());
					}
					// Handles Request's answer. A rejected name (two or three) drops the screen
					// back to the name form and resets stage 1, so once a new name is accepted the
					// score goes out again under it.
					if (response == Response.one || response == Response.four)
					{
						isNameSaved = true;
					}
					else if (response == Response.two || response == Response.three)
					{
						checkGameOver = 1;
						isNameSaved = false;
						if (response == Response.two)
						{
							tempNameResponse = "Name already exists";
							tempNameData = string.Empty;
						}
						else if (response == Response.three)
						{
							tempNameResponse = "Re-enter Name";
							tempNameData = string.Empty;
						}
						response = Response.zero;
					}
				}
				// Returning here means the achievement search below runs only while checkDialouge
				// is true and allACH is not set.
				return;
			}
			// Picks the first achievement, in order 1 to 24, that is still locked and whose
			// condition holds, and stores its display data. The panel is drawn from the next OnGUI
			// call. When none qualifies, checkDialouge turns false and the stats screen follows.
			if (achNameX == "-999")
			{
				if (PlayerPreferences.ACH1Lock && PlayerPreferences.isTutorial)
				{
					Debug.Log("CASE 1");
					caseTurn = 1;
					achImageX = icon11;
					achNameX = "\n" + UserPrefs.achName1;
					achDescriptionX = achDescription1;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH2Lock && PlayerPreferences.totalMiles >= 10f)
				{
					// Total-mile tiers 2 to 5 are tested lowest first, so a player who crosses
					// several at once gets them one panel after another. For example, reaching 60
					// total miles shows the 10-mile award, then the 50-mile one.
					Debug.Log("CASE 2");
					caseTurn = 2;
					achImageX = icon9a;
					achNameX = "\n" + UserPrefs.achName2;
					achDescriptionX = achDescription2;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH3Lock && PlayerPreferences.totalMiles >= 50f)
				{
					Debug.Log("CASE 3");
					caseTurn = 3;
					achImageX = icon9b;
					achNameX = "\n" + UserPrefs.achName3;
					achDescriptionX = achDescription3;
					coinsX = 10;
				}
				else if (PlayerPreferences.ACH4Lock && PlayerPreferences.totalMiles >= 500f)
				{
					Debug.Log("CASE 4");
					caseTurn = 4;
					achImageX = icon9c;
					achNameX = "\n" + UserPrefs.achName4;
					achDescriptionX = achDescription4;
					coinsX = 25;
				}
				else if (PlayerPreferences.ACH5Lock && PlayerPreferences.totalMiles >= 2451f)
				{
					Debug.Log("CASE 5");
					caseTurn = 5;
					achImageX = icon9d;
					achNameX = "\n" + UserPrefs.achName5;
					achDescriptionX = achDescription5;
					coinsX = 100;
				}
				else if (PlayerPreferences.ACH6Lock && PlayerPreferences.totalKills >= 50)
				{
					// Kill tiers 6 to 10 work the same way on totalKills, e.g. 600 total kills
					// shows 50, then 500.
					Debug.Log("CASE 6");
					caseTurn = 6;
					achImageX = icon12a;
					achNameX = "\n" + UserPrefs.achName6;
					achDescriptionX = achDescription6;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH7Lock && PlayerPreferences.totalKills >= 500)
				{
					Debug.Log("CASE 7");
					caseTurn = 7;
					achImageX = icon12b;
					achNameX = "\n" + UserPrefs.achName7;
					achDescriptionX = achDescription7;
					coinsX = 10;
				}
				else if (PlayerPreferences.ACH8Lock && PlayerPreferences.totalKills >= 2000)
				{
					Debug.Log("CASE 8");
					caseTurn = 8;
					achImageX = icon12c;
					achNameX = "\n" + UserPrefs.achName8;
					achDescriptionX = achDescription8;
					coinsX = 25;
				}
				else if (PlayerPreferences.ACH9Lock && PlayerPreferences.totalKills >= 10000)
				{
					Debug.Log("CASE 9");
					caseTurn = 9;
					achImageX = icon12d;
					achNameX = "\n" + UserPrefs.achName9;
					achDescriptionX = achDescription9;
					coinsX = 50;
				}
				else if (PlayerPreferences.ACH10Lock && PlayerPreferences.totalKills >= 200000)
				{
					Debug.Log("CASE 10");
					caseTurn = 10;
					achImageX = icon12e;
					achNameX = "\n" + UserPrefs.achName10;
					achDescriptionX = achDescription10;
					coinsX = 100;
				}
				else if (PlayerPreferences.ACH11Lock && PlayerPreferences.allGunsEmpty)
				{
					Debug.Log("CASE 11");
					caseTurn = 11;
					achImageX = iconhg;
					achNameX = "\n" + UserPrefs.achName11;
					achDescriptionX = achDescription11;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH12Lock && (HUDScript.milesDriven * 0.1f >= 5f || PlayerPreferences.bestMiles >= 5f))
				{
					// Single-run tiers 12 to 16 also accept the stored best, so a distance reached
					// in an earlier run still unlocks them. For example, a bestMiles of 12 with a
					// 3-mile run qualifies for both 12 and 13.
					Debug.Log("CASE 12");
					caseTurn = 12;
					achImageX = icon1a;
					achNameX = "\n" + UserPrefs.achName12;
					achDescriptionX = achDescription12;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH13Lock && (HUDScript.milesDriven * 0.1f >= 10f || PlayerPreferences.bestMiles >= 10f))
				{
					Debug.Log("CASE 13");
					caseTurn = 13;
					achImageX = icon1b;
					achNameX = "\n" + UserPrefs.achName13;
					achDescriptionX = achDescription13;
					coinsX = 10;
				}
				else if (PlayerPreferences.ACH14Lock && (HUDScript.milesDriven * 0.1f >= 20f || PlayerPreferences.bestMiles >= 20f))
				{
					Debug.Log("CASE 14");
					caseTurn = 14;
					achImageX = icon1c;
					achNameX = "\n" + UserPrefs.achName14;
					achDescriptionX = achDescription14;
					coinsX = 20;
				}
				else if (PlayerPreferences.ACH15Lock && (HUDScript.milesDriven * 0.1f >= 50f || PlayerPreferences.bestMiles >= 50f))
				{
					Debug.Log("CASE 15");
					caseTurn = 15;
					achImageX = icon1d;
					achNameX = "\n" + UserPrefs.achName15;
					achDescriptionX = achDescription15;
					coinsX = 50;
				}
				else if (PlayerPreferences.ACH16Lock && (HUDScript.milesDriven * 0.1f >= 100f || PlayerPreferences.bestMiles >= 100f))
				{
					Debug.Log("CASE 16");
					caseTurn = 16;
					achImageX = icon1e;
					achNameX = "\n" + UserPrefs.achName16;
					achDescriptionX = achDescription16;
					coinsX = 100;
				}
				else if (PlayerPreferences.ACH17Lock && !PlayerPreferences.joatJeepLock && !PlayerPreferences.joatSportsCarLock && !PlayerPreferences.joatFormula1Lock && !PlayerPreferences.joatPickupLock && !PlayerPreferences.joatSportyTruckLock && !PlayerPreferences.joatAmericanClassicLock && !PlayerPreferences.joatCopCarLock)
				{
					// Needs the seven per-vehicle flags that the 10-mile check in the bookkeeping
					// block clears.
					Debug.Log("CASE 17");
					caseTurn = 17;
					achImageX = iconct;
					achNameX = "\n" + UserPrefs.achName17;
					achDescriptionX = achDescription17;
					coinsX = 20;
				}
				else if (PlayerPreferences.ACH18Lock && PlayerPreferences.minigunKillCount >= 5000)
				{
					Debug.Log("CASE 18");
					caseTurn = 18;
					achImageX = iconmg;
					achNameX = "\n" + UserPrefs.achName18;
					achDescriptionX = achDescription18;
					coinsX = 25;
				}
				else if (PlayerPreferences.ACH19Lock && PlayerPreferences.lgdtDiff >= 7)
				{
					// lgdtDiff counts the day steps of the play streak, so the seventh step
					// unlocks this one.
					Debug.Log("CASE 19");
					caseTurn = 19;
					achImageX = icon13a;
					achNameX = "\n" + UserPrefs.achName19;
					achDescriptionX = achDescription19;
					coinsX = 10;
				}
				else if (PlayerPreferences.ACH20Lock && PlayerPreferences.lgdtDiffFive >= 5)
				{
					// lgdtDiffFive counts steps of the five-mile streak; five steps unlock this
					// one.
					Debug.Log("CASE 20");
					caseTurn = 20;
					achImageX = icon13b;
					achNameX = "\n" + UserPrefs.achName20;
					achDescriptionX = achDescription20;
					coinsX = 25;
				}
				else if (PlayerPreferences.ACH21Lock && PlayerPreferences.driveOverCount >= 1000)
				{
					Debug.Log("CASE 21");
					caseTurn = 21;
					achImageX = icon3;
					achNameX = "\n" + UserPrefs.achName21;
					achDescriptionX = achDescription21;
					coinsX = 25;
				}
				else if (PlayerPreferences.ACH22Lock && PlayerPreferences.fbLike)
				{
					// fbLike, twLike and shareMaster are not set by this search. shareMaster is
					// set by the share button of the achievement panel, so sharing an earlier
					// achievement can make 24 the next one found.
					Debug.Log("CASE 22");
					caseTurn = 22;
					achImageX = iconfb;
					achNameX = "\n" + UserPrefs.achName22;
					achDescriptionX = achDescription22;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH23Lock && PlayerPreferences.twLike)
				{
					Debug.Log("CASE 23");
					caseTurn = 23;
					achImageX = icontw;
					achNameX = "\n" + UserPrefs.achName23;
					achDescriptionX = achDescription23;
					coinsX = 5;
				}
				else if (PlayerPreferences.ACH24Lock && PlayerPreferences.shareMaster)
				{
					Debug.Log("CASE 24");
					caseTurn = 24;
					achImageX = icon15;
					achNameX = "\n" + UserPrefs.achName24;
					achDescriptionX = achDescription24;
					coinsX = 5;
				}
				else
				{
					// No achievement is left to show. checkDialouge is not set back to true by
					// this method, so the stats screen stays from here on.
					Debug.Log("playerPreferencesScript.ACH24Lock---" + PlayerPreferences.ACH24Lock + "  ----  playerPreferencesScript.shareMaster ---" + PlayerPreferences.shareMaster + "---" + PlayerPreferences.deviceUniqueIdentifier);
					checkDialouge = false;
				}
			}
			else if (achNameX != "-999")
			{
				// Drawn on every call until Continue resets achNameX.
				showAchievement(achImageX, achNameX, achDescriptionX, coinsX);
			}
		}
		else
		{
			// Either button sets isReviewed, which hides this prompt and lets the next call go on
			// to achievements or stats.
			GUILayout.BeginArea(new Rect(Screen.width / 6f, Screen.height / 3f, Screen.width / 1.5f, Screen.height / 2.25f), bkgImage);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("\nPlease show us some love by giving us a 5 star review :)", noteStyle);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			// A nested area uses coordinates relative to the outer box, so the buttons start a
			// sixth of the screen height below its top.
			GUILayout.BeginArea(new Rect(0f, Screen.height / 6f, Screen.width / 1.5f, Screen.height / 3f));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(string.Empty, rateApp, GUILayout.Width(Screen.width / 5.35f), GUILayout.Height(Screen.height / 10f)))
			{
				Debug.Log("---Log---Post-Lose, Rate App ");
				FlurryAndroid.logEvent("Post-Lose, Rate App");
				RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Rate App");
				// The store page opened depends on isAmazon first and then on paidVersion1.
				if (!PlayerPreferences.isAmazon)
				{
					if (PlayerPreferences.paidVersion1)
					{
						Application.OpenURL("https://market.android.com/details?id=com.brilaro.drivingwithzombiespro");
					}
					else
					{
						Application.OpenURL("https://market.android.com/details?id=com.brilaro.drivingwithzombies");
					}
				}
				else
				{
					Application.OpenURL("http://www.amazon.com/gp/mas/dl/android/com.brilaro.drivingwithzombies");
				}
				PlayerPreferences.isReviewed = true;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(string.Empty, skip, GUILayout.Width(Screen.width / 6.96f), GUILayout.Height(Screen.height / 12f)))
			{
				PlayerPreferences.isReviewed = true;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Uploads this run's miles and kills with the stored user name and device id, then maps the
	/// status text in the XML reply to response for OnGUI. It does nothing unless requestStatus is
	/// set. It matches the same status strings as nameEntryRequest, so a taken or rejected name can
	/// come back from a score upload too.
	/// </summary>
	public virtual IEnumerator Request()
	{
		if (requestStatus)
		{
			// Cleared first, so an answer left from an earlier request is not read as this one's.
			response = Response.zero;
			Debug.Log("Request Send LeaderBoard");
			string url = UserPrefs.URL;
			WWWForm form = new WWWForm();
			form.AddField("IMEI", PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName", "UpdateScore.aspx");
			form.AddField("USER_NAME", PlayerPreferences.userName);
			// The invariant culture makes the decimal separator a dot on every device, e.g. 5.7
			// rather than 5,7.
			form.AddField("MILES_COUNT", (HUDScript.milesDriven * 0.1f).ToString("F1", CultureInfo.InvariantCulture));
			form.AddField("KILLS_COUNT", HUDScript.zombiesKilled.ToString());
			// amazon takes priority over paidapp1, and android is the fallback.
			if (PlayerPreferences.isAmazon)
			{
				form.AddField("buildType", "amazon");
			}
			else if (PlayerPreferences.paidVersion1)
			{
				form.AddField("buildType", "paidapp1");
			}
			else
			{
				form.AddField("buildType", "android");
			}
			WWW www = new WWW(url, form);
			// Suspends the coroutine until the response has arrived or failed.
			yield return www;
			if (www.error == null)
			{
				Debug.Log("Request received at host");
				Debug.Log("Data: Name recieved is " + www.text);
				System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
				// With no resolver, external resources named in the reply are not fetched while
				// parsing.
				reader.XmlResolver = null;
				while (reader.Read())
				{
					// Only nodes named status are read. Any other text, or a status value not
					// listed, leaves response unchanged.
					if (reader.Name != "status")
					{
						continue;
					}
					string value = reader.ReadString();
					if (value == "User Registered sucessfully")
					{
						response = Response.one;
					}
					else if (value == "User With this name Alreday exist")
					{
						response = Response.two;
					}
					else if (value == "Incorrect data or username empty")
					{
						response = Response.three;
					}
				}
			}
			else
			{
				Debug.Log("WWW Error: " + www.error);
				// A network error is reported as four, which OnGUI treats the same as a successful
				// registration.
				response = Response.four;
			}
			requestStatus = false;
		}
	}

	/// <summary>
	/// Registers the typed name for this device id and maps the reply into response in the same way
	/// as Request. Unlike Request, it does not clear response first, so an earlier value stays
	/// until an answer overwrites it.
	/// </summary>
	public virtual IEnumerator nameEntryRequest()
	{
		if (requestStatus)
		{
			Debug.Log("Request Send For Name Entry");
			string url = UserPrefs.URL;
			WWWForm form = new WWWForm();
			form.AddField("IMEI", PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName", "registeruser.aspx");
			form.AddField("USER_NAME", tempNameData);
			if (PlayerPreferences.isAmazon)
			{
				form.AddField("buildType", "amazon");
			}
			else if (PlayerPreferences.paidVersion1)
			{
				form.AddField("buildType", "paidapp1");
			}
			else
			{
				form.AddField("buildType", "android");
			}
			WWW www = new WWW(url, form);
			yield return www;
			if (www.error == null)
			{
				Debug.Log("Request received at host");
				Debug.Log("Data recieved is " + www.text);
				System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
				reader.XmlResolver = null;
				while (reader.Read())
				{
					if (reader.Name != "status")
					{
						continue;
					}
					string value = reader.ReadString();
					if (value == "User Registered sucessfully")
					{
						response = Response.one;
					}
					else if (value == "User With this name Alreday exist")
					{
						response = Response.two;
					}
					else if (value == "Incorrect data or username empty")
					{
						response = Response.three;
					}
				}
			}
			else
			{
				Debug.Log("WWW Error: " + www.error);
				response = Response.four;
			}
			requestStatus = false;
		}
	}

	/// <summary>
	/// Awards and draws the achievement chosen in OnGUI. On its first call for an achievement it
	/// clears the lock that caseTurn selects, reports the event, starts AchievementRequest and adds
	/// the coins, then locks itself so later calls only draw. The parameters hide the fields of the
	/// same names, so the panel shows exactly what OnGUI passed. Continue unlocks it and resets
	/// achNameX; the cleared lock keeps the same achievement from being picked twice.
	/// </summary>
	public virtual void showAchievement(Texture achImage, string achName, string achDescription, int coins)
	{
		if (!AchievementRequestLocked)
		{
			Debug.Log("AchievementRequestLocked");
			// Each case clears that achievement's lock and logs its event under a fixed name.
			if (caseTurn == 1)
			{
				PlayerPreferences.ACH1Lock = false;
				FlurryAndroid.logEvent("Achievement, Tutorial Done");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Tutorial Done");
				Debug.Log("---Log---Achievement, Tutorial Done");
			}
			else if (caseTurn == 2)
			{
				PlayerPreferences.ACH2Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 miles total");
				Debug.Log("---Log---Achievement, 10 miles total");
			}
			else if (caseTurn == 3)
			{
				PlayerPreferences.ACH3Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 miles total");
				Debug.Log("---Log---Achievement, 50 miles total");
			}
			else if (caseTurn == 4)
			{
				PlayerPreferences.ACH4Lock = false;
				FlurryAndroid.logEvent("Achievement, 500 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 500 miles total");
				Debug.Log("---Log---Achievement, 500 miles total");
			}
			else if (caseTurn == 5)
			{
				PlayerPreferences.ACH5Lock = false;
				FlurryAndroid.logEvent("Achievement, 2451 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 2451 miles total");
				Debug.Log("---Log---Achievement, 2451 miles total");
			}
			else if (caseTurn == 6)
			{
				PlayerPreferences.ACH6Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 kills");
				Debug.Log("---Log---Achievement, 50 kills");
			}
			else if (caseTurn == 7)
			{
				PlayerPreferences.ACH7Lock = false;
				FlurryAndroid.logEvent("Achievement, 500 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 500 kills");
				Debug.Log("---Log---Achievement, 500 kills");
			}
			else if (caseTurn == 8)
			{
				PlayerPreferences.ACH8Lock = false;
				FlurryAndroid.logEvent("Achievement, 2000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 2000 kills");
				Debug.Log("---Log---Achievement, 2000 kills");
			}
			else if (caseTurn == 9)
			{
				PlayerPreferences.ACH9Lock = false;
				FlurryAndroid.logEvent("Achievement, 10000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10000 kills");
				Debug.Log("---Log---Achievement, 10000 kills");
			}
			else if (caseTurn == 10)
			{
				PlayerPreferences.ACH10Lock = false;
				FlurryAndroid.logEvent("Achievement, 200000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 200000 kills");
				Debug.Log("---Log---Achievement, 200000 kills");
			}
			else if (caseTurn == 11)
			{
				PlayerPreferences.ACH11Lock = false;
				FlurryAndroid.logEvent("Achievement, empty 3 weapons");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, empty 3 weapons");
				Debug.Log("---Log---Achievement, empty 3 weapons");
			}
			else if (caseTurn == 12)
			{
				PlayerPreferences.ACH12Lock = false;
				FlurryAndroid.logEvent("Achievement, 5 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5 mile drive");
				Debug.Log("---Log---Achievement, 5 mile drive");
			}
			else if (caseTurn == 13)
			{
				PlayerPreferences.ACH13Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 mile drive");
				Debug.Log("---Log---Achievement, 10 mile drive");
			}
			else if (caseTurn == 14)
			{
				PlayerPreferences.ACH14Lock = false;
				FlurryAndroid.logEvent("Achievement, 20 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 20 mile drive");
				Debug.Log("---Log---Achievement, 20 mile drive");
			}
			else if (caseTurn == 15)
			{
				PlayerPreferences.ACH15Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 mile drive");
				Debug.Log("---Log---Achievement, 50 mile drive");
			}
			else if (caseTurn == 16)
			{
				PlayerPreferences.ACH16Lock = false;
				FlurryAndroid.logEvent("Achievement, 100 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 100 mile drive");
				Debug.Log("---Log---Achievement, 100 mile drive");
			}
			else if (caseTurn == 17)
			{
				PlayerPreferences.ACH17Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 miles each vehicle");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 miles each vehicle");
				Debug.Log("---Log---Achievement, 10 miles each vehicle");
			}
			else if (caseTurn == 18)
			{
				PlayerPreferences.ACH18Lock = false;
				FlurryAndroid.logEvent("Achievement, 5000 minigun kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5000 minigun kills");
				Debug.Log("---Log---Achievement, 5000 minigun kills");
			}
			else if (caseTurn == 19)
			{
				PlayerPreferences.ACH19Lock = false;
				FlurryAndroid.logEvent("Achievement, 7 days in row");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 7 days in row");
				Debug.Log("---Log---Achievement, 7 days in row");
			}
			else if (caseTurn == 20)
			{
				PlayerPreferences.ACH20Lock = false;
				FlurryAndroid.logEvent("Achievement, 5 miles 5 days in row");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5 miles 5 days in row");
				Debug.Log("---Log---Achievement, 5 miles 5 days in row");
			}
			else if (caseTurn == 21)
			{
				PlayerPreferences.ACH21Lock = false;
				FlurryAndroid.logEvent("Achievement, 1000 drive over kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 1000 drive over kills");
				Debug.Log("---Log---Achievement, 1000 drive over kills");
			}
			else if (caseTurn == 22)
			{
				PlayerPreferences.ACH22Lock = false;
				FlurryAndroid.logEvent("Achievement, FB like");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, FB like");
				Debug.Log("---Log---Achievement, FB like");
			}
			else if (caseTurn == 23)
			{
				PlayerPreferences.ACH23Lock = false;
				FlurryAndroid.logEvent("Achievement, Twitter follow");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Twitter follow");
				Debug.Log("---Log---Achievement, Twitter follow");
			}
			else if (caseTurn == 24)
			{
				PlayerPreferences.ACH24Lock = false;
				FlurryAndroid.logEvent("Achievement, Share to FB");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Share to FB");
				Debug.Log("---Log---Achievement, Share to FB");
			}
			// Locked before the coroutine starts, so repeated OnGUI calls within the same frame do
			// not award the achievement twice.
			AchievementRequestLocked = true;
			StartCoroutine(AchievementRequest(coins));
			// Coins go both to the saved balance and to this run's HUD total. For example, a run
			// with 12 coins plus a 25-coin award shows 37 on the stats screen.
			PlayerPreferences.coinCount += coins;
			HUDScript.coinsEarned += coins;
			PlayerPreferences.doneAchievements++;
		}
		// The panel starts a sixth in from the left, and its width is the screen minus 1/3.25 of
		// it, about 69 percent.
		GUILayout.BeginArea(new Rect(Screen.width / 6f, Screen.height / 5.5f, Screen.width - Screen.width / 3.25f, Screen.height / 1.5f), Background);
		GUILayout.Label("NEW ACHIEVEMENT:", achHeadingStyle);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Label(achImage, achImageStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 4.5f));
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.BeginVertical();
		GUILayout.Label(achName, achNameStyle);
		GUILayout.Label(coins + " COINS", achNameStyle);
		GUILayout.Label("\n" + achDescription, achDescriptionStyle);
		GUILayout.Label("\nYou've also earned " + coins + " Coins!", coinsStyle);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Posts a text for the achievement on screen, naming the platform by isAmazon except for
		// 24. Every press also sets shareMaster, which can make achievement 24 the next one found.
		if (GUILayout.Button(string.Empty, shareAchievementBtn, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 8)))
		{
			if (caseTurn == 1)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have completed the Tutorial and have earned the License to Kill achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have completed the Tutorial and have earned the License to Kill achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 2)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in total and have earned the Basic Training achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in total and have earned the Basic Training achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 3)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in total and have earned the Officer School achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in total and have earned the Officer School achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 4)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 500 miles in total and have earned the Ground Commander achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 500 miles in total and have earned the Ground Commander achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 5)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 2,451 miles in total and have earned the Route 66 achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 2,451 miles in total and have earned the Route 66 achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 6)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 50 zombies and have earned the Deputy achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 50 zombies and have earned the Deputy achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 7)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 500 zombies and have earned the Sheriff achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 500 zombies and have earned the Sheriff achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 8)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 2,000 zombies and have earned the Detective achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 2,000 zombies and have earned the Detective achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 9)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 10,000 zombies and have earned the Captain achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 10,000 zombies and have earned the Captain achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 10)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 200,000 zombies and have earned the Chief achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 200,000 zombies and have earned the Chief achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 11)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have emptied all 3 weapons while driving and have earned the Marksman achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have emptied all 3 weapons while driving and have earned the Marksman achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 12)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles in a single run and have earned the Starter Racer achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles in a single run and have earned the Starter Racer achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 13)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in a single run and have earned the Intermediate Racer achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in a single run and have earned the Intermediate Racer achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 14)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 20 miles in a single run and have earned the Advanced Racer achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 20 miles in a single run and have earned the Advanced Racer achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 15)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in a single run and have earned the Expert Racer achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in a single run and have earned the Expert Racer achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 16)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 100 miles in a single run and have earned the Centurion achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 100 miles in a single run and have earned the Centurion achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 17)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 18)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 19)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have played DwZ 7 days in a row and have earned the Survivalist achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have played DwZ 7 days in a row and have earned the Survivalist achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 20)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 21)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 1,000 zombies by driving over them and have earned the Knockover achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 1,000 zombies by driving over them and have earned the Knockover achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 22)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have liked DwZ on Facebook and have earned the SocialMaster achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have liked DwZ on Facebook and have earned the SocialMaster achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 23)
			{
				if (!PlayerPreferences.isAmazon)
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have followed DwZ on Twitter and have earned the BuzzMaster achievement in Drive with Zombies on Android.");
				}
				else
				{
					RRSocialNetworkPluginKit.postToFacebookWall("I have followed DwZ on Twitter and have earned the BuzzMaster achievement in Drive with Zombies on Kindle.");
				}
			}
			else if (caseTurn == 24)
			{
				// Achievement 24 shares one text whatever the platform.
				RRSocialNetworkPluginKit.postToFacebookWall("I have Shared Achievement on Facebook and have earned the ShareMaster achievement in Drive with Zombies on Android.");
			}
			PlayerPreferences.shareMaster = true;
		}
		GUILayout.FlexibleSpace();
		// Continue reopens the award step and the search for the next OnGUI call.
		if (GUILayout.Button(string.Empty, continueBtn, GUILayout.Width(Screen.width / 5.5f), GUILayout.Height(Screen.height / 9)))
		{
			AchievementRequestLocked = false;
			achNameX = "-999";
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Reports an awarded achievement and its coins to the server. If the reply's Status is not
	/// true, or the request fails, the call is appended to pendingCallRequest for SyncRequest to
	/// send on a later start. A true reply's TotalCoins can raise the local balance. Preferences
	/// are saved at the end in every case.
	/// </summary>
	public virtual IEnumerator AchievementRequest(int coins)
	{
		Debug.Log("Achievement Request Sent");
		string url = UserPrefs.URL;
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "availAchievement.aspx");
		// caseTurn is kept as it was at send time, so a Continue pressed before the reply arrives
		// cannot queue a later achievement's ID.
		int achievid = caseTurn;
		form.AddField("achievid", achievid.ToString());
		form.AddField("gainedCoins", coins.ToString());
		Debug.Log("Coins send in AchievementRequest " + coins);
		WWW www = new WWW(url, form);
		// Starts as "false", and TotalCoins is read only after a true Status, so Status has to
		// come before TotalCoins in the reply.
		string tempStatus = "false";
		int tempTotalCoins = 0;
		yield return www;
		if (www.error == null)
		{
			Debug.Log("Response of Achievement " + www.text);
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read())
			{
				if (reader.Name == "Status")
				{
					tempStatus = reader.ReadString();
					// Both true and True are accepted; any other text queues the call.
					if (tempStatus != "true" && tempStatus != "True")
					{
						PlayerPreferences.pendingCall = true;
						// The queue is an XML string ending in the seven characters </Game>. They
						// are cut, the Achievement element is appended and the tag is put back,
						// e.g. "<Game></Game>" becomes
						// "<Game><Achievement>...</Achievement></Game>". String.Remove throws if
						// the queue is shorter than seven characters.
						int length = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(length - 7, 7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Achievement>" + "<pageName>availAchievement.aspx</pageName>" + "<achievid>" + achievid + "</achievid>" + "<gainedCoins>" + coins + "</gainedCoins>" + "</Achievement>" + "</Game>";
					}
				}
				if (reader.Name == "TotalCoins" && (tempStatus == "true" || tempStatus == "True"))
				{
					// int.Parse needs a plain integer in the element's text. The server total
					// replaces the local one only when it is not lower; for example, local 120 and
					// server 115 leaves 120.
					tempTotalCoins = int.Parse(reader.ReadString());
					if (tempTotalCoins >= PlayerPreferences.coinCount)
					{
						PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		}
		else
		{
			Debug.Log("WWW Error: " + www.error);
			// A failed request is queued in the same way as a non-true Status.
			PlayerPreferences.pendingCall = true;
			int length = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(length - 7, 7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Achievement>" + "<pageName>availAchievement.aspx</pageName>" + "<achievid>" + achievid + "</achievid>" + "<gainedCoins>" + coins + "</gainedCoins>" + "</Achievement>" + "</Game>";
		}
		PlayerPreferences.Save();
	}

	/// <summary>
	/// Sends the whole queue of failed calls as pendingCalls. A true Status empties the queue and
	/// clears pendingCall. A TotalCoins after it sets the local balance outright, even to a lower
	/// value, unlike AchievementRequest. On a network error the queue is kept for a later attempt.
	/// </summary>
	public virtual IEnumerator SyncRequest()
	{
		string url = UserPrefs.URL;
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "syncCall.aspx");
		if (PlayerPreferences.isAmazon)
		{
			form.AddField("buildType", "amazon");
		}
		else if (PlayerPreferences.paidVersion1)
		{
			form.AddField("buildType", "paidapp1");
		}
		else
		{
			form.AddField("buildType", "android");
		}
		// Sent as it is, whether or not pendingCall is set.
		form.AddField("pendingCalls", PlayerPreferences.pendingCallRequest);
		WWW www = new WWW(url, form);
		string tempStatus = "false";
		yield return www;
		if (www.error == null)
		{
			Debug.Log("Request received at host SyncRequest ");
			Debug.Log("Data in SyncRequest response is : " + www.text);
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read())
			{
				if (reader.Name == "Status")
				{
					tempStatus = reader.ReadString();
					if (tempStatus == "true" || tempStatus == "True")
					{
						PlayerPreferences.pendingCall = false;
						// Reset to the empty wrapper that AchievementRequest appends into.
						PlayerPreferences.pendingCallRequest = "<Game></Game>";
					}
				}
				if (reader.Name == "TotalCoins" && (tempStatus == "true" || tempStatus == "True"))
				{
					PlayerPreferences.coinCount = int.Parse(reader.ReadString());
				}
			}
		}
		else
		{
			Debug.Log("WWW Error: " + www.error);
		}
		PlayerPreferences.Save();
	}

	public virtual void Main()
	{
	}
}
