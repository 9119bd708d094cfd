using UnityEngine;

[System.Serializable]
public class Spawning : MonoBehaviour
{
	/// <summary>
	/// Set when the next run is to start as a first start.
	/// </summary>
	public static bool firstTime;
}
