/*
 * Drives the tutorial banner, a GUITexture bar that slides down, shows one step's icon and text,
 * slides back up and then advances PlayerPreferences.tutorialStep. Start sizes the bar to the
 * screen, Update moves it through the phases held in the static movement field, and OnGUI draws
 * the step content only while movement is 2. Because movement is static, every instance and any
 * other script share one phase. Once the step count reaches 9, Update ends the tutorial and
 * switches GameState to Normal.
 */
using UnityEngine;

[System.Serializable]public class TutorialTransaction : MonoBehaviour {

	public PlayerPreferences playerPreferencesScript;
	/// <summary>
	/// Phase of the banner: 1 sliding down, 2 held open, 3 sliding up, 4 at rest at y 0; Start
	/// resets it to 1 and the step 8 button sets it to 3.
	/// </summary>
	public static int movement;
	public string stepInstruction;
	
	public GUIStyle stepInstructionStyle;
	public GUIStyle yesBtnStyle;
	public Texture imageIcon;
	public Texture Icon1;
	public Texture Icon2;
	public Texture Icon3;
	public Texture Icon4;
	public Texture Icon5;
	public Texture Icon6;
	
	public Texture Icon7;
	public Texture Icon8;
	public Font font1Large;
	public Font font1Small;
	
	void Start () {
		Rect rect;
			movement = 1;
				// Screens 800 or wider get a fixed 512-wide bar at x -256, while narrower screens
				// scale from the screen size; for example, a 640x480 screen gives x -204.8, width
				// 409.6 and height 128.
				if(Screen.width >= 800){
					float barX = -256;
					rect = guiTexture.pixelInset;
					rect.x = barX;
					guiTexture.pixelInset = rect;
					
					float positionY = 0;
					rect = guiTexture.pixelInset;
					rect.y = positionY;
					guiTexture.pixelInset = rect;
					
					float barWidth = 512;
					rect = guiTexture.pixelInset;
					rect.width = barWidth;
					guiTexture.pixelInset = rect;
					
					// This flag picks a bar height of 150 or 128 pixels; the small-screen branch
					// ignores it.
					if(PlayerPreferences.isAmazon){
						float barHeight = 150;
						rect = guiTexture.pixelInset;
						rect.height = barHeight;
						guiTexture.pixelInset = rect;
					} else {
						float barHeight = 128;
						rect = guiTexture.pixelInset;
						rect.height = barHeight;
						guiTexture.pixelInset = rect;
					}
					
					stepInstructionStyle.font = font1Large;
				
				} else{
					float barX = -(Screen.width/3.125f);
						rect = guiTexture.pixelInset;
						rect.x = barX;
						guiTexture.pixelInset = rect;
					
					float positionY = 0;
						rect = guiTexture.pixelInset;
						rect.y = positionY;
						guiTexture.pixelInset = rect;
					
					float barWidth = Screen.width/1.5625f;
						rect = guiTexture.pixelInset;
						rect.width = barWidth;
						guiTexture.pixelInset = rect;
					
					float barHeight = Screen.height/3.75f;
						rect = guiTexture.pixelInset;
						rect.height = barHeight;
						guiTexture.pixelInset = rect;
					stepInstructionStyle.font = font1Small;
				}
		// Starts the text empty, so nothing shows until OnGUI fills it for a step.
		stepInstruction = string.Empty;
	}
	
	void Update () {
		Rect rect;

		// With no braces, this guard covers the whole movement chain, while the game over check
		// below runs regardless of it.
		if(PlayerPreferences.isTutorial==false && GameState.gameState==GameStatus.Tutorial)
			if(movement == 1){
				// Slides down at 100 pixels per second; a 128-high bar reaches -128 in about 1.28
				// seconds.
				float positionY = gameObject.guiTexture.pixelInset.y-(100*Time.deltaTime);	/*-----Down UI-----*/
				rect = gameObject.guiTexture.pixelInset;
				rect.y = positionY;
				gameObject.guiTexture.pixelInset = rect;
				if(!(guiTexture.pixelInset.y>-guiTexture.pixelInset.height)){
					movement = 2;
				}
			} else if(movement == 2){	
				// Holding y at exactly -height removes any overshoot left by the last frame of the
				// slide.
				float positionY = -guiTexture.pixelInset.height;
				rect = guiTexture.pixelInset;
				rect.y = positionY;
				guiTexture.pixelInset = rect;
			} else if(movement == 3){
					float positionY = guiTexture.pixelInset.y+(100*Time.deltaTime);		/*-----Up Remove UI ---*/
					rect = guiTexture.pixelInset;
					rect.y = positionY;
					guiTexture.pixelInset = rect;
					// The step advances and is saved once, on the frame y reaches 0, because
					// movement then leaves 3.
					if(!(guiTexture.pixelInset.y<0)){
						movement = 4;
						PlayerPreferences.tutorialStep++;
						PlayerPreferences.Save();
					}
			} else if(movement == 4){
					float positionY = 0;													/*-----Up Final-------*/
					rect = guiTexture.pixelInset;
					rect.y = positionY;
					guiTexture.pixelInset = rect;
				// Step 8 is the last one shown, so reaching 9 means every step was seen; otherwise
				// movement goes back to 1 and the next step slides down.
				if(PlayerPreferences.tutorialStep>=9){
					CountDown.isResumed = true;
					CountDown.isSWeapon = false;
					Debug.Log("---Log---Tutorial, Step 8 (Final Step) Complete");
					FlurryAndroid.logEvent("Tutorial, Step 8 (Final Step) Complete");
					RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 8 (Final Step) Complete");
						PlayerPreferences.isTutorial = true;
						SettingsMenu.replayTutorialCheck = false;
						PlayerPreferences.Save();	
						Spawning.firstTime=true;
						GameState.gameState = GameStatus.Normal;
					
					} else {
						movement = 1;
					}
			}
		
		// On game over the bar is parked at y 0 and movement is set to 4, so OnGUI stops drawing
		// the step.
		if(GameState.gameState==GameStatus.GameOver){
			float positionY = 0;
			rect = guiTexture.pixelInset;
			rect.y = positionY;
			guiTexture.pixelInset = rect;
			movement = 4;
		}
	}
	
	void OnGUI(){
	
		if(movement == 2){
			// Step 3 uses Icon4 and step 4 uses Icon3; any other value, such as 0 or 9, clears the
			// text but keeps the previous icon.
			switch(PlayerPreferences.tutorialStep){
			case 1:
				stepInstruction = "Tilt Left / Right to Steer.";
				imageIcon = Icon1;
				break;
			case 2:
				stepInstruction = "Zombies Jump Onto Your\nVehicle to Flip You Over\nand Eat Your Brains.";
				imageIcon = Icon2;
				break;
			case 3:
				stepInstruction = "Kill Zombies by Tapping\non the Red Arrows to Fire.";;
				imageIcon = Icon4;
				break;
			case 4:
				stepInstruction = "Tap the Gun Icon to\nSwitch Weapons.";
				imageIcon = Icon3;
				break;
			case 5:
				stepInstruction = "Knock Zombies Off by Crashing\nThem into the Sides of Obstacles.";
				imageIcon = Icon5;
				break;
			case 6:
				stepInstruction = "Crash Into the Center of An\nObstacle and You will Lose";
				imageIcon = Icon6;
				break;
			case 7:
				stepInstruction = "Drive over the red gas tanks to\nfuel up. Don't run out of gas!";
				imageIcon = Icon8;
				break;
			case 8:
				stepInstruction = "Are You Ready to\nDrive with Zombies?";
				imageIcon = Icon7;
				break;
			default:
				stepInstruction = string.Empty;
				break;
				}
			
			
			// Area and sizes are fractions of the screen so the layout scales; screens 600 wide or
			// less also fix the icon at an eighth of the width.
			GUILayout.BeginArea(new Rect(Screen.width/4.44f, Screen.height/13.715f, Screen.width/1.91f, (Screen.height/6)));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				if(Screen.width>600)				
				GUILayout.Label(imageIcon);
				else
				GUILayout.Label(imageIcon, GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6));
				
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();					
						GUILayout.Label(stepInstruction, stepInstructionStyle);
					GUILayout.FlexibleSpace();	
				GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
				if(PlayerPreferences.tutorialStep == 8){						
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
						// Only step 8 shows this button, and pressing it starts the slide up that
						// moves the step to 9 and ends the tutorial.
						if(GUILayout.Button(string.Empty, yesBtnStyle, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/10f)))
							movement = 3;
					GUILayout.FlexibleSpace();		
				GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				}
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			}
	}
}
