/*
 * Gives every game script shortcuts to the current stage scene's parts and to the GameManager
 * singleton's data, user profile and platform. The scene shortcuts read the static curScene, which
 * scnGame sets in its Awake, so they fail until a scene exists. Each script also gets a lazily
 * made clock of its own.
 */
using UnityEngine;

/// <summary>
/// @class baseGameObject
/// @brief The game's scripts reach the scene's parts through here; the stage's scene registers itself.
/// </summary>
public class baseGameObject : MonoBehaviour {
	public static scnGame curScene { get; set; }

	public Transform refCam { get { return curScene.m_tCam; } }
	public Transform refCamMove { get { return curScene.m_tCamMove; } }
	public Transform refControlMove { get { return curScene.m_tControlMove; } }
	public controlEnemy refControlEnemy { get { return curScene.m_sControlEnemy; } }
	public controlGameAssets refControlAsset { get { return curScene.m_sControlAsset; } }
	public controlGame refGameInfo { get { return curScene.m_sControlGame; } }
	public scnGame refScnGame { get { return curScene; } }
	public pgGame refPage { get { return curScene.m_sPage; } }
	public controlGun refGun { get { return curScene.m_sGun; } }

	public ControlData m_sData { get { return Singleton<GameManager>.Instance.ctData; } }
	public ControlUserInfo m_sUserInfo { get { return Singleton<GameManager>.Instance.getUser(); } }
	public ControlPlatform m_sPlatform { get { return Singleton<GameManager>.Instance.ctPlatform; } }

	gametime m_sTime;
	/// @brief this object's own clock
	public gametime time {
		get {
			// Made on first use and kept, so time and localtime return the same object.
			if(null == m_sTime) m_sTime = new gametime();
			return m_sTime;
		}
	}
	public gametime localtime { get { return time; } }
}
