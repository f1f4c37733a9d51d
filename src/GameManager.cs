/// <summary>
/// @class GameManager
/// @brief Holds the data tables, the user's profile and the platform.
/// </summary>
public class GameManager : Singleton<GameManager> {
	public ControlData ctData { get; set; }
	public ControlPlatform ctPlatform { get; set; }
	ControlUserInfo m_sUser;

	protected override void Awake() {
		base.Awake();
		ctData = new ControlData();
		ctPlatform = new ControlPlatform();
	}

	public ControlUserInfo getUser() {
		if(null == m_sUser) {
			bool isSaved = ES2.Exists("playcount");
			m_sUser = new ControlUserInfo();
			m_sUser.InitData(ctData);
			// the first run's initUser has already set the guns
			if(isSaved) m_sUser.loadGun();
		}
		return m_sUser;
	}
}
