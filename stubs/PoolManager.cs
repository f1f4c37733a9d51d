// Stand-in for the PoolManager plug-in (PathologicalGames): pools of instances per prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static SpawnPoolsDict Pools { get; } = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict {
		Dictionary<string, SpawnPool> m_dicPool = new Dictionary<string, SpawnPool>();

		// a pool made again under the same name replaces the old one
		public SpawnPool Create(string poolName) {
			SpawnPool pool = new SpawnPool(poolName);
			m_dicPool[poolName] = pool;
			return pool;
		}
	}

	public class SpawnPool {
		List<PrefabPool> m_listPrefabPool = new List<PrefabPool>();
		public Transform group { get; private set; }

		public SpawnPool(string poolName) {
			group = new GameObject(poolName + "Pool").transform;
		}

		public void CreatePrefabPool(PrefabPool prefabPool) {
			m_listPrefabPool.Add(prefabPool);
			for(int i = 0 ; i < prefabPool.preloadAmount ; ++i) {
				Transform t = Object.Instantiate(prefabPool.prefab);
				t.gameObject.SetActive(false);
				t.parent = group;
				prefabPool.m_listDespawned.Add(t);
			}
		}

		// reuses a despawned instance, or makes one; at the limit, FIFO despawns the oldest
		public Transform Spawn(Transform prefab) {
			PrefabPool pp = m_listPrefabPool.Find(p => p.prefab == prefab);
			if(pp == null) {
				pp = new PrefabPool(prefab);
				m_listPrefabPool.Add(pp);
			}
			Transform t;
			if(pp.m_listDespawned.Count > 0) {
				t = pp.m_listDespawned[0];
				pp.m_listDespawned.RemoveAt(0);
			} else if(pp.limitInstances && pp.m_listSpawned.Count >= pp.limitAmount) {
				if(!pp.limitFIFO) return null;
				t = pp.m_listSpawned[0];
				pp.m_listSpawned.RemoveAt(0);
			} else {
				t = Object.Instantiate(prefab);
				t.parent = group;
			}
			t.gameObject.SetActive(true);
			pp.m_listSpawned.Add(t);
			return t;
		}

		public void Despawn(Transform instance, float seconds) {
			Engine.after(seconds, () => {
				foreach(PrefabPool pp in m_listPrefabPool) {
					if(pp.m_listSpawned.Remove(instance)) {
						instance.gameObject.SetActive(false);
						instance.parent = group;
						pp.m_listDespawned.Add(instance);
					}
				}
			});
		}

		public bool IsSpawned(Transform instance) {
			return m_listPrefabPool.Exists(p => p.m_listSpawned.Contains(instance));
		}
	}

	public class PrefabPool {
		internal List<Transform> m_listSpawned = new List<Transform>();
		internal List<Transform> m_listDespawned = new List<Transform>();
		public Transform prefab { get; private set; }
		public int preloadAmount { get; set; }
		/// <summary>
		/// The cull settings are stored here but never used, so despawned instances are kept for
		/// good; PoolManager's own pools destroy despawned instances above cullAbove after
		/// cullDelay when cullDespawned is set.
		/// </summary>
		public bool cullDespawned { get; set; }
		public int cullAbove { get; set; }
		public int cullDelay { get; set; }
		public bool limitInstances { get; set; }
		public int limitAmount { get; set; }
		public bool limitFIFO { get; set; }

		public PrefabPool(Transform prefab) {
			this.prefab = prefab;
		}
	}
}
