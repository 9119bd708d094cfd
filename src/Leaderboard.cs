/*
 * Shows a ranking fetched from a server, drawn with GUILayout on every OnGUI call. The first OnGUI
 * call starts the Request coroutine, and the tab and period buttons start it again. requestStatus
 * marks a request in flight, so clicks made while one is waiting only change the chosen tab or
 * period. Request posts the device id, page name, tab and period. While it waits, an animated wait
 * sign is drawn. It then parses the XML reply into three parallel pools plus the player's rank,
 * total and best. If the tab or period changed during the wait, the reply is dropped and Request
 * runs again. The list shows up to 20 entries in two columns of ten, next to the player's own
 * figures.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
/***********************************
	Variables
***********************************/
	public PlayerPreferences playerPreferencesScript;
	
	/// <summary>
	/// True while a reply is awaited; OnGUI then draws the wait animation instead of the list.
	/// </summary>
	private bool waitCursorEnabled;

	public GUIStyle bkgImageSize;
	public GUIStyle noteStyle;
	public GUIStyle itemBkg;
	public GUIStyle nameStyle;
	public GUIStyle logoStyle;
	public GUIStyle backbtn;
	public GUIStyle milesDrivenbtn;
	public GUIStyle killsbtn;
	public GUIStyle todaybtn;
	public GUIStyle thisWeekbtn;
	public GUIStyle thisMonthbtn;
	public GUIStyle allTimebtn;
	public GUIStyle statsBkg;
	public GUIStyle recordStyle;
	public GUIStyle recordValueStyle;
	public GUIStyle headStatsStyle;
	public GUIStyle currentStatsStyle;
	public GUIStyle previousbtn;
	public GUIStyle nextbtn;
	
	public MainTab mainTabType; 
	public Era eraTab;
	
	/// <summary>
	/// Set true before each Request is started and false once a reply is handled. The buttons check
	/// it so they never start a second coroutine while one waits.
	/// </summary>
	public bool requestStatus;
	
	public float myMiles;
	public int myKills;
	public int myRank;
	public int totalRec;
	/// <summary>
	/// Read as parallel lists: the drawing code pairs entry i of the names with entry i of the
	/// miles or kills.
	/// </summary>
	public UnityScript.Lang.Array usersNamePool;
	public UnityScript.Lang.Array usersKillsPool;
	public UnityScript.Lang.Array usersMilesDrivenPool;
	
	/// <summary>
	/// Holds the length returned by the most recent unshift, from whichever pool was touched last.
	/// </summary>
	public int poolsLength;
	
	/// <summary>
	/// Lets OnGUI start the first request exactly once, on its first call.
	/// </summary>
	public bool isFirstTime = true;
	/// <summary>
	/// Drives the wait animation; rounded to pick one of eight frames.
	/// </summary>
	public float counter = 1;
	
	//Textures
	public Texture waitingSign;
	public Texture itemTexture1;
	public Texture itemTexture2;
	public Texture itemTexture3;
	public Texture itemTexture4;
	public Texture itemTexture5;
	public Texture itemTexture6;
	public Texture itemTexture7;
	public Texture itemTexture8;
	
	//Fonts
	public Font font1small;
	public Font font2small;
	public Font font3small;
	public Font font4small;

	public Font font1large;
	public Font font2large;
	public Font font3large;
	public Font font4large;
/**********************************
	Start
**********************************/
	public virtual void Start()
	{
		usersNamePool = new UnityScript.Lang.Array();
		usersKillsPool = new UnityScript.Lang.Array();
		usersMilesDrivenPool = new UnityScript.Lang.Array();
		mainTabType = MainTab.MILES;
		eraTab = Era.Today;
		
		// Gives the wait sign a texture before the counter ever picks a frame.
		waitingSign = itemTexture1;
		
		// Pushes the period buttons away from the tab buttons by width/16, for example 80 pixels
		// at 1280 wide.
		todaybtn.margin.left = (int)(Screen.width/16f);
		
		//Set Fonts
		if(Screen.width == 480)
		{
			// Reached only when the width is exactly 480.
			noteStyle.font = font1small;
			nameStyle.font = font2small;
			headStatsStyle.font = font3small;
			currentStatsStyle.font = font3small;
			recordStyle.font = font4small;
			recordValueStyle.font = font4small;
		}
		else
		{
			noteStyle.font = font1large;
			nameStyle.font = font2large;
			headStatsStyle.font = font3large;
			currentStatsStyle.font = font3large;
			recordStyle.font = font4large;
			recordValueStyle.font = font4large;
		}
	}
	
