using UnityEngine;

/// <summary>
/// @class ControlPlatform
/// @brief The device's services.
/// </summary>
public class ControlPlatform {
	public void Vibrate() {
		if(Singleton<GameManager>.Instance.getUser().vibrate) {
			Handheld.Vibrate();
		}
	}
}
