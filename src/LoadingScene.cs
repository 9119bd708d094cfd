/*
 * Shows a full-screen loading screen while Start begins an asynchronous load of the next scene,
 * chosen by the global game state. OnGUI then redraws, each frame, a "Please wait, loading" label
 * whose trailing dots grow with counter as it advances by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScene : MonoBehaviour
{
    public GUIStyle bgImage;
    public GUIStyle noteStyle;
    public float counter;
    public string str;
    public Font font1small;
    public Font font1large;
    public PlayerPreferences playerPreferencesScript;

    public LoadingScene()
    {
        // Starting at 1 makes the first frame show one dot.
        counter = 1;
    }

    public virtual void Start()
    {
        if (Screen.width == 480)
        {
            noteStyle.font = font1small;
        }
        else
        {
            noteStyle.font = font1large;
        }
        // The label's left margin scales with screen width; for a 1920-pixel-wide screen, 1920 /
        // 1.92 gives 1000 pixels.
        noteStyle.margin.left = (int)(Screen.width / 1.92f);
        // No scene is loaded when the state is neither Ready nor StageEnd.
        if (GameState.gameState == GameStatus.Ready)
        {
            if (PlayerPreferences.isAmazon)
            {
                Debug.Log("--------Loading scene start function if block---------");
                if (MainMenu.FirstTimeLoadCheck)
                {
                    Debug.Log("FirstTimeLoadCheck at startclicking menu" + MainMenu.FirstTimeLoadCheck);
                    RRSocialNetworkPluginKit.setCarVolume(0f);
                    RRSocialNetworkPluginKit.playSoundCar(-1, 0f);
                    RRSocialNetworkPluginKit.pauseSoundCar();
                }
            }
            // Speed and steer values are truncated to whole numbers before the main scene reads
            // them.
            UserPrefs.TravelFactor = (int)UserPrefs.speed;
            UserPrefs.SteerLimit = (int)UserPrefs.steer;
            Application.LoadLevelAsync("Main Scene");
        }
        else if (GameState.gameState == GameStatus.StageEnd)
        {
            Application.LoadLevelAsync("StageEnd");
        }
    }

    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bgImage);
        if ((int)counter == 1)
        {
            str = ".";
        }
        else if ((int)counter == 2)
        {
            str = "..";
        }
        else if ((int)counter == 3)
        {
            str = "...";
        }
        else if ((int)counter == 4)
        {
            str = "....";
        }
        GUILayout.Label("Please wait, loading" + str, noteStyle);
        // Once counter passes 4 it resets in the same frame that first shows four dots: 3.98 plus
        // a 0.03 step gives 4.01, which draws four dots and is then set back to 1.
        if (counter <= 4)
        {
            counter += Time.deltaTime;
        }
        else
        {
            counter = 1;
        }
        GUILayout.EndArea();
    }
}
