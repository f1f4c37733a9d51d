using UnityEngine;

/// <summary>
/// @class D
/// @brief The game's log.
/// </summary>
public static class D {
	public static void log(string msg) {
		Debug.Log(msg);
	}
}
