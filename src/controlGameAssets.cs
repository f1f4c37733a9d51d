/*
 * Loads and pools the game's visual effects, sounds and enemy projectiles. loadAsset starts
 * asynchronous loads of named prefabs and sound clips, each batch counting its finished loads, and
 * refScnGame.isCompleteAsset is set only once both batches are done. Gun effects are loaded per
 * selected gun into dicGunEffect, then instantiated into fixed-size pools keyed by the prefab's
 * Transform. Spawn, SpawnSize and SpawnTrail activate the first idle instance, and effSpawn and
 * effSpawnTrail deactivate themselves, which returns them to their pool. Enemy projectiles come
 * from a separate pool of seven.
 */
using UnityEngine;
using System.Collections.Generic;

public class controlGameAssets : baseGameObject 
{
	
	//이팩트가 있는 에셋
	private Dictionary<string,GameObject> dicAsset = new Dictionary<string, GameObject>();
	//게임의 소리 오브젝트
	private Dictionary<sfxGame,AudioSource> dicGame = new Dictionary<sfxGame, AudioSource>();
	//총구 이팩트
	private Dictionary<string,Transform> dicGunEffect = new Dictionary<string, Transform>();
	//이팩트 복사모음.
	private Dictionary<Transform,effSpawn[]> pooleffect = new Dictionary<Transform, effSpawn[]>();
	//이팩트 복사모음.
	private Dictionary<Transform,effSpawnTrail[]> poolProjecteffect = new Dictionary<Transform, effSpawnTrail[]>();


	//몬스터 총알
	private List<enemyfire> poolEnemyFire = new List<enemyfire>();
	

