/*
 * Spawns, tracks and removes pooled enemies for a game scene. init creates the "enemy" spawn pool
 * and clears the saved wave records. loadEnemy loads each distinct enemy prefab asynchronously,
 * registers a prefab pool for it, and sets refScnGame.isCompleteEnemy once the last load finishes.
 * setData expands stage rows into per-wave lists of timed spawn entries. onUpdate waits for that
 * flag, updates live enemies, spawns at most one due entry per frame, and reloads the stage once
 * the current wave list and the live list are both empty. removeEnemy and delAllZombie take
 * enemies out of the live list and hand their transforms back to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// @class controlEnemy
/// @brief 起動時に最初にシーンに置く.
/// </summary>
public class controlEnemy : baseGameObject {

	/// @brief 敵のプレハブ
	Dictionary<string, GameObject> dicEnemy {
		get;
		set;
	}

	/// <summary>
	/// Seconds elapsed in the current wave, compared against gamewave.time. initWave and
	/// setLoopStage reset it, and it advances only while fewer enemies than refCurWave.view are
	/// alive.
	/// </summary>
	float m_fTime = 0f;

	/// <summary>
	/// Enemies currently alive. onUpdate and addEnemy add to it; removeEnemy and delAllZombie take
	/// enemies out.
	/// </summary>
	List<enemy> m_listEnemy {
		get;
		set;
	}

	/// <summary>
	/// The catchenemy. 倒した敵の数
	/// </summary>
	public int catchenemy {
		get;
		set;
	}

	const string poolname = "enemy";
	private SpawnPool pool;
	/// <summary>
	/// Maps a wave number to its pending spawn entries. onUpdate removes each entry as it spawns,
	/// so a wave's list shrinks to empty.
	/// </summary>
	private Dictionary<int, List<gamewave>> dicWave = new Dictionary<int, List<gamewave>>();
	#region 生成時

	public void init() {
		dicEnemy = new Dictionary<string, GameObject>();
		m_listEnemy = new List<enemy>();

		// init must run before loadEnemy, addEnemy or onUpdate, because they all use pool.
		pool = PoolManager.Pools.Create(poolname);
		pool.group.parent = refControlMove;
		m_sData.listSaveWave.Clear();
	}

	/// <summary>
	/// @brief 敵のプレハブを複製して取得.
	/// </summary>
	public GameObject getEnemy(string strName) {
		// The dictionary indexer throws KeyNotFoundException if this prefab has not finished
		// loading.
		return Instantiate<GameObject>(dicEnemy[strName]);
	}

	/// <summary>
	/// @brief Wave情報の初期化.
	/// </summary>
	public void initWave() {
		catchenemy = 0;
		m_fTime = 0f;
	}


	/// <summary>
	/// @brief 敵生成テーブルのロード.
	/// </summary>
	public void loadEnemy() {
		List<modelstage> listEnemy = refGameInfo.getEnemyList();
		List<string> listEnumEnemy = new List<string>();
		// Duplicate names are dropped so each prefab is loaded and pooled once, even when several
		// stage rows use the same enemy.
		for(int i = 0 ; i < listEnemy.Count ; ++ i) {
			if(!listEnumEnemy.Contains(listEnemy[i].name)) {
				listEnumEnemy.Add(listEnemy[i].name);
			}
		}
		int iCompleteCnt = 0;
		for(int i = 0 ; i < listEnumEnemy.Count ; ++ i) {
			string strName = listEnumEnemy[i];
			modelenemy enemyData = m_sData.getEnemy(strName);
			// Each load completes later inside a coroutine. strName is declared inside the loop,
			// so every callback captures its own name. iCompleteCnt is shared by all callbacks, so
			// the flag is set when the count reaches the number of distinct names, whatever order
			// the loads finish in. With an empty enemy list no callback runs and the flag is never
			// set here.
			StartCoroutine(assetLoader.ILoadResources(enemyData.nameFolder, delegate(Object asset) {
				dicEnemy[strName] = asset as GameObject;
				var enemyRef = dicEnemy[strName];
				++iCompleteCnt;
				PrefabPool prefabdata = new PrefabPool(enemyRef.transform);
				// The pool preloads 5 instances and caps the total at 20. At the cap, limitFIFO
				// reuses the oldest instance. Despawned instances above 10 are culled after a
				// 1-second delay.
				prefabdata.preloadAmount = 5;
				prefabdata.cullDespawned = true;
				prefabdata.cullAbove = 10;
				prefabdata.cullDelay = 1;
				prefabdata.limitInstances = true;
				prefabdata.limitAmount = 20;
				prefabdata.limitFIFO = true;
				pool.CreatePrefabPool(prefabdata);
				//最後の敵を確認して最後だったらロードフラグをtrue.
				if(listEnumEnemy.Count <= iCompleteCnt) {
					refScnGame.isCompleteEnemy = true;
				}
			}));
		}
	}


	/// <summary>
	/// @brief Waveテーブルをセットする
	/// </summary>
	public void setData(List<modelstage> listData) {
		// Each call replaces every previous wave table.
		dicWave.Clear();

		for(int i = 0 ; i < listData.Count ; ++ i) {
			modelstage model = listData[i];
			//テーブルが存在しなかったら作成
			if(!dicWave.ContainsKey(model.wave)) {
				dicWave.Add(model.wave, new List<gamewave>());
			}

			List<gamewave> lstWave = dicWave[model.wave];
			// Each row expands into cnt entries, each with its own random spawn time in st..et.
			// For example, cnt 3, st 2, et 5 gives three entries at random times between 2 and 5
			// seconds.
			for(int j = 0 ; j < model.cnt ; ++ j) {
				gamewave rInfo = new gamewave();
				float fTime = Random.Range(model.st, model.et);
				rInfo.name = model.name;
				rInfo.time = fTime;
				rInfo.lv = refGameInfo.lv + m_sData.curChapterStage.level;
				rInfo.wave = model.wave;
				rInfo.pos = model.pos;
				// A zero speed or size in the row means unset and becomes 1. The stage multipliers
				// are applied only when they are non-zero, so size 0 with stage scale 1.5 ends up
				// as 1 × 1.5 = 1.5.
				if(model.speed != 0) {
					rInfo.speed = model.speed;
				}
				else {
					rInfo.speed = 1f;
				}
				if(model.size != 0) {
					rInfo.size = model.size;
				}
				else {
					rInfo.size = 1f;
				}
				if(0 != m_sData.curChapterStage.scale) {
					rInfo.size *= m_sData.curChapterStage.scale;
				}
				if(0 != m_sData.curChapterStage.speed) {
					rInfo.speed *= m_sData.curChapterStage.speed;
				}
				lstWave.Add(rInfo);
			}
		}
	}

	/// <summary>
	/// This counts distinct wave keys, not spawn entries.
	/// </summary>
	public int getTotalWave { get { return dicWave.Count; } }
	#endregion

	#region 更新時

	/// <summary>
	/// @brief 敵を生成.
	/// </summary>
	public void addEnemy(string strEnemy, gamewave gInfo, Vector3 vPos) {

		modelenemy enemyData = m_sData.getEnemy(strEnemy);
		// Unlike onUpdate, this always attaches warzombie, whatever strEnemy is, and parents the
		// enemy under refControlMove. The scale comes from enemyData.size, not from gInfo.size.
		Transform nEnemy = pool.Spawn(dicEnemy[strEnemy].transform);
		nEnemy.parent = refControlMove;
		nEnemy.localScale = Vector3.one * enemyData.size;

		var enemyModel = nEnemy.gameObject.AddComponent<warzombie>();

		enemyModel.refInfo = gInfo;
		m_listEnemy.Add(enemyModel);

		enemyModel.init();
		enemyModel.onAni();
		enemyModel.isOnAddZombie = true;

		nEnemy.position = vPos;
		enemyModel.initWarPos();
	
		// The spike effect is destroyed 2 seconds after it is created.
		var spike = GameObject.Instantiate(refControlAsset.getAsset("earthspike"));
		spike.transform.position = enemyModel.transform.position;
		Destroy(spike, 2f);
	}
 
	protected bool isItemColor {
		get;
		set;
	}
	Color m_cItem = Color.white;

	/// <summary>
	/// 更新
	/// </summary>
	public void onUpdate() {
		// Nothing runs until every prefab has loaded, because the dicEnemy lookups below would
		// otherwise throw.
		if(!refScnGame.isCompleteEnemy) return;
		for(int i = 0 ; i < m_listEnemy.Count ; ++ i) {
			m_listEnemy[i].onUpdate();
		}
		onUpdateItemColor();


		// While the live count is at or above the wave's view limit, spawning pauses and the wave
		// timer also stops advancing.
		if(m_listEnemy.Count >= refGameInfo.refCurWave.view) return;
		m_fTime += Time.deltaTime;
		if(0 < dicWave.Count){
			// The indexer throws if the current numWave has no table in dicWave.
			List<gamewave> lstWave = dicWave[refGameInfo.numWave];
			for(int i = 0 ; i < lstWave.Count ; ++ i) {
				// An entry is due once the timer strictly exceeds its time. The return after one
				// spawn limits spawning to one enemy per frame. It also makes removing from
				// lstWave inside this loop harmless, because iteration never continues after a
				// removal.
				if(lstWave[i].time < m_fTime) {
					gamewave gInfo = lstWave[i];
					lstWave.Remove(gInfo);
					modelenemy enemyData = m_sData.getEnemy(gInfo.name);
					Transform nTrans = pool.Spawn(dicEnemy[gInfo.name].transform);
					// Enemies spawned here are parented under refScnGame.refMap, while addEnemy
					// uses refControlMove.
					nTrans.parent = refScnGame.refMap;
					nTrans.localScale = Vector3.one * enemyData.size;
					GameObject nEnemy = nTrans.gameObject;
					enemy zombieModel = null;
					// The enemy name picks the behaviour component, and "flybomb" shares flytank.
					// A name that matches none of these gets robot if its type is robot, otherwise
					// zombie.
					if("LACODON" == enemyData.name) {
						zombieModel = nEnemy.AddComponent<LACODON>();
					}
					else if("CERBERUS" == enemyData.name){
						zombieModel = nEnemy.AddComponent<cerberus>();
					}
					else if("GARGOYLE" == enemyData.name){
						zombieModel = nEnemy.AddComponent<gargoyle>();
					}
					else if("CopZombie" == enemyData.name){
						zombieModel = nEnemy.AddComponent<copzombie>();
					}
					else if("GIANT_BAT" == enemyData.name){
						zombieModel = nEnemy.AddComponent<giantbat>();
					}
					else if("dragon" == enemyData.name){
						zombieModel = nEnemy.AddComponent<dragon>();
					}
					else if("GirlScout" == enemyData.name){
						zombieModel = nEnemy.AddComponent<girlscout>();
					}
					else if("WarZombie" == enemyData.name){
						zombieModel = nEnemy.AddComponent<warzombie>();
					}
					else if("WhiteClown" == enemyData.name){
						zombieModel = nEnemy.AddComponent<whiteclown>();
					}
					else if("Pumpkinhulk" == enemyData.name){
						zombieModel = nEnemy.AddComponent<pumpkinhulk>();
					}
					else if("flytank" == enemyData.name){
						zombieModel = nEnemy.AddComponent<flytank>();
					}
					else if("flybomb" == enemyData.name){
						zombieModel = nEnemy.AddComponent<flytank>();
					}
					else if("drone" == enemyData.name){
						zombieModel = nEnemy.AddComponent<drone>();
					}
					else if("Prisoner" == enemyData.name){
						zombieModel = nEnemy.AddComponent<prisoner>();
					}
					else if("BARGHEST" == enemyData.name){
						zombieModel = nEnemy.AddComponent<barghest>();
					}
					else if(eEnemyType.robot == enemyData.type) {
						zombieModel = nEnemy.AddComponent<robot>();
					}
					else {
						zombieModel = nEnemy.AddComponent<zombie>();
					}
					zombieModel.refInfo = gInfo;
					m_listEnemy.Add(zombieModel);
					zombieModel.init();
					zombieModel.onAni();

					if("Mortimer" == enemyData.name || "LACODON" == enemyData.name) {
						var spike = GameObject.Instantiate(refControlAsset.getAsset("earthspike"));
						spike.transform.position = zombieModel.transform.position;
						Destroy(spike, 2f);
					}
					return;
				}
			}
			// This check is reached only on frames where nothing spawned. It advances the stage
			// once every entry has spawned and every enemy is gone.
			if(0 == lstWave.Count && 0 == m_listEnemy.Count) {
				m_fTime = 0;
				setLoopStage();
			}
		}
	}

	/// <summary>
	/// @brief スピードアップタイマーのセット.
	/// </summary>
	public void setSpeedUp(Vector3 vPos) {
		// Every enemy within 10 units of vPos that is not already sped up gets speedup called.
		for (int i = 0; i < m_listEnemy.Count; ++i) {
			if(m_listEnemy[i].isSpeedUp) continue;
			if(10 > Vector3.Distance(m_listEnemy[i].transform.position, vPos)) {
				m_listEnemy[i].speedup();
			}
		}
	}
	#endregion

	#region 補助関数

	/// <summary>
	/// @brief データ一覧を取得.
	/// </summary>
	public List<enemy> getList() {
		return m_listEnemy;
	}

	/// <summary>
	/// While isContainDiplodocus is set, m_fItemColorTime counts down and flips phase every 0.5 s,
	/// alternating between lerping toward black and toward gray. The lerp factor 1 - (0.5 - t) × 2
	/// simplifies to 2t, so t = 0.4 gives 0.8. The colour is pushed to enemies only in the black
	/// phase. The timer starts at 0, so the first frame flips phase at once.
	/// </summary>
	void onUpdateItemColor() {
		bool isColor = false;
		if(isContainDiplodocus) {
			isColor = true;
			m_fItemColorTime -= Time.deltaTime;
			if(isItemColor) {
				m_cItem = Color.Lerp(m_cItem, Color.black, 1 - (0.5f - m_fItemColorTime) * 2);
				if(0 > m_fItemColorTime) {
					isItemColor = false;
					m_fItemColorTime = 0.5f;
				}
			}
			else {
				m_cItem = Color.Lerp(m_cItem, Color.gray, 1 - (0.5f - m_fItemColorTime) * 2);
				if(0 > m_fItemColorTime) {
					isItemColor = true;
					m_fItemColorTime = 0.5f;
				}
			}
		}
		if(isItemColor) {
			for(int i = 0 ; i < m_listEnemy.Count ; ++ i) {
				m_listEnemy[i].setColor(m_cItem);
			}
		}
	}
	#region 死亡時の敵情報取得

	public Vector3[] AniDiePos = new Vector3[] {
		new Vector3(0f, 1f, 120f),
		new Vector3(0f, 0f, 120f),
		new Vector3(0f, 20f, 120f),
		new Vector3(5f, 0f, 120f),
		new Vector3(-5f, 0f, 120f),
		new Vector3(7f, 0f, 120f),
		new Vector3(-7f, 0f, 120f),
		new Vector3(5f, 5f, 120f),
		new Vector3(-5f, 5f, 120f),
		new Vector3(7f, 10f, 120f),
		new Vector3(-7f, 10f, 120f),
	};

	protected float m_fItemColorTime {
		get;
		set;
	}

	public bool isContainDiplodocus {
		get;
		set;
	}
	/// <summary>
	/// @brief Waveカウントを進ませる.
	/// </summary>
	void setLoopStage() {
		// Reloads the stage, then rebuilds the wave table through refControlEnemy.setData from the
		// fresh enemy list.
		m_fTime = 0f;
		refScnGame.loadStage();
		List<modelstage> lstEnemy = refGameInfo.getEnemyList();
		refControlEnemy.setData(lstEnemy);
	}

	/// <summary>
	/// @brief 死亡時にこの関数を呼び出して、敵リストから削除.
	/// </summary>
	public void removeEnemy( enemy sEnemy, eDamageState eState, float fRemoveTime = 4f) {
		// The Contains check makes each enemy count only once toward catchenemy; a repeat call
		// just logs. The enemy's refInfo is recorded in listSaveWave. Destroy removes only the
		// enemy component and is deferred to the end of the frame, so sEnemy.transform is still
		// readable for the pool calls that follow. The despawn is delayed by fRemoveTime seconds,
		// 4 by default.
		if(m_listEnemy.Contains(sEnemy)) {
			++ catchenemy;
			m_listEnemy.Remove(sEnemy);
			m_sData.listSaveWave.Add(sEnemy.refInfo);
			Destroy(sEnemy);
			if(pool.IsSpawned(sEnemy.transform)) {
				pool.Despawn(sEnemy.transform, fRemoveTime);
			}
			refPage.setMissionInfo();
		}
		else {
			D.log("nocontain");
		}
	}

	/// <summary>
	/// @brief 全ての敵を敵リストから削除.
	/// </summary>
	public void delAllZombie() {
		// Unlike removeEnemy, this despawns immediately and does not add to catchenemy or
		// listSaveWave.
		for(int i = 0 ; i < m_listEnemy.Count ; ++ i) {
			if(pool.IsSpawned(m_listEnemy[i].transform)) {
				pool.Despawn(m_listEnemy[i].transform, 0f);
			}
			m_listEnemy[i].setDie();
			Destroy(m_listEnemy[i]);
		}
		m_listEnemy.Clear();
	}

	public void bombdamage(float fDamage) {
		// The loop runs backward, so if skilldamage removes the current enemy from the list, no
		// remaining enemy is skipped.
		for(int i = m_listEnemy.Count - 1 ; i >= 0 ; -- i) {
			m_listEnemy[i].skilldamage(fDamage);
		}
	}

	/// <summary>
	/// @brief 敵のタイプを取得.
	/// </summary>
	public bool isContainEnemy(string strName) {
		for(int i = 0 ; i < m_listEnemy.Count ; ++ i) {
			if(strName == m_listEnemy[i].enemyName) {
				return true;
			}
		}
		return false;
	}
	#endregion
	#endregion
}

/// <summary>
/// @class gamewave ゲーム内のWaveデータ
/// </summary>
public class gamewave {
	/// <summary>
	/// レベル.
	/// </summary>
	public int lv {
		// setData fills this with the game level plus the current chapter stage's level.
		get;
		set;
	}

	/// <summary>
	/// Waveの何週目においての敵の更新か.
	/// </summary>
	public int wave {
		get;
		set;
	}

	/// <summary>
	/// 敵の名前
	/// </summary>
	public string name {
		get;
		set;
	}

	/// <summary>
	/// 敵の生成される時間
	/// </summary>
	public float time {
		// Seconds after the wave timer starts. onUpdate spawns the entry once m_fTime is strictly
		// greater than this value.
		get;
		set;
	}

	/// <summary>
	/// 敵の生成される位置
	/// </summary>
	public string pos {
		get;
		set;
	}

	/// <summary>
	/// 敵の速度
	/// </summary>
	public float speed {
		// This already includes the stage speed multiplier and defaults to 1 when the row gives 0.
		get;
		set;
	}

	/// <summary>
	/// 敵のサイズ
	/// </summary>
	public float size {
		get;
		set;
	}
}
