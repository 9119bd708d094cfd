using UnityEngine;

/// <summary>
/// The run's heads-up values. The gameplay that counts them is not in this project; the game-over
/// screen reads them, milesDriven in tenths of a mile.
/// </summary>
[System.Serializable]
public class HUD : MonoBehaviour
{
	public float milesDriven;
	public int zombiesKilled;
	public int coinsEarned;
}