	/// <summary>
	/// Each flag is set by the last callback of its batch; whichever batch finishes second also
	/// sets refScnGame.isCompleteAsset.
	/// </summary>
	bool isCompleteAsset{get;set;}
	bool isCompleteSound{get;set;}
	public void loadAsset()
	{	
		isCompleteAsset = false;
		isCompleteSound = false;
		loadAssetData();
		loadSound();

		// initEffect must run before loadGunEffect, which looks up prefabs in dicGunEffect by
		// effect name.
		initEffect();
		Dictionary<int,modelgun> dicSelect = m_sUserInfo.dicSelectGun;	
		loadGunEffect(dicSelect);		
		
		loadEnemyFire();
	}
	void loadEnemyFire()
	{
		GameObject go = Resources.Load("game/assets/effect/enemyfire") as GameObject;
		// Seven projectiles exist at once; spawnEnemyFire drops a shot when none is idle.
		for(int cnt = 0 ; cnt < 7 ; cnt++)
		{
			GameObject oTemp = GameObject.Instantiate(go);
			enemyfire e = oTemp.AddComponent<enemyfire>();
			poolEnemyFire.Add(e);
		}
	}
	void initEffect()
	{
		// Reads six gun slots and loads each distinct muzzle, trail and impact prefab once; the
		// name is the key, so guns sharing an effect share one prefab.
		for(int i=0; i < 6 ; ++i)
		{
			modelgun sGun = m_sUserInfo.getSelectGun(i);
			if(null == sGun) continue;
			if(false == dicGunEffect.ContainsKey(sGun.effmuzzle))
			{
				GameObject go = Resources.Load("game/gun/effect/" + sGun.effmuzzle) as GameObject;
				dicGunEffect.Add(sGun.effmuzzle,go.transform);
			}
			if(false == dicGunEffect.ContainsKey(sGun.efftrail))
			{
				GameObject go = Resources.Load("game/gun/effect/" + sGun.efftrail) as GameObject;
				dicGunEffect.Add(sGun.efftrail,go.transform);
			}
			if(false == dicGunEffect.ContainsKey(sGun.effimpact))
			{
				GameObject go = Resources.Load("game/gun/effect/" + sGun.effimpact) as GameObject;
				dicGunEffect.Add(sGun.effimpact,go.transform);
			}
		}
	}
	void destroyGunEffect()
	{
		// Destroys every pooled instance of each known prefab and empties both pools so
		// loadGunEffect can rebuild them for a new gun selection; the prefabs in dicGunEffect stay
		// loaded.
		foreach(var iter in dicGunEffect)
		{
			if(true == pooleffect.ContainsKey(iter.Value))
			{
				effSpawn[] eff = pooleffect[iter.Value];
				for(int i = 0 ; i < eff.Length ; i++)
				{
					Destroy(eff[i].gameObject);
				}
			}
			if(true == poolProjecteffect.ContainsKey(iter.Value))
			{
				effSpawnTrail[] eff = poolProjecteffect[iter.Value];
				for(int i = 0 ; i < eff.Length ; i++)
				{
					Destroy(eff[i].gameObject);
				}
			}
		}
		pooleffect.Clear();
		poolProjecteffect.Clear();
	}
	public void loadGunEffect(Dictionary<int,modelgun> dicSelectGun)
	{
		destroyGunEffect();
		int loadeffcnt = 5;
		// Only slots 0 and 1 get pools, and both keys must be present in dicSelectGun or the
		// indexer throws; a null entry is skipped.
		for(int i=0; i < 2 ; ++i)
		{
			modelgun sGun = dicSelectGun[i];
			if(null == sGun) continue;

			// Each pool gets ten instances, so at most ten copies of one effect are visible at a
			// time.
			loadeffcnt = 10;
			if(false == pooleffect.ContainsKey(dicGunEffect[sGun.effmuzzle]))
			{
				effSpawn[] eff = new effSpawn[loadeffcnt];
				for(int count = 0 ; count < loadeffcnt ; count++)
				{
					Transform oTemp = GameObject.Instantiate(dicGunEffect[sGun.effmuzzle]);
					effSpawn e = oTemp.gameObject.AddComponent<effSpawn>();
					oTemp.gameObject.SetActive(false);
					// Instances start inactive under this object; inactive means available.
					oTemp.parent = transform;
					eff[count] = e;
				}
				pooleffect.Add(dicGunEffect[sGun.effmuzzle],eff);
			}

			if(false == poolProjecteffect.ContainsKey(dicGunEffect[sGun.efftrail]))
			{
				effSpawnTrail[] eff = new effSpawnTrail[loadeffcnt];
				for(int count = 0 ; count < loadeffcnt ; count++)
				{
					Transform oTemp = GameObject.Instantiate(dicGunEffect[sGun.efftrail]);
					effSpawnTrail e = oTemp.gameObject.AddComponent<effSpawnTrail>();
					oTemp.gameObject.SetActive(false);
					oTemp.parent = transform;
					eff[count] = e;
				}
				poolProjecteffect.Add(dicGunEffect[sGun.efftrail],eff);
			}

			// Muzzle and impact pools share pooleffect, so if a gun uses the same prefab for both,
			// or two guns share one, the existing pool is reused rather than duplicated.
			if(false == pooleffect.ContainsKey(dicGunEffect[sGun.effimpact]))
			{
				effSpawn[] eff = new effSpawn[loadeffcnt];
				for(int count = 0 ; count < loadeffcnt ; count++)
				{
					Transform oTemp = GameObject.Instantiate(dicGunEffect[sGun.effimpact]);
					effSpawn e = oTemp.gameObject.AddComponent<effSpawn>();
					oTemp.gameObject.SetActive(false);
					oTemp.parent = transform;
					eff[count] = e;
				}
				pooleffect.Add(dicGunEffect[sGun.effimpact],eff);
			}
		}
	}

	void loadAssetData()
	{
		Dictionary<string,string> dicAssetName = new Dictionary<string, string>
		{
			{"blood","game/gun/effect/BloodSplatEffect"},
			{"skillbomb","game/assets/effect/explosion"},
			{"batbomb","game/assets/effect/batexplosion"},
			{"effslot","menu/assets/effgold"},
			{"earthspike","game/assets/effect/earthspike"},
			{"energyfire","game/assets/effect/energyfire"},
			{"enemyfire2","game/assets/effect/InfernoRocket"},
		};
		// The counter is shared by every callback through the closure; when it reaches the number
		// of entries, all seven prefabs are in dicAsset.
		int iLoadCnt = 0;
		foreach(var iter in dicAssetName)
		{
			string strKey = iter.Key;
			string strName = iter.Value;
			StartCoroutine(assetLoader.ILoadResources(strName, delegate(UnityEngine.Object asset) {
				iLoadCnt++;
				dicAsset.Add(strKey,asset as GameObject);

				if(dicAssetName.Count <= iLoadCnt)
				{
					isCompleteAsset = true;
					if(isCompleteAsset && isCompleteSound)
					{
						refScnGame.isCompleteAsset = true;
					}
				}
            }));
		}
	}

