/*
 * Draws the game's home screen with Unity's immediate-mode GUI and, when the menu opens, syncs the
 * player's stored state with a server. Start launches two coroutines. SyncRequest posts the queued
 * calls and, when the reply's Status is true, clears the queue and takes the coin total.
 * getProgress runs only while PlayerPreferences.isGetProgress is false and restores the name,
 * coins, achievements, purchases and stats. Start also opens the analytics session and sizes fonts
 * and margins to the screen. OnGUI then reads the same static PlayerPreferences fields on every
 * GUI event to show counts and progress, and its buttons log events before loading a scene or
 * opening a page. Both coroutines call PlayerPreferences.Save once the request ends, whether it
 * succeeded or not.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;
using System.Xml;
using System.IO;

/// <summary>
/// Component for the home-screen scene. Its inspector fields supply the styles, fonts and textures
/// that Start and OnGUI size and draw with.
/// </summary>
[Serializable]
public class MainMenu : MonoBehaviour
{
    public PlayerPreferences playerPreferencesScript;
    /// <summary>
    /// These styles are changed at runtime. Start and OnGUI overwrite their fonts, margins, content
    /// offsets and backgrounds from the screen size and the remaining counts, so inspector values
    /// for those properties are replaced.
    /// </summary>
    public GUIStyle labelstyle, rightSidelabel1, rightSidelabel2, logoStyle, guibutton,
        bkgImageSize, leftBackground, rightBackground, startbtn, myarsenalbtn,
        mygaragebtn, leaderBoardbtn, achievementsbtn, shareProgressbtn, tutorialbtn, settingsbtn, infobtn, coinbtn, facebookbtn, twitterbtn;
    public Font font1small, font1large, font2small, font2large;
    /// <summary>
    /// Passed to FlurryAndroid.setContinueSessionMillis in Start. At 36000 milliseconds, returning
    /// to the app within 36 seconds continues the same analytics session.
    /// </summary>
    public long time = 36000;
    public bool requestStatus;
    public Texture2D progressBarEmpty, progressBarFull;
    /// <summary>
    /// These are cached differences between totals and owned counts. OnGUI recomputes both on every
    /// call, and getProgress refreshes them after merging the server reply.
    /// </summary>
    public int remainingCars, remainingWeapons;
    public Texture garagebtnImg1, garagebtnImg2, arsenalbtnImg1, arsenalbtnImg2;

    /// <summary>
    /// Being static, this is shared by every MainMenu and keeps its value across scene loads. Start
    /// reads it to decide whether the car sound is loaded on the isAmazon build.
    /// </summary>
    [System.NonSerialized]
    public static bool FirstTimeLoadCheck = true;

    /// <summary>
    /// Prepares the menu before the first OnGUI call. It starts the server coroutines, opens the
    /// analytics session for the current build, keeps the screen awake and scales fonts and margins
    /// to the resolution.
    /// </summary>
    public virtual void Start()
    {
        // Coroutines run across later frames, so everything below in Start finishes before any
        // server reply arrives. PlayerPreferences.isAmazon therefore still holds its stored value
        // here, even if getProgress changes it afterwards.
        StartCoroutine(SyncRequest());
        if (PlayerPreferences.isAmazon && FirstTimeLoadCheck)
        {
            RRSocialNetworkPluginKit.loadSoundCar();
            Debug.Log("Sound Loading... ");
        }
        // isGetProgress is set once a getProgress reply contains a Status element. While it stays
        // set, later visits to this menu skip the restore request.
        if (!PlayerPreferences.isGetProgress)
            StartCoroutine(getProgress());
        FlurryAndroid.setContinueSessionMillis(time);
        // Picks the analytics setup by build. The isAmazon build starts a session with one key and
        // no enableAppCircle call. Other builds use a paid or free key pair, chosen by
        // paidVersion1.
        if (!PlayerPreferences.isAmazon)
        {
            if (PlayerPreferences.paidVersion1 == true)
            {
                FlurryAndroid.enableAppCircle("YOUR_FLURRY_PAID_APP_CIRCLE_KEY");
                FlurryAndroid.onStartSession("YOUR_FLURRY_PAID_API_KEY");
            }
            else
            {
                FlurryAndroid.enableAppCircle("YOUR_FLURRY_FREE_APP_CIRCLE_KEY");
                FlurryAndroid.onStartSession("YOUR_FLURRY_FREE_API_KEY");
            }
        }
        else
        {
            FlurryAndroid.onStartSession("YOUR_FLURRY_AMAZON_API_KEY");
        }
        // Resets the shared game state to GameStatus.Ready each time the menu starts.
        GameState.gameState = GameStatus.Ready;
        // Stops the device screen from dimming. The setting stays in force after leaving the menu
        // unless another scene changes it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Only a width of exactly 480 pixels selects the small fonts. Any other width, smaller or
        // larger, gets the large ones.
        if (Screen.width == 480)
        {
            labelstyle.font = font1small;
            rightSidelabel1.font = font2small;
            rightSidelabel2.font = font2small;
        }
        else
        { 
            labelstyle.font = font1large;
            rightSidelabel1.font = font2large;
            rightSidelabel2.font = font2large;
        }
            
        // Margins are fractions of the screen size so the layout scales across resolutions. For
        // example, on an 800 px wide screen the label's left margin is 800/30 = 26 px, as the
        // integer division truncates.
        labelstyle.margin.left = Screen.width/30;
        // Margins follow the same pattern: each is a fixed fraction of the width or height. On a
        // 480 px tall screen this top margin is 480/16 = 30 px.
        labelstyle.margin.top = Screen.height/16;
        // RectOffset fields are integers, so float divisions are cast back to int. For example, an
        // 800 px width gives 800/15.75 = 50.79, which truncates to 50.
        startbtn.margin.left=(int)(Screen.width/15.75);
        startbtn.margin.top = Screen.height/90;
        mygaragebtn.margin.left = (int)(Screen.width/7.25);
        mygaragebtn.margin.top = Screen.height/45;
        // contentOffset moves the button's text, which shows the remaining-car count, left and
        // down. On an 800 by 480 screen the shift is (-14.0, 10.0).
        mygaragebtn.contentOffset = new Vector2(-(Screen.width/57.12f), Screen.height/48f);
        myarsenalbtn.margin.left = Screen.width/5;
        myarsenalbtn.margin.top = Screen.height/45;
        myarsenalbtn.contentOffset = new Vector2(-(Screen.width/57.12f), Screen.height/48f);
        rightSidelabel1.margin.top = Screen.height/24;
        leaderBoardbtn.margin.top = Screen.height/45;
        facebookbtn.margin.right = Screen.width/40;
        // Recomputes PlayerPreferences.progress from local data so the bar is current on the first
        // draw. getProgress calls it again once server data has been merged.
        PlayerPreferences.updateProgress();
    }

    /// <summary>
    /// Unity calls this once per GUI event, which can be several times a frame, so the whole
    /// layout, the counts and the button backgrounds are rebuilt on every call. Every Begin call
    /// must be closed by its matching End in reverse order. If any End is removed or reordered, the
    /// GUILayout stack no longer balances.
    /// </summary>
    public virtual void OnGUI()
    {
        // Unity reports the Android back key as KeyCode.Escape. Before quitting, the analytics
        // session is ended. On the isAmazon build the car sound is also stopped and released,
        // which is the counterpart of the load in Start.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log( "---Log---Home, Flurry End Session");
            FlurryAndroid.logEvent("Home, Quit Game");
            RRSocialNetworkPluginKit.postToApsalar("Home, Quit Game");
            FlurryAndroid.logEvent("Home, Flurry End Session");
            RRSocialNetworkPluginKit.postToApsalar("Home, Flurry End Session");
            FlurryAndroid.onEndSession();
            if(PlayerPreferences.isAmazon)
            {
                RRSocialNetworkPluginKit.stopSoundCar();
                RRSocialNetworkPluginKit.releaseSoundCar();
            }
            Application.Quit();
        }
        // The outermost area covers the whole screen with the bkgImageSize background. The panels
        // drawn later are nested inside it.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width - Screen.width / 2.85f),
                                                GUILayout.Height(Screen.height - Screen.height / 2.85f));
        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width - Screen.width / 2.85f),
                                                GUILayout.Height(Screen.height - Screen.height / 2.8f));
        // Left panel, inset by a twentieth of the screen from the top and left. On 800 by 480 it
        // is 800 - 800/2.25 = 444.4 px wide and 480 - 480/4.5 = 373.3 px tall. It holds the
        // greeting and the three large buttons.
        GUILayout.BeginArea(new Rect(Screen.width / 20f, Screen.height / 20f, Screen.width - Screen.width / 2.25f,
                                    Screen.height - Screen.height / 4.5f), leftBackground);
        // userName is filled in by getProgress. Until that reply arrives, the stored name is
        // shown.
        GUILayout.Label("Welcome, " + PlayerPreferences.userName, labelstyle);
        // GUILayout.Button returns true only on the event that completes a click, so each
        // navigation branch runs once per click.
        if (GUILayout.Button("", startbtn, GUILayout.Width(Screen.width / 3.5f),
            GUILayout.Height(Screen.height / 6f)))
        {
            Debug.Log("---Log---Home, Start Button");
            FlurryAndroid.logEvent("Home, Start Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Start Button");
            Application.LoadLevel("StartClickingMenu");
        }

        // Counts the cars still to unlock. At zero or below, the garage button shows garagebtnImg1
        // with no text. Otherwise it shows garagebtnImg2 with the number: totalCars 7 and
        // carsAvailable 5 draw "2". The style background is set on every call, so the texture
        // always matches the current count.
        remainingCars = PlayerPreferences.totalCars- PlayerPreferences.carsAvailable;

        if(remainingCars <= 0)
        { 
            mygaragebtn.normal.background = (Texture2D)garagebtnImg1;
            if (GUILayout.Button("", mygaragebtn, GUILayout.Width(Screen.width / 3.5f),
                GUILayout.Height(Screen.height / 6f)))
            {
                Debug.Log("---Log---Home, My Garage Button");
                FlurryAndroid.logEvent("Home, My Garage Button");
                RRSocialNetworkPluginKit.postToApsalar("Home, My Garage Button");
                Application.LoadLevel("GarageMenu");
            }
        }
        else
        {
            mygaragebtn.normal.background = (Texture2D)garagebtnImg2;
            if (GUILayout.Button("" + remainingCars, mygaragebtn, GUILayout.Width(Screen.width / 3.5f),
                GUILayout.Height(Screen.height / 6f)))
            {
                Debug.Log("---Log---Home, My Garage Button");
                FlurryAndroid.logEvent("Home, My Garage Button");
                RRSocialNetworkPluginKit.postToApsalar("Home, My Garage Button");
                Application.LoadLevel("GarageMenu");
            }
        }

        // The arsenal button follows the garage pattern, but only an exact zero selects
        // arsenalbtnImg1. Any other value, negative ones included, shows arsenalbtnImg2 with the
        // number as its text.
        remainingWeapons = PlayerPreferences.totalWeapons- PlayerPreferences.weaponsAvailable;

        if (remainingWeapons == 0)
        {
            myarsenalbtn.normal.background = (Texture2D)arsenalbtnImg1;
            if (GUILayout.Button("", myarsenalbtn, GUILayout.Width(Screen.width / 3.5f),
                GUILayout.Height(Screen.height / 6f)))
            {
                Debug.Log("---Log---Home, My Arsenal");
                FlurryAndroid.logEvent("Home, My Arsenal");
                RRSocialNetworkPluginKit.postToApsalar("Home, My Arsenal");
                Application.LoadLevel("ArsenalMenu");
            }
        }
        else
        {
            myarsenalbtn.normal.background = (Texture2D)arsenalbtnImg2;
            if (GUILayout.Button("" + remainingWeapons, myarsenalbtn, GUILayout.Width(Screen.width / 3.5f),
                GUILayout.Height(Screen.height / 6f)))
            {
                Debug.Log("---Log---Home, My Arsenal");
                FlurryAndroid.logEvent("Home, My Arsenal");
                RRSocialNetworkPluginKit.postToApsalar("Home, My Arsenal");
                Application.LoadLevel("ArsenalMenu");
            }
        }

        GUILayout.EndArea();
        // Bottom-left strip for the coin, settings and info buttons. It starts a twentieth of the
        // width in from the left and a sixth of the height above the bottom edge. Each button is
        // width/12.5 by height/7.5.
        GUILayout.BeginArea(new Rect(Screen.width / 20, Screen.height - Screen.height / 6, Screen.width / 2,
                                    Screen.height / 4));
        GUILayout.BeginHorizontal(GUILayout.Width(Screen.width / 12.5f),
                                GUILayout.Height(Screen.height / 7.5f));
        if (GUILayout.Button("", coinbtn, GUILayout.Width(Screen.width / 12.5f),
            GUILayout.Height(Screen.height / 7.5f)))
        {
            Debug.Log("---Log---Home, Coin Button");
            FlurryAndroid.logEvent("Home, Coin Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Coin Button");
            Application.LoadLevel("CoinMenu");
        }

        // These margins are set on every call so the gap around the settings button tracks the
        // width. An 800 px width gives 10 px on each side.
        settingsbtn.margin.right = Screen.width / 80;
        settingsbtn.margin.left = Screen.width / 80;
        if (GUILayout.Button("", settingsbtn, GUILayout.Width(Screen.width / 12.5f),
            GUILayout.Height(Screen.height / 7.5f)))
        {
            Debug.Log("---Log---Home, Settings Button");
            FlurryAndroid.logEvent("Home, Settings Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Settings Button");
            Application.LoadLevel("SettingsMenu");
        }
        if (GUILayout.Button("", infobtn, GUILayout.Width(Screen.width / 12.5f),
            GUILayout.Height(Screen.height / 7.5f)))
        {
            Debug.Log("---Log---Home, Info Button");
            FlurryAndroid.logEvent("Home, Info Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Info Button");
            Application.LoadLevel("InfoMenu");
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // Closes the left column. The right column that follows holds the logo, the stats panel,
        // the progress panel and the social buttons.
        GUILayout.EndVertical();
        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 2.85f),
                                                GUILayout.Height(Screen.height - Screen.height / 2.75f));
        // Logo area at x = width/2 + width/5.75. On an 800 px screen that is 400 + 139.1 = 539.1
        // px.
        GUILayout.BeginArea(new Rect(((Screen.width / 2f) + (Screen.width / 5.75f)), Screen.height / 30f, Screen.width / 4.25f, Screen.height / 4.25f));
        GUILayout.Label("", logoStyle);
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(((Screen.width / 2f) + (Screen.width / 6.5f)), Screen.height / 3.75f,
                                    Screen.width / 3.5f, Screen.height / 3.65f), rightBackground);
        // "F1" formats one decimal with the device's culture, so 12.345 miles shows as 12.3, and
        // some cultures show it as 12,3.
        GUILayout.Label("All-Time Miles: " + PlayerPreferences.totalMiles.ToString("F1"), rightSidelabel1);
        GUILayout.Label("All-Time Kills: " + PlayerPreferences.totalKills, rightSidelabel2);
        GUILayout.BeginHorizontal();
        // A FlexibleSpace on each side centres the leaderboard button in the panel.
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("", leaderBoardbtn, GUILayout.Width(Screen.width / 5.5f),
            GUILayout.Height(Screen.height / 12.5f)))
        {
            Debug.Log("---Log---Home, Leaderboard Button");
            FlurryAndroid.logEvent("Home, Leaderboard Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Leaderboard Button");
            Application.LoadLevel("Leaderboard");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // Progress panel, placed height/2.2 above the bottom edge. On a 480 px tall screen its top
        // is at 480 - 218.2 = 261.8 px.
        GUILayout.BeginArea(new Rect(((Screen.width / 2f) + (Screen.width / 6.5f)), Screen.height - Screen.height / 2.20f,
                                    Screen.width / 3.5f, Screen.height / 3.6f), rightBackground);
        GUILayout.Label("\nProgress :   " + PlayerPreferences.progress + "%", rightSidelabel2);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The empty bar is drawn first and the full bar on top of it, so the fill covers the left
        // part of the frame. Drawing them in the other order would hide the fill. These
        // GUI.DrawTexture rectangles are relative to the current area and do not take part in
        // layout, so the label and buttons do not move them.
        GUI.DrawTexture(new Rect(Screen.width / 18f, Screen.height / 12f, Screen.width / 5.7f, Screen.height / 24f), progressBarEmpty);
        // The fill width is the bar width scaled by progress/100, clamped to 0..1, so it never
        // goes negative or past the empty bar. On an 800 px screen the full bar is 800/5.7 = 140.4
        // px.
        GUI.DrawTexture(new Rect(Screen.width / 18f, Screen.height / 12f, Screen.width / 5.7f * (Mathf.Clamp01(PlayerPreferences.progress / 100)), Screen.height / 24f), progressBarFull);
        GUILayout.Button("", shareProgressbtn, GUILayout.Width(Screen.width / 3.2f), GUILayout.Height(Screen.height / 24f));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Set on every call so the gap above the achievements button tracks the screen height. A
        // 480 px height gives 10 px.
        achievementsbtn.margin.top = Screen.height / 45;
        if (GUILayout.Button("", achievementsbtn, GUILayout.Width(Screen.width / 5.5f),
            GUILayout.Height(Screen.height / 12.5f)))
        {
            Debug.Log("---Log---AchievementMenu");
            Application.LoadLevel("AchievementMenu");
            FlurryAndroid.logEvent("Home, Achievements");
            RRSocialNetworkPluginKit.postToApsalar("Home, Achievements");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        // Social buttons sit near the bottom-right corner. Their area starts a fifth of the width
        // in from the right edge and an eighth of the height above the bottom. Each button is
        // width/18 by height/10.
        GUILayout.BeginArea(new Rect(Screen.width - Screen.width / 5f,Screen.height - Screen.height/8f,
                                    Screen.width / 3.5f, Screen.height / 10f));
        GUILayout.BeginHorizontal(GUILayout.Width(Screen.width/18f), GUILayout.Height(Screen.height/10f));
        if (GUILayout.Button("", facebookbtn, GUILayout.Width(Screen.width / 18f), GUILayout.Height(Screen.height / 10f)))
        {
            Debug.Log("---Log---Home, Facebook Button");
            // fbLike records the tap. getProgress sets the same flag when the server lists id 22
            // among earned achievements.
            PlayerPreferences.fbLike = true;
            FlurryAndroid.logEvent("Home, Facebook Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Facebook Button");
            // The wall post names the platform according to isAmazon. It reports miles with one
            // decimal, as shown in the stats panel, and the kill count.
            if (!PlayerPreferences.isAmazon)
                RRSocialNetworkPluginKit.postToFacebookWall("I drove " + PlayerPreferences.totalMiles.ToString("F1") + " miles and killed " + PlayerPreferences.totalKills + " zombies in Drive with Zombies on Android.");
            else
                RRSocialNetworkPluginKit.postToFacebookWall("I drove " + PlayerPreferences.totalMiles.ToString("F1") + " miles and killed " + PlayerPreferences.totalKills + " zombies in Drive with Zombies on Kindle.");
            Application.OpenURL("http://www.facebook.com/examplegamepage");
        }
        if (GUILayout.Button("", twitterbtn, GUILayout.Width(Screen.width / 18f), GUILayout.Height(Screen.height / 10f)))
        {
            Debug.Log("---Log---Home, Twitter Button");
            // twLike is set here and also by getProgress when the server lists id 23.
            PlayerPreferences.twLike = true;
            FlurryAndroid.logEvent("Home, Twitter Button");
            RRSocialNetworkPluginKit.postToApsalar("Home, Twitter Button");
            Application.OpenURL("https://twitter.com/example_game");
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Sends the queued PlayerPreferences.pendingCallRequest to the server and reads the reply.
    /// tempStatus starts as "false", and TotalCoins is taken only after a true Status has been
    /// read, so Status must come before TotalCoins in the reply. If TotalCoins comes first,
    /// coinCount is left as it was. Only "True" or "true" count as success. Any other text keeps
    /// the queue, so it is sent again on a later sync.
    /// </summary>
    public virtual IEnumerator SyncRequest()
    {
        string url = UserPrefs.URL;
        WWWForm form = new WWWForm();
        // Both coroutines post to the same UserPrefs.URL. On the client side, the pageName field
        // is the only thing that tells the two requests apart.
        form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        form.AddField("pageName", "syncCall.aspx");
        // The Amazon build takes priority over the paid build, and anything else is reported as
        // "android".
        if(PlayerPreferences.isAmazon)
            form.AddField("buildType", "amazon");
        else if(PlayerPreferences.paidVersion1)
            form.AddField("buildType", "paidapp1");
        else
            form.AddField("buildType", "android");
        form.AddField("pendingCalls", PlayerPreferences.pendingCallRequest);
        WWW www = new WWW(url, form);
        string tempStatus = "false";
        Debug.Log("Request send for SyncCall");
        yield return www;
        // check for errors
        if (www.error == null)
        {
            Debug.Log("Request received at host SyncRequest ");
            Debug.Log("Data in SyncRequest response is : " + www.text); // this outputs the content of the data

            XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
            // With XmlResolver set to null, the reader does not fetch external entities or DTDs
            // referenced by the reply.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.Name == "Status")
                {
                    // ReadString returns the element's text and leaves the reader on its end tag.
                    // The loop's next Read then moves past that tag.
                    tempStatus = reader.ReadString();
                    if (tempStatus == "True" || tempStatus == "true")
                    {
                        PlayerPreferences.pendingCall = false;
                        // After the server accepts the queue, it is reset to an empty Game element
                        // so the same calls are not sent again.
                        PlayerPreferences.pendingCallRequest = "<Game></Game>";
                    }
                }
                if (reader.Name == "TotalCoins")
                {
                    if (tempStatus == "True" || tempStatus == "true")
                    {
                        // int.Parse uses the current culture and throws on non-numeric text. An
                        // exception here ends the coroutine before Save runs.
                        PlayerPreferences.coinCount = int.Parse(reader.ReadString());
                    }
                }
            }
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }

        // Runs after both success and a network error, persisting any queue reset and coin total
        // read above.
        PlayerPreferences.Save();
    }

    /// <summary>
    /// Restores the player's server-side record and merges it into local state. Each element is
    /// handled as the reader reaches it, so element order does not matter, except that later scalar
    /// values overwrite earlier ones. Achievements and purchases only move from locked to unlocked
    /// here. Each applies only while its lock flag equals the local isAmazon, so an item already
    /// unlocked is not counted twice or relocked.
    /// </summary>
    public virtual IEnumerator getProgress()
    {
        // This stays true for the whole method and is only compared with lock flags below, so each
        // comparison checks that the lock is still set. It does not read
        // PlayerPreferences.isAmazon.
        bool isAmazon = true;
        string url = UserPrefs.URL;
        WWWForm form = new WWWForm();
        form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        form.AddField("pageName", "getProgress.aspx");
        WWW www = new WWW(url, form);
        string tempStatus = null, tempName = null;
        int tempID = 0;
        string tempProduct = null;
        string tempbuildType = null;
        // attempt to contact the host
        Debug.Log("Request send for getProgress");
        yield return www;
        // check for errors
        if (www.error == null)
        {
            Debug.Log("Request received at host getProgress ");
            Debug.Log("Data in getProgress response is : " + www.text); // this outputs the content of the data

            XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.Name == "Status")
                {
                    tempStatus = reader.ReadString();
                    // Any Status element, whatever its text, marks progress as fetched, so Start
                    // does not request it again.
                    PlayerPreferences.isGetProgress = true;
                }
                if (reader.Name == "userName")
                {
                    tempName = reader.ReadString();
                    Debug.Log("Name Received is " + tempName);
                    // A name equal to the device identifier is replaced by PlayerPreferences.gID,
                    // so the identifier itself never appears in the greeting.
                    if (tempName == PlayerPreferences.deviceUniqueIdentifier)
                    {
                        PlayerPreferences.userName = PlayerPreferences.gID;
                    }
                    else
                    {
                        PlayerPreferences.userName = tempName;
                    }

                }
                if (reader.Name == "Coins")
                {
                    // Int32.Parse throws on non-numeric text. Like the other parses below, a
                    // failure ends the coroutine before updateProgress and Save run.
                    PlayerPreferences.coinCount = Int32.Parse(reader.ReadString());
                }
                if (reader.Name == "Id")
                {
                    // Each Id element names one earned achievement, numbered 1 to 24. Ids outside
                    // that range, and ids whose lock is already clear, change nothing. A matching
                    // id clears its lock and adds one to doneAchievements, so a reply listing 3
                    // and 7 on a profile with both still locked adds 2.
                    tempID = Int32.Parse(reader.ReadString());
                    if (tempID == 1 && PlayerPreferences.ACH1Lock == isAmazon)
                    {
                        PlayerPreferences.ACH1Lock = false;
                        // Id 1 also sets isTutorial alongside its lock.
                        PlayerPreferences.isTutorial = true;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 2 && PlayerPreferences.ACH2Lock == isAmazon)
                    {
                        PlayerPreferences.ACH2Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 3 && PlayerPreferences.ACH3Lock == isAmazon)
                    {
                        PlayerPreferences.ACH3Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 4 && PlayerPreferences.ACH4Lock == isAmazon)
                    {
                        PlayerPreferences.ACH4Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 5 && PlayerPreferences.ACH5Lock == isAmazon)
                    {
                        PlayerPreferences.ACH5Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 6 && PlayerPreferences.ACH6Lock == isAmazon)
                    {
                        PlayerPreferences.ACH6Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 7 && PlayerPreferences.ACH7Lock == isAmazon)
                    {
                        PlayerPreferences.ACH7Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 8 && PlayerPreferences.ACH8Lock == isAmazon)
                    {
                        PlayerPreferences.ACH8Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 9 && PlayerPreferences.ACH9Lock == isAmazon)
                    {
                        PlayerPreferences.ACH9Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 10 && PlayerPreferences.ACH10Lock == isAmazon)
                    {
                        PlayerPreferences.ACH10Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 11 && PlayerPreferences.ACH11Lock == isAmazon)
                    {
                        PlayerPreferences.ACH11Lock = false;
                        // Some ids also set the state their achievement depends on. Id 11 sets
                        // allGunsEmpty, 17 clears the joat car locks, ids 18 to 21 write fixed
                        // counter values, and 22 and 23 set the social flags.
                        PlayerPreferences.allGunsEmpty = true;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 12 && PlayerPreferences.ACH12Lock == isAmazon)
                    {
                        PlayerPreferences.ACH12Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 13 && PlayerPreferences.ACH13Lock == isAmazon)
                    {
                        PlayerPreferences.ACH13Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 14 && PlayerPreferences.ACH14Lock == isAmazon)
                    {
                        PlayerPreferences.ACH14Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 15 && PlayerPreferences.ACH15Lock == isAmazon)
                    {
                        PlayerPreferences.ACH15Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 16 && PlayerPreferences.ACH16Lock == isAmazon)
                    {
                        PlayerPreferences.ACH16Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 17 && PlayerPreferences.ACH17Lock == isAmazon)
                    {
                        PlayerPreferences.ACH17Lock = false;
                        // Id 17 clears seven joat car locks at once, in addition to its own lock.
                        PlayerPreferences.joatJeepLock = false;
                        PlayerPreferences.joatSportsCarLock = false;
                        PlayerPreferences.joatFormula1Lock = false;
                        PlayerPreferences.joatPickupLock = false;
                        PlayerPreferences.joatSportyTruckLock = false;
                        PlayerPreferences.joatAmericanClassicLock = false;
                        PlayerPreferences.joatCopCarLock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 18 && PlayerPreferences.ACH18Lock == isAmazon)
                    {
                        PlayerPreferences.ACH18Lock = false;
                        PlayerPreferences.minigunKillCount = 5001;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 19 && PlayerPreferences.ACH19Lock == isAmazon)
                    {
                        PlayerPreferences.ACH19Lock = false;
                        PlayerPreferences.lgdtDiff = 8;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 20 && PlayerPreferences.ACH20Lock == isAmazon)
                    {
                        PlayerPreferences.ACH20Lock = false;
                        PlayerPreferences.lgdtDiffFive = 6;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 21 && PlayerPreferences.ACH21Lock == isAmazon)
                    {
                        PlayerPreferences.ACH21Lock = false;
                        PlayerPreferences.driveOverCount = 1001;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 22 && PlayerPreferences.ACH22Lock == isAmazon)
                    {
                        PlayerPreferences.ACH22Lock = false;
                        PlayerPreferences.fbLike = true;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 23 && PlayerPreferences.ACH23Lock == isAmazon)
                    {
                        PlayerPreferences.ACH23Lock = false;
                        PlayerPreferences.twLike = true;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                    else if (tempID == 24 && PlayerPreferences.ACH24Lock == isAmazon)
                    {
                        PlayerPreferences.ACH24Lock = false;
                        PlayerPreferences.doneAchievements = PlayerPreferences.doneAchievements + 1;
                    }
                }
                if (reader.Name == "prodName")
                {
                    tempProduct = reader.ReadString();
                    Debug.Log("tempProduct is " + tempProduct);
                    // Each prodName element is a purchased product. A single item is passed
                    // through stringtointConvertor to updateWeaponsPurchased or
                    // updateCarsPurchased, and then its lock is cleared. This happens only if the
                    // lock is still set, so repeated or already-owned products are not counted
                    // again. Names not listed here are ignored.
                    if (tempProduct == "m16")
                    {
                        if (PlayerPreferences.M16NLock == isAmazon)
                        {
                            PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
                            PlayerPreferences.M16NLock = false;
                        }
                    }
                    else if (tempProduct == "minigun")
                    {
                        if (PlayerPreferences.MiniGunLock == isAmazon)
                        {
                            PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
                            PlayerPreferences.MiniGunLock = false;
                        }
                    }
                    else if (tempProduct == "gtspeedster")
                    {
                        if (PlayerPreferences.SportsCarLock == isAmazon)
                        {
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
                            PlayerPreferences.SportsCarLock = false;
                        }
                    }
                    else if (tempProduct == "formula1")
                    {
                        if (PlayerPreferences.Formula1Lock == isAmazon)
                        {
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
                            PlayerPreferences.Formula1Lock = false;
                        }
                    }
                    else if (tempProduct == "transporterturbu")
                    {
                        if (PlayerPreferences.SportyTruckLock == isAmazon)
                        {
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbu"));
                            PlayerPreferences.SportyTruckLock = false;
                        }
                    }
                    else if (tempProduct == "americanclassic")
                    {
                        if (PlayerPreferences.AmericanClassicLock == isAmazon)
                        {
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("americanclassic"));
                            PlayerPreferences.AmericanClassicLock = false;
                        }
                    }
                    else if (tempProduct == "copcar")
                    {
                        if (PlayerPreferences.CopCarLock == isAmazon)
                        {
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("copcar"));
                            PlayerPreferences.CopCarLock = false;
                        }
                    }
                    else if (tempProduct == "merchandisedpackage")
                    {
                        // The package covers three cars, and each is counted only if its own lock
                        // is still set, so a car bought separately earlier is not added twice. The
                        // package lock is cleared once the cars are handled, whichever of them
                        // were still locked.
                        if (PlayerPreferences.MerchandisedPackageLock == isAmazon)
                        {
                            if (PlayerPreferences.SportsCarLock == isAmazon)
                            {
                                PlayerPreferences.SportsCarLock = false;
                                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
                            }
                            if (PlayerPreferences.Formula1Lock == isAmazon)
                            {
                                PlayerPreferences.Formula1Lock = false;
                                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
                            }
                            if (PlayerPreferences.SportyTruckLock == isAmazon)
                            {
                                PlayerPreferences.SportyTruckLock = false;
                                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbu"));
                            }
                            PlayerPreferences.MerchandisedPackageLock = false;
                        }
                    }
                }

                if (reader.Name == "TotalKills")
                {
                    // Server totals replace local ones outright rather than being added to them.
                    PlayerPreferences.totalKills = Int32.Parse(reader.ReadString());
                }
                if (reader.Name == "TotalMiles")
                {
                    // The reply writes numbers with a dot, whatever the device's culture.
                    PlayerPreferences.totalMiles = float.Parse(reader.ReadString(), CultureInfo.InvariantCulture);
                }
                if (reader.Name == "BestKills")
                {
                    // BestKills is parsed as a float and truncated toward zero, so "12.9" stores
                    // 12 and a plain integer string is also accepted.
                    PlayerPreferences.bestKills = (int)float.Parse(reader.ReadString(), CultureInfo.InvariantCulture);

                }
                if (reader.Name == "BestMiles")
                {
                    PlayerPreferences.bestMiles = float.Parse(reader.ReadString(), CultureInfo.InvariantCulture);
                }


                if (reader.Name == "buildType")
                {
                    // Any buildType other than exactly "amazon" clears isAmazon. This reply sets
                    // the flag seen by later scenes and the next Start, but the current Start has
                    // already chosen its analytics keys.
                    tempbuildType = reader.ReadString();

                    if (tempbuildType == "amazon")
                    {
                        PlayerPreferences.isAmazon = true;
                    }
                    else
                    {
                        PlayerPreferences.isAmazon = false;
                    }
                }
            }
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
        // Runs after success or failure. updateProgress recomputes the percentage from the merged
        // flags, the cached remaining counts are refreshed, and Save persists everything.
        PlayerPreferences.updateProgress();
        Debug.Log("Total Cars: " + PlayerPreferences.totalCars + " Cars Available: " + PlayerPreferences.carsAvailable + " Total Weapons: " + PlayerPreferences.totalWeapons + " Waepons Available: " + PlayerPreferences.weaponsAvailable);
        remainingCars = PlayerPreferences.totalCars - PlayerPreferences.carsAvailable;
        remainingWeapons = PlayerPreferences.totalWeapons - PlayerPreferences.weaponsAvailable;
        PlayerPreferences.Save();
    }
}
