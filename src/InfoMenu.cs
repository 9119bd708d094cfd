/*
 * Draws a static information screen with Unity's immediate-mode GUILayout, rebuilt on every OnGUI
 * call. The screen has a text panel on the left, a logo button near the top, a right panel with
 * two social buttons, and a rights note along the bottom. Start picks fonts once from the screen
 * width. OnGUI then sizes everything from the current screen size. Escape and the logo button both
 * save PlayerPreferences and then load the main menu scene.
 */
using UnityEngine;

public class InfoMenu : MonoBehaviour
{
/**********************************
	Varialbles
**********************************/
	public Texture bgrnd2;
	
	public GUIStyle leftSidelabel;
	public GUIStyle rightSidelabel;
	public GUIStyle notelabel;
	
	public GUIStyle logoStyle;
	public GUIStyle bkgImageSize;
	public GUIStyle Background;
	
	public GUIStyle backbtn;
	public GUIStyle facebookbtn;
	public GUIStyle twitterbtn;
	
	public PlayerPreferences playerPreferencesScript;
	
	//Fonts
	public Font font1small;
	public Font font1large;

	public Font font2small;
	public Font font2large;
	
	public int buttonSSWidth;
	public int buttonSSHeight;
	
/**********************************
	Start
**********************************/
	public virtual void Start()
	{
		// Keeps the screen awake while this menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Only an exact width of 480 gets the small fonts. Every other width, narrower or wider,
		// gets the large ones.
		if(Screen.width == 480)
		{
			leftSidelabel.font = font1small;
			rightSidelabel.font = font1small;
			notelabel.font = font2small;
		}
		else
		{
			leftSidelabel.font = font1large;
			rightSidelabel.font = font1large;
			notelabel.font = font2large; 
		}
	}
	
/**********************************
	OnGUI
**********************************/
	public virtual void OnGUI()
	{
		// Recomputed on every call, so the social buttons follow the resolution; 1280x720 gives 71
		// by 68 pixels.
		buttonSSWidth = (int)(Screen.width/18f);
		buttonSSHeight = (int)(Screen.height/10.5f);
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape takes the same path as the logo button: save first, then change scene.
			PlayerPreferences.Save();
			Application.LoadLevel("MainMenu");
		}

		// Nested areas take rects relative to the area around them. This outer area starts at 0,0
		// and spans the screen, so the inner rects are in screen pixels.
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height),bkgImageSize);
		
		GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width-(Screen.width/8f)),
										GUILayout.Height(Screen.height-(Screen.height/12.5f)));
		
												//Left Side Area
				GUILayout.BeginArea(new Rect(Screen.width/25, Screen.height/3f, 
											Screen.width/2.25f,Screen.height/1.9f),Background);
						GUILayout.Label("\n\n Thanks for playing Drive with Zombies. \n\n Remember to check back often as we release \n updates to the game every few weeks. \n\n If you have suggestions for new features, \n improvements or bugs to point out, please \n email us at: \n\n info@studio.example\n\n ", leftSidelabel);
				GUILayout.EndArea();
				
				GUILayout.BeginVertical(GUIStyle.none,GUILayout.Width(Screen.width/3.25f),GUILayout.Height(Screen.height - (Screen.height/3.25f)));
			
						// Places the logo at width minus width/6.5 minus width/5; at 1280 wide
						// that is 1280 - (196.9 + 256), about x = 827.
						GUILayout.BeginArea(new Rect(Screen.width-((Screen.width/6.5f)+(Screen.width/5)), Screen.height/30, Screen.width/3,Screen.height/3.5f));

							if(GUILayout.Button(string.Empty,logoStyle, GUILayout.Width(Screen.width/3),
															GUILayout.Height(Screen.height/3.5f)))
							{
								PlayerPreferences.Save();
								Application.LoadLevel("MainMenu");
							}
						
						GUILayout.EndArea();

												//Right Side Area
						GUILayout.BeginArea(new Rect(Screen.width-(Screen.width/2),Screen.height/3f,Screen.width/2.25f,Screen.height/1.9f),Background);
								GUILayout.Label("\n\n\nRemember to like us on Facebook and \n follow us on Twitter for exclusive updates\n(some information is posted only for our fans)",rightSidelabel);
								
								GUILayout.BeginHorizontal();
								GUILayout.FlexibleSpace();
								
									if(GUILayout.Button(string.Empty, facebookbtn, GUILayout.Width(buttonSSWidth),GUILayout.Height(buttonSSHeight)))
									{
										// The flag is set as soon as the button is clicked, before
										// the page opens.
										PlayerPreferences.fbLike = true;
										Application.OpenURL("http://www.facebook.com/examplegame");
									}
							
									if(GUILayout.Button(string.Empty, twitterbtn, GUILayout.Width(buttonSSWidth),GUILayout.Height(buttonSSHeight)))
									{
										PlayerPreferences.twLike = true;
										Application.OpenURL("https://twitter.com/examplegame");
									}
									
								GUILayout.FlexibleSpace();
								GUILayout.EndHorizontal();
					
						GUILayout.EndArea();
		
						GUILayout.BeginArea(new Rect(Screen.width/2.75f,Screen.height - (Screen.height/10f),
														Screen.width/1.75f,Screen.height/10f));

								GUILayout.Label("*The rights to all logos,trademarks and assets are reserved by us.",notelabel);

						GUILayout.EndArea();
				
				GUILayout.EndVertical();
		
		// Each Begin call above is closed in reverse order; a mismatched pair makes GUILayout
		// throw during layout.
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
