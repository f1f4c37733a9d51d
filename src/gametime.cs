using UnityEngine;

/// <summary>
/// @class gametime
/// @brief One object's clock: Time.deltaTime scaled by its own time scale.
/// </summary>
public class gametime {
	public gametime() {
		localTimeScale = 1.0f;
	}

	public float localTimeScale { get; set; }
	public float timeScale { get { return localTimeScale; } }
	public float deltaTime { get { return Time.deltaTime * timeScale; } }
}