/**********************************
	OnGUI
**********************************/
	public virtual void OnGUI()
	{
		// Unlike the info screen, leaving here does not call PlayerPreferences.Save.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel("MainMenu");
		
		if(isFirstTime)
		{
			isFirstTime = false;
			// Must be true before the coroutine starts, because Request only empties the pools
			// when it is false.
			requestStatus = true;
			StartCoroutine(Request());
		}
		
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height),bkgImageSize);

												//Header Area
						GUILayout.BeginArea(new Rect(Screen.width/3.5f, Screen.height/6.5f, Screen.width/2.5f, (Screen.height/8)));
								GUILayout.Label("\n\tKeep climbing the Leaderboard.\n\t   To change your view, use the tabs.",noteStyle);
						GUILayout.EndArea();
						
						GUILayout.BeginArea(new Rect(Screen.width-((Screen.width/6.5f)+(Screen.width/5)), Screen.height/30, Screen.width/3,Screen.height/3.5f));
							if(GUILayout.Button(string.Empty,logoStyle, GUILayout.Width(Screen.width/3),
															GUILayout.Height(Screen.height/3.5f)))
								Application.LoadLevel("MainMenu");
						GUILayout.EndArea();

						GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/3.2f,
												Screen.width-(Screen.width/7.5f),Screen.height - (Screen.height/2.5f)));
					
						GUILayout.BeginHorizontal();
							if(GUILayout.Button(string.Empty, milesDrivenbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, Miles Driven");
								FlurryAndroid.logEvent("Leaderboard, Miles Driven");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Miles Driven");

								// The tab changes at once, even if the new request cannot start
								// yet.
								this.toggleKeyButtonStates(milesDrivenbtn,killsbtn, MainTab.MILES);
								// The tab state changes even while a request is in flight. No new
								// request starts then: the one in flight asks again for the new tab
								// or period when its reply comes.
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
							if(GUILayout.Button(string.Empty, killsbtn, GUILayout.Width(Screen.width/12), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, Kills");
								FlurryAndroid.logEvent("Leaderboard, Kills");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Kills");

								this.toggleKeyButtonStates(killsbtn,milesDrivenbtn, MainTab.KILLS);
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
							if(GUILayout.Button(string.Empty,todaybtn, GUILayout.Width(Screen.width/9), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, Today");
								FlurryAndroid.logEvent("Leaderboard, Today");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Today");

								this.toggleEraButtonStates(todaybtn,thisWeekbtn,thisMonthbtn,allTimebtn, Era.Today);
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
							if(GUILayout.Button(string.Empty, thisWeekbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, This Week");
								FlurryAndroid.logEvent("Leaderboard, This Week");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, This Week");

								this.toggleEraButtonStates(thisWeekbtn, todaybtn,thisMonthbtn,allTimebtn, Era.Thisweek);
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
							if(GUILayout.Button(string.Empty, thisMonthbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, This Month");
								FlurryAndroid.logEvent("Leaderboard, This Month");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, This Month");

								this.toggleEraButtonStates(thisMonthbtn, todaybtn,thisWeekbtn,allTimebtn, Era.Thismonth);
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
							if(GUILayout.Button(string.Empty,allTimebtn,GUILayout.Width(Screen.width/9), GUILayout.Height(Screen.height/15) ))
							{
								Debug.Log("---Log---Leaderboard, All Time");
								FlurryAndroid.logEvent("Leaderboard, All Time");
								RRSocialNetworkPluginKit.postToApsalar("Leaderboard, All Time");

								this.toggleEraButtonStates(allTimebtn, todaybtn,thisWeekbtn,thisMonthbtn, Era.Alltime);
								if(!requestStatus)
								{
									requestStatus = true;
									StartCoroutine(Request());
								}
							}
						GUILayout.EndHorizontal();

						GUILayout.EndArea();
		
											GUILayout.BeginArea(new Rect(Screen.width/30, Screen.height/2.65f,
															Screen.width-(Screen.width/15),Screen.height - (Screen.height/2.5f)),itemBkg);


								if(waitCursorEnabled)
								{
										// The counter grows by 5 per second, so each frame shows
										// for about a fifth of a second. Once it rounds to 9, no
										// branch matches, the last frame stays for that call, and
										// the counter drops back to 1.
										if(Mathf.RoundToInt(counter) == 1)
											waitingSign = itemTexture1;
										else if(Mathf.RoundToInt(counter) == 2)
											waitingSign = itemTexture2;
										else if(Mathf.RoundToInt(counter) == 3)
											waitingSign = itemTexture3;
										else if(Mathf.RoundToInt(counter) == 4)
											waitingSign = itemTexture4;
										else if(Mathf.RoundToInt(counter) == 5)
											waitingSign = itemTexture5;
										else if(Mathf.RoundToInt(counter) == 6)
											waitingSign = itemTexture6;
										else if(Mathf.RoundToInt(counter) == 7)
											waitingSign = itemTexture7;
										else if(Mathf.RoundToInt(counter) == 8)
											waitingSign = itemTexture8;
								
										// Positions are relative to the list area: a third of the
										// screen width across and a quarter of its height down,
										// sized to twice the texture.
										GUILayout.BeginArea(new Rect((Screen.width/3f)
													,Screen.height/4f,(waitingSign.width*2), (waitingSign.height*2) ));
												GUILayout.Label(waitingSign);
										GUILayout.EndArea();
	
										if( Mathf.RoundToInt(counter) <= 8 )
											counter += Time.deltaTime*5;
										else
											counter = 1;
								}
								else
								{
									GUILayout.BeginHorizontal(GUILayout.Width(Screen.width - (Screen.width/10)),GUILayout.Height(Screen.height - (Screen.height/2.25f)));
									
									// KILLS and any other tab value take the kills layout.
									if(mainTabType == MainTab.MILES)
									{
												//Default Schema: Miles Driven
												GUILayout.BeginVertical(GUILayout.Width((Screen.width)/3), 
																		GUILayout.Height((Screen.height)/3));
												GUILayout.Label("\n",recordStyle);
													for(int i=0;i<10;i++)
													{
														// Rows are limited by the name count. Ranks shown
														// are i+1, so this column shows 1 to 10, the next
														// shows 11 to 20, and entries past 20 are never
														// drawn.
														if(i < usersNamePool.length)
														{
															// The pool stores floats as objects, so the cast
															// unboxes the value parsed in Request.
															float userMiles = (float)usersMilesDrivenPool[i];
															GUILayout.BeginHorizontal();
																// The first column has two leading tabs and the
																// second has one; the columns are aligned through
																// the label text.
																GUILayout.Label("\t\t"+(i+1)+". ",recordStyle);
																GUILayout.Label(" "+userMiles.ToString("F1"),recordValueStyle);
																GUILayout.Label(" - "+usersNamePool[i],recordStyle);
															GUILayout.EndHorizontal();
														}
													}
												GUILayout.EndVertical();

												GUILayout.BeginVertical(GUILayout.Width((Screen.width)/3), 
																		GUILayout.Height((Screen.height)/3));
												GUILayout.Label("\n",recordStyle);
													for(int i=10;i<20;i++)
													{
														if(i < usersNamePool.length)
														{
															float userMiles = (float)usersMilesDrivenPool[i];
															GUILayout.BeginHorizontal();
																GUILayout.Label("\t"+(i+1)+". ",recordStyle);
																GUILayout.Label(" "+userMiles.ToString("F1"),recordValueStyle);
																GUILayout.Label(" - "+usersNamePool[i],recordStyle);
															GUILayout.EndHorizontal();
														}
													}
												GUILayout.EndVertical();
									}
									else
									{
												//Alt Schema: By Kills: 
												GUILayout.BeginVertical(GUILayout.Width((Screen.width)/3), 
																		GUILayout.Height((Screen.height)/3));
												GUILayout.Label("\n",recordStyle);
													for(int i=0;i<10;i++)
													{
														if(i < usersNamePool.length)
														{
															GUILayout.BeginHorizontal();
																GUILayout.Label("\t\t"+(i+1)+". ",recordStyle);
																// Kills are stored as boxed ints and turned into
																// text by the string concatenation.
																GUILayout.Label(" "+usersKillsPool[i],recordValueStyle);
																GUILayout.Label(" - "+usersNamePool[i],recordStyle);
															GUILayout.EndHorizontal();
														}
													}
												GUILayout.EndVertical();

												GUILayout.BeginVertical(GUILayout.Width((Screen.width)/3), 
																		GUILayout.Height((Screen.height)/3));
												GUILayout.Label("\n",recordStyle);
													for(int i=10;i<20;i++)
													{
														if(i < usersNamePool.length)
														{
															GUILayout.BeginHorizontal();
																GUILayout.Label("\t"+(i+1)+". ",recordStyle);
																GUILayout.Label(" "+usersKillsPool[i],recordValueStyle);
																GUILayout.Label(" - "+usersNamePool[i],recordStyle);
															GUILayout.EndHorizontal();
														}
													}
												GUILayout.EndVertical();
									}
													GUILayout.BeginVertical(GUILayout.Width((Screen.width)/3), 
																		GUILayout.Height((Screen.height)/3));
												// Taller screens get one more newline, which pushes
												// the rank block further down.
												if(Screen.height > 480)
													GUILayout.Label("\n\n\n\n\n\n\n\t\tYour Rank: ",headStatsStyle);
												else
													GUILayout.Label("\n\n\n\n\n\n\t\tYour Rank: ",headStatsStyle);

												// Shows text such as "12 of 340". Rank and total
												// keep their last parsed values until a reply sets
												// new ones.
												GUILayout.Label("\t\t"+myRank+" of "+totalRec,currentStatsStyle);
												GUILayout.Label("\t\tYour Best: ",headStatsStyle);
													if(mainTabType == MainTab.MILES)
														GUILayout.Label("\t\t"+myMiles.ToString("F1")+" Miles\n",currentStatsStyle);
													else
														GUILayout.Label("\t\t"+myKills+" Kills\n",currentStatsStyle);
													GUILayout.EndVertical();
									
									GUILayout.EndHorizontal();
								}
												GUILayout.EndArea();
		
		GUILayout.EndArea();
	}
	
/**********************************
	Helper Functions
***********************************/
	public virtual void toggleKeyButtonStates(GUIStyle activeKeyBtn,GUIStyle passiveKeyBtn, MainTab state)
	{
		// The chosen button's normal background takes its onActive image and the other button's
		// takes its onNormal image. This changes the shared GUIStyle objects, so the look stays
		// until the next toggle.
		activeKeyBtn.normal.background = activeKeyBtn.onActive.background;
		passiveKeyBtn.normal.background = passiveKeyBtn.onNormal.background;
		
		mainTabType = state;
	}
	
	/// <summary>
	/// Same scheme as for the tabs, over the four period buttons.
	/// </summary>
	public virtual void toggleEraButtonStates(GUIStyle activeBtn, GUIStyle passiveBtn1, GUIStyle passiveBtn2 ,GUIStyle passiveBtn3, Era era)
	{
		activeBtn.normal.background = activeBtn.onActive.background;
		passiveBtn1.normal.background = passiveBtn1.onNormal.background;
		passiveBtn2.normal.background = passiveBtn2.onNormal.background;
		passiveBtn3.normal.background = passiveBtn3.onNormal.background;
		
		eraTab = era;
	}


/**********************************
	Coroutines
**********************************/

	public virtual IEnumerator Request()
	{
		// Every pool is emptied here, so the lists hold only this request's entries.
		usersNamePool = new UnityScript.Lang.Array();
		usersKillsPool = new UnityScript.Lang.Array();
		usersMilesDrivenPool = new UnityScript.Lang.Array();

		// A call with requestStatus false ends here, having only emptied the pools.
		if(requestStatus)
		{
			Debug.Log("Request Send LeaderBoard");
			// Copies of the tab and period asked for, so that after the wait the coroutine can
			// tell whether the user switched.
			MainTab askedTab = mainTabType;
			Era askedEra = eraTab;
			string url = UserPrefs.URL;
			WWWForm form = new WWWForm();
			form.AddField("IMEI",PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName","LeaderBoard.aspx");
			// Concatenating an enum with a string gives its member name, for example "MILES" or
			// "Today".
			form.AddField("Type", mainTabType +"");
			form.AddField("Era", eraTab+"");
			WWW www = new WWW(url,form);
			
			//if the request for leaderboard is not yet rendered 
			//then enable the waitCursorEnabled var and start the 
			//rotating animation
			if(requestStatus)
				waitCursorEnabled = true;
			else
				waitCursorEnabled = false;
			
			// Suspends the coroutine until the WWW request completes, with or without an error.
			yield return www;

			// A tab or period chosen meanwhile drops this reply and asks again.
			if(mainTabType != askedTab || eraTab != askedEra)
			{
				// requestStatus is still true, so the new run posts again and keeps the wait
				// cursor on. Its first step empties the pools once more.
				StartCoroutine(Request());
				yield break;
			}

			// A null error means the text is the server's reply.
			if(www.error == null)
			{
				Debug.Log ("Data Received");
				Debug.Log("Data at leaderboard recieved is    "+www.text);
				
				System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader( new System.IO.StringReader(www.text) );
				// With no resolver, the reader fetches no external DTD or entity named in the
				// reply.
				reader.XmlResolver = null;

				try
				{
				// Each element name below is tested on every node the reader reaches, including
				// end tags.
				while(reader.Read())
				{
					// Matching is by element name only, so ReadString takes the text content. A
					// malformed number makes Parse throw, and the reply counts as an error.
					if(reader.Name == "rank")
					{
						myRank = int.Parse(reader.ReadString());
					}

					if(reader.Name == "total")
					{
						totalRec = int.Parse(reader.ReadString());
					}
					
					// The server uses the same "best" element for both tabs. The current tab,
					// the one asked for, decides how it is parsed.
					if(reader.Name == "best" && mainTabType == MainTab.MILES)
					{
						// InvariantCulture reads "12.5" as 12.5 whatever decimal separator the
						// device's locale uses.
						myMiles = float.Parse(reader.ReadString(), CultureInfo.InvariantCulture);
					}
					
					if(reader.Name == "best" && mainTabType == MainTab.KILLS)
					{
						myKills = int.Parse(reader.ReadString());
					}
					
					if(reader.Name == "name")
					{
						// unshift inserts at the front, so each pool ends up in reverse reading
						// order: names read as A, B, C are stored as C, B, A, and index 0 is the
						// last one read.
						poolsLength = usersNamePool.unshift(reader.ReadString());
					}
					
					if(reader.Name == "kills")
					{
						// Uses int.Parse with the current culture, unlike the float fields, which
						// use InvariantCulture.
						poolsLength = usersKillsPool.unshift(int.Parse(reader.ReadString()));
					}
					
					if(reader.Name == "miles")
					{
						poolsLength = usersMilesDrivenPool.unshift(float.Parse(reader.ReadString(), CultureInfo.InvariantCulture));
					}
				}
				}
				catch(Exception e)
				{
					// A list cut short shows no entries.
					Debug.Log("WWW Error: "+ e.Message);
					// Resetting the name pool alone is enough, because every drawing loop limits
					// its rows by that pool's length.
					usersNamePool = new UnityScript.Lang.Array();
				}
				
				// Cleared after parsing, whether parsing finished or threw.
				requestStatus = false;
			}
			else
			{
				// On a network error the pools stay empty from the start of Request, and rank,
				// total and best keep their earlier values.
				Debug.Log("WWW Error: "+ www.error);
			}
			
			requestStatus = false;
			// Lets OnGUI draw the list again on its next call, after a success or an error.
			waitCursorEnabled = false;
		}
	}
}
