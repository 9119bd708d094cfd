using UnityEngine;

[System.Serializable]
public class CountDown : MonoBehaviour
{
	/// <summary>
	/// Set when play resumes; isSWeapon while the player is switching weapons.
	/// </summary>
	public static bool isResumed;
	public static bool isSWeapon;
}