	void loadSound()
	{
		Dictionary<sfxGame,string> dicSoundName = new Dictionary<sfxGame, string>
		{
			{sfxGame.fire,"sound/game/gun/ak47"},
			{sfxGame.gunreload,"sound/game/gun/ak47reload"},
			{sfxGame.fireimpact,"sound/game/gun/fireimpact"},
			{sfxGame.headshot,"sound/game/eff/headshot"},
			{sfxGame.voiceheadshot,"sound/game/eff/voiceheadshot"},
			{sfxGame.damage,"sound/game/monster/damage"},
			{sfxGame.die,"sound/game/monster/die"},
			{sfxGame.flydie,"sound/game/monster/flydie"},
			{sfxGame.levelup,"sound/game/levelup"},
			{sfxGame.playerdamage,"sound/game/playerdamage"},
			{sfxGame.rockimpact,"sound/game/eff/rock"},
			{sfxGame.energylow,"sound/game/eff/energylow"},
			{sfxGame.ready1,"sound/game/ready/ready1"},
			{sfxGame.ready2,"sound/game/ready/ready2"},
			{sfxGame.ready3,"sound/game/ready/ready3"},
			{sfxGame.ready4,"sound/game/ready/ready4"},
			{sfxGame.ready5,"sound/game/ready/ready5"},
			{sfxGame.one,"sound/game/eff/Announcer1"},
			{sfxGame.two,"sound/game/eff/Announcer2"},
			{sfxGame.three,"sound/game/eff/Announcer3"},
			{sfxGame.bomb,"sound/game/eff/Bomb"},
			{sfxGame.metal,"sound/game/eff/bulletmetal"},
			{sfxGame.zombiestart1,"sound/game/monster/zombiestart1"},
			{sfxGame.zombiestart2,"sound/game/monster/zombiestart2"},
			{sfxGame.zombiestart3,"sound/game/monster/zombiestart3"},
		};
		int iLoadCnt = 0;

		foreach(var iter in dicSoundName)
		{
			sfxGame eTemp = iter.Key;
			string strName = iter.Value;

			StartCoroutine(assetLoader.ILoadResources(strName, delegate(UnityEngine.Object asset) {
				AudioClip ac = asset as AudioClip;
				iLoadCnt++;

				// Each clip gets its own AudioSource on this object, not looping and not playing
				// on awake, and callers hand that source to SoundManager to play it.
				AudioSource sAudio = gameObject.AddComponent<AudioSource>();
                sAudio.volume = 1.0f;
                sAudio.clip = ac ; 
                sAudio.loop = false; 
                sAudio.playOnAwake =  false ;
				
				dicGame.Add(eTemp,sAudio);				

				if(dicSoundName.Count <= iLoadCnt)
				{
					isCompleteSound = true;
					if(isCompleteAsset && isCompleteSound)
					{
						refScnGame.isCompleteAsset = true;
					}
				}
            }));
		}
	}
	
	public AudioSource getAudioSource(sfxGame eGame)
	{
		// Throws KeyNotFoundException if called before that sound's load callback has run.
		return dicGame[eGame];
	}
	public GameObject getAsset(string strName)
	{
		// Same rule: the name must be one of the keys in loadAssetData and already loaded.
		return dicAsset[strName];
	}

	public void spawnEnemyFire(Vector3 pos,Vector3 target,float damage,bool isOnShot)
	{
		// Takes the first projectile whose GameObject is inactive; if all seven are active the
		// shot is silently skipped.
		for(int index = 0 ; index < poolEnemyFire.Count ; index++)
		{
			if(false == poolEnemyFire[index].gameObject.activeSelf )
			{
				poolEnemyFire[index].setTarget(pos, target, damage , isOnShot);
				break;
			}
		}
	}

