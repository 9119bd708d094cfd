using UnityEngine;

/// <summary>
/// The state of play that every scene reads and sets, kept across scene loads.
/// </summary>
[System.Serializable]
public class GameState : MonoBehaviour
{
	public static GameStatus gameState;
}
