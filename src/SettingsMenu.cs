using UnityEngine;

[System.Serializable]
public class SettingsMenu : MonoBehaviour
{
	/// <summary>
	/// Set when the player asks to replay the tutorial; cleared once it is done.
	/// </summary>
	public static bool replayTutorialCheck;
}