	public Transform Spawn(string strName,Vector3 pos ,Quaternion rot, Transform parent, float fTime)
	{
		// The name must be an effect of a gun pooled by loadGunEffect, otherwise a dictionary
		// lookup throws; returns null when every instance is active.
		Transform tTemp = dicGunEffect[strName];
		for(int index = 0 ; index < pooleffect[tTemp].Length ; index++)
		{
			if(false == pooleffect[tTemp][index].gameObject.activeSelf )
			{
				effSpawn tEffTemp = pooleffect[tTemp][index];
				tEffTemp.transform.parent = parent;
				tEffTemp.transform.position = pos;
				tEffTemp.transform.rotation = rot;
				tEffTemp.gameObject.SetActive(true);
				// effSpawn counts this time down and deactivates itself below zero.
				tEffTemp.time = fTime;
				return tEffTemp.transform;
			}
		}	
		return null;
	}
	public Transform SpawnSize(string strName,Vector3 pos ,Quaternion rot, Transform parent, float fTime ,float fSize)
	{
		Transform tTemp = dicGunEffect[strName];
		for(int index = 0 ; index < pooleffect[tTemp].Length ; index++)
		{
			if(false == pooleffect[tTemp][index].gameObject.activeSelf )
			{
				effSpawn tEffTemp = pooleffect[tTemp][index];
				// The instance must carry F3DRandomize; its scale range is set to within ten
				// percent of fSize, so fSize 2 gives 1.8 to 2.2.
				tEffTemp.gameObject.GetComponent<Forge3D.F3DRandomize>().MinScale = fSize*0.9f;
				tEffTemp.gameObject.GetComponent<Forge3D.F3DRandomize>().MaxScale = fSize*1.1f;
				
				tEffTemp.transform.parent = parent;
				tEffTemp.transform.position = pos;
				tEffTemp.transform.rotation = rot;
				tEffTemp.gameObject.SetActive(true);
				tEffTemp.time = fTime;
				return tEffTemp.transform;
			}
		}	
		return null;
	}
	
	public Transform SpawnTrail(string strName,Vector3 pos ,Quaternion rot, Transform parent, RaycastHit hit,modelgun sGun)
	{
		Transform tTemp = dicGunEffect[strName];
		for(int index = 0 ; index < poolProjecteffect[tTemp].Length ; index++)
		{
			if(false == poolProjecteffect[tTemp][index].gameObject.activeSelf )
			{
				effSpawnTrail tEffTemp = poolProjecteffect[tTemp][index];
				// Unlike SpawnSize, a trail without F3DRandomize keeps its scale.
				Forge3D.F3DRandomize randomTemp = tEffTemp.gameObject.GetComponent<Forge3D.F3DRandomize>();
				if(null != randomTemp)
				{
					randomTemp.MinScale = sGun.trailsize*0.9f;
					randomTemp.MaxScale = sGun.trailsize*1.1f;
				}
				
				tEffTemp.transform.parent = parent;
				tEffTemp.transform.position = pos;
				tEffTemp.transform.rotation = rot;
				tEffTemp.gameObject.SetActive(true);
				// Trails live at most two seconds; at 70 units per second one stops after about
				// 140 units even if it has not reached the hit point.
				tEffTemp.time = 2.0f;
				tEffTemp.hit = hit;
				return tEffTemp.transform;
			}
		}	
		return null;
	}
}


/// <summary>
/// Pooled effect that hides itself when its countdown drops below zero, freeing its slot for Spawn.
/// </summary>
public class effSpawn : MonoBehaviour
{
	public float time { get; set;}

	void Start()
	{
	}
	void Update()
	{
		time -= Time.deltaTime;
		if(0 > time)
		{
			gameObject.SetActive(false);
		}
	}
}
public class effSpawnTrail :baseGameObject
{
	/// <summary>
	/// The trail flies toward hit.point, the impact point passed in by SpawnTrail's caller.
	/// </summary>
	public RaycastHit hit { get; set;}
	public float time { get; set;}
	public float speed { get; set;}
	void Start()
	{
		// Start runs on first activation, before the first Update, so the speed is set in time.
		speed = 70.0f;
	}
	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position,hit.point,Time.deltaTime*speed);
		// Arrival or timeout both deactivate the trail, returning it to its pool.
		if(transform.position == hit.point)
		{
			gameObject.SetActive(false);
			return;
		}
		time -= Time.deltaTime;
		if(0 > time)
		{
			gameObject.SetActive(false);
		}
	}
}
