/*
 * Builds a stage scene in Awake and then drives it frame by frame. Awake registers the scene as
 * the shared curScene, selects the user's stage, and creates the map, a camera rig placed from the
 * stage's camera slot, and the game, enemy, asset, gun and HUD parts as children before
 * initialising them in order. Update waits until isCompleteAsset and isCompleteEnemy are both
 * true. It then advances the enemies and game state and checks the current mission's goal, moving
 * on to the next mission or ending the stage with its rewards.
 */
using UnityEngine;

/// <summary>
/// @class scnGame
/// @brief The stage's scene: builds its parts, loads the stage and runs its missions.
/// </summary>
public class scnGame : baseGameObject {
	public Transform refMap { get; set; }
	public Transform m_tCam { get; set; }
	public Transform m_tCamMove { get; set; }
	public Transform m_tControlMove { get; set; }
	public controlEnemy m_sControlEnemy { get; set; }
	public controlGameAssets m_sControlAsset { get; set; }
	public controlGame m_sControlGame { get; set; }
	public pgGame m_sPage { get; set; }
	public controlGun m_sGun { get; set; }

	public bool isCompleteEnemy { get; set; }
	public bool isCompleteAsset { get; set; }
	public bool isSuccess { get; set; }
	public bool isEnd { get; set; }
	/// @brief how long the current wave has lasted
	public float waveTime { get; set; }

	void Awake() {
		// Set first, because the parts created below reach the scene through baseGameObject's
		// static curScene.
		curScene = this;
		loadStage();

		refMap = part("map").transform;
		// Needs loadStage above, since curMap and curChapterStage stay null until selectStage
		// runs.
		camInfo sCam = m_sData.curMap.getCam(m_sData.curChapterStage.campos);
		m_tControlMove = part("controlmove").transform;
		m_tControlMove.position = sCam.camerapos;
		m_tControlMove.localEulerAngles = sCam.camerarot;
		m_tCamMove = new GameObject("cammove").transform;
		m_tCamMove.parent = m_tControlMove;
		m_tCam = new GameObject("camera").transform;
		m_tCam.parent = m_tCamMove;

		m_sControlGame = part("controlgame").AddComponent<controlGame>();
		m_sControlEnemy = part("controlenemy").AddComponent<controlEnemy>();
		m_sControlAsset = part("controlasset").AddComponent<controlGameAssets>();
		m_sGun = part("controlgun").AddComponent<controlGun>();
		m_sPage = part("pggame").AddComponent<pgGame>();

		m_sControlEnemy.init();
		m_sControlGame.setUserData();
		m_sControlGame.setMission();
		m_sControlAsset.loadAsset();
		m_sControlEnemy.loadEnemy();
		m_sControlEnemy.setData(m_sControlGame.getEnemyList());
		m_sControlEnemy.initWave();
		m_sPage.setMissionInfo();
	}

	GameObject part(string strName) {
		GameObject go = new GameObject(strName);
		go.transform.parent = transform;
		return go;
	}

	/// <summary>
	/// @brief Selects the user's chapter and stage.
	/// </summary>
	public void loadStage() {
		m_sData.selectStage(m_sUserInfo.selectChapter, m_sUserInfo.selectStage);
	}

	void Update() {
		if(!isCompleteAsset || !isCompleteEnemy || isEnd) return;
		m_sControlEnemy.onUpdate();
		m_sControlGame.onUpdate();
		// Either onUpdate may set isEnd, so on that frame the mission check is skipped.
		if(isEnd) return;

		waveTime += Time.deltaTime;
		waveinfo sWave = m_sControlGame.refCurWave;
		// Kill mode completes once catchenemy reaches value. Time mode completes once waveTime
		// reaches value seconds; e.g. value 60 with 1/30 s frames takes about 1800 frames.
		if(eStageMode.kill == sWave.mode) {
			if(m_sControlEnemy.catchenemy < sWave.value) return;
		} else if(waveTime < sWave.value) {
			return;
		}
		D.log("mission " + (m_sControlGame.numWave + 1) + " complete");

		// With 3 missions, numWave 0 and 1 move on to the next one; at numWave 2 the stage is won.
		if(m_sControlGame.numWave + 1 < m_sData.curChapterStage.mission.Count) {
			m_sControlGame.numWave++;
			m_sControlGame.setMission();
			m_sControlEnemy.initWave();
			// Time-mode goals count from the new mission's start.
			waveTime = 0.0f;
			m_sPage.setMissionInfo();
			return;
		}

		isSuccess = true;
		isEnd = true;
		// isEnd, set just above, keeps later frames from paying these rewards again.
		m_sUserInfo.clearStage();
		m_sUserInfo.addGold(m_sData.curChapterStage.bonusgold);
		m_sUserInfo.addExp(m_sData.curChapterStage.bonusexp);
		addpage(enumPage.gameresult, null);
	}

	/// <summary>
	/// @brief The map's point in the world.
	/// </summary>
	public Vector3 getMapWorld(Vector3 v) {
		// Plain addition: v is an offset from the map's position and is not rotated or scaled.
		return refMap.position + v;
	}

	/// <summary>
	/// @brief Opens a page; the result page saves the profile and shows the outcome.
	/// </summary>
	public void addpage(enumPage page, object param) {
		part(page.ToString());
		if(enumPage.gameresult == page) {
			m_sUserInfo.save();
			D.log("result success:" + isSuccess + " kill:" + m_sControlGame.kill + " headshot:" + m_sControlGame.headshot);
		}
	}
}
