using UnityEngine;

[System.Serializable]
public class Weapons : MonoBehaviour
{
	/// <summary>
	/// The name of the weapon in hand, one of UserPrefs' weapon names.
	/// </summary>
	public static string CurrentSelectedWeapon;
}
