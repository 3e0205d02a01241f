using UnityEngine;

/// <summary>
/// A safe haven: while safe is 1 the player is in one, and the ghosts, the girl and the deer stop
/// hunting.
/// </summary>
[System.Serializable]
public class SafeHaven : MonoBehaviour {
	public static int safe;
}
