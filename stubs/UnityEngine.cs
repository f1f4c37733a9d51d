// Stand-in for the Unity engine's object model (UnityEngine): a plain headless scene of GameObjects,
// components and a frame loop (Engine.Tick) that the host calls. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool m_bDestroyed;
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object {
			GameObject go = original as GameObject ?? ((Component)(object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = go.copy(null, map);
			copy.wake();
			return (T)map[original];
		}

		/// <summary>
		/// Takes effect at once here; Unity destroys the object only at the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if(obj == null) return;
			obj.destroy();
		}

		public static void Destroy(Object obj, float t) {
			Engine.after(t, () => Destroy(obj));
		}

		internal virtual void destroy() { m_bDestroyed = true; }

		// a destroyed object equals null, as in Unity
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.m_bDestroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_bDestroyed;
			if(aNull || bNull) return aNull == bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object {
		internal List<Component> m_listComponent = new List<Component>();
		public Transform transform { get; private set; }
		public string tag { get; set; }
		public int layer { get; set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool isInScene) {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			m_listComponent.Add(transform);
			if(isInScene) Engine.s_listScene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			bool isEnable = value && !activeSelf;
			activeSelf = value;
			if(isEnable) callTree("OnEnable");
		}

		/// <summary>
		/// Awake runs here even on an inactive object; Unity puts off Awake until the object is
		/// activated.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			T c = attach<T>(typeof(T));
			Engine.call(c, "Awake");
			if(activeInHierarchy) Engine.call(c, "OnEnable");
			return c;
		}

		internal T attach<T>(Type t) where T : Component {
			T c = (T)Activator.CreateInstance(t, true);
			c.gameObject = this;
			m_listComponent.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach(Component c in m_listComponent) {
				if(c is T t) return t;
			}
			return default(T);
		}

		internal void collect<T>(List<T> list) {
			foreach(Component c in m_listComponent) {
				if(c is T t) list.Add(t);
			}
			foreach(Transform child in transform.m_listChild) child.gameObject.collect(list);
		}

		internal GameObject copy(Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(name, true);
			map[this] = go;
			go.tag = tag;
			go.layer = layer;
			go.activeSelf = activeSelf;
			go.transform.copyFrom(transform);
			map[transform] = go.transform;
			for(int i = 1 ; i < m_listComponent.Count ; ++i) {
				Component c = m_listComponent[i].copy();
				c.gameObject = go;
				go.m_listComponent.Add(c);
				map[m_listComponent[i]] = c;
			}
			if(parent != null) go.transform.setParent(parent, false);
			foreach(Transform child in transform.m_listChild) child.gameObject.copy(go.transform, map);
			return go;
		}

		internal void wake() {
			List<Component> list = new List<Component>();
			collect(list);
			foreach(Component c in list) Engine.call(c, "Awake");
			if(activeInHierarchy) callTree("OnEnable");
		}

		void callTree(string method) {
			List<Component> list = new List<Component>();
			collect(list);
			foreach(Component c in list) {
				if(c.gameObject.activeInHierarchy) Engine.call(c, method);
			}
		}

		internal override void destroy() {
			if(m_bDestroyed) return;
			base.destroy();
			Engine.s_listScene.Remove(this);
			foreach(Component c in m_listComponent) c.m_bDestroyed = true;
			foreach(Transform child in transform.m_listChild.ToArray()) child.gameObject.destroy();
			if(transform.parentTransform != null) transform.parentTransform.m_listChild.Remove(transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() {
			T[] list = GetComponentsInChildren<T>();
			return list.Length > 0 ? list[0] : default(T);
		}

		/// <summary>
		/// Includes components on inactive children; Unity's GetComponentsInChildren skips them
		/// unless includeInactive is true.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			gameObject.collect(list);
			return list.ToArray();
		}

		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		// a copy for Instantiate; components holding objects of their own copy those too
		internal virtual Component copy() {
			// The shallow copy leaves fields that point into the copied tree pointing at the
			// originals; Unity's Instantiate repoints such references to the copies.
			Component c = (Component)MemberwiseClone();
			c.m_bDestroyed = false;
			return c;
		}

		internal override void destroy() {
			base.destroy();
			gameObject.m_listComponent.Remove(this);
		}
	}

	public class Behaviour : Component {
		bool m_bEnabled = true;
		/// <summary>
		/// Changing enabled sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool m_bStarted;

		/// <summary>
		/// Steps once now and once per frame after, ignoring what the routine yields, so a
		/// WaitForSeconds lasts one frame; Unity honours the yield instruction and returns a
		/// Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if(routine.MoveNext()) {
				Engine.everyFrame(dt => m_bDestroyed || !routine.MoveNext());
			}
		}

		internal override Component copy() {
			MonoBehaviour c = (MonoBehaviour)base.copy();
			c.m_bStarted = false;
			return c;
		}
	}

	// translation-only hierarchy: position is world, localPosition is relative to the parent's position
	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> m_listChild = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Vector3 localEulerAngles { get; set; }

		internal Transform() {
			localScale = Vector3.one;
		}

		/// <summary>
		/// Ignores the parent's rotation and scale: world position is parent position +
		/// localPosition, whereas Unity applies both.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Kept apart from localEulerAngles, so setting one leaves the other unchanged, unlike
		/// Unity.
		/// </summary>
		public Quaternion rotation { get; set; }

		public Transform parent {
			get { return parentTransform; }
			set { setParent(value, true); }
		}

		public int childCount { get { return m_listChild.Count; } }
		public Transform GetChild(int index) { return m_listChild[index]; }

		internal void setParent(Transform value, bool isKeepWorld) {
			Vector3 world = position;
			if(parentTransform != null) parentTransform.m_listChild.Remove(this);
			parentTransform = value;
			if(value != null) value.m_listChild.Add(this);
			if(isKeepWorld) position = world;
		}

		internal void copyFrom(Transform t) {
			localPosition = t.localPosition;
			localScale = t.localScale;
			localEulerAngles = t.localEulerAngles;
			rotation = t.rotation;
		}

		// turns the euler angles toward the point (yaw about y, pitch about x)
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI);
			localEulerAngles = new Vector3(pitch, yaw, 0f);
		}

		public void LookAt(Transform target) { LookAt(target.position); }
	}

	// the host's side of the engine: one call of Tick is one frame
	public static class Engine {
		internal static List<GameObject> s_listScene = new List<GameObject>();
		static List<Func<float, bool>> s_listWork = new List<Func<float, bool>>();
		static Dictionary<(Type, string), MethodInfo> s_dicMethod = new Dictionary<(Type, string), MethodInfo>();

		public static void Tick(float deltaTime) {
			Time.deltaTime = deltaTime;
			GameObject[] list = s_listScene.ToArray();
			run(list, true);
			run(list, false);
			foreach(Func<float, bool> work in s_listWork.ToArray()) {
				if(work(deltaTime)) s_listWork.Remove(work);
			}
		}

		// ends the scene: every live object is destroyed and pending work dropped
		public static void Clear() {
			foreach(GameObject go in s_listScene.ToArray()) Object.Destroy(go);
			s_listWork.Clear();
		}

		static void run(GameObject[] list, bool isUpdate) {
			foreach(GameObject go in list) {
				foreach(Component c in go.m_listComponent.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if(mb == null || !mb.enabled || !go.activeInHierarchy) continue;
					if(isUpdate) {
						if(!mb.m_bStarted) {
							mb.m_bStarted = true;
							call(mb, "Start");
						}
						if(mb == null || !go.activeInHierarchy) continue;
						call(mb, "Update");
					} else {
						call(mb, "LateUpdate");
					}
				}
			}
		}

		internal static void everyFrame(Func<float, bool> work) { s_listWork.Add(work); }

		internal static void after(float t, Action action) {
			if(t <= 0f) {
				action();
				return;
			}
			everyFrame(dt => {
				t -= dt;
				if(t > 0f) return false;
				action();
				return true;
			});
		}

		// a message such as Update, found by name through the base classes, private ones included
		internal static void call(Component c, string method) {
			Type t = c.GetType();
			if(!s_dicMethod.TryGetValue((t, method), out MethodInfo mi)) {
				for(Type b = t ; mi == null && b != null && b != typeof(Component) ; b = b.BaseType) {
					mi = b.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				}
				s_dicMethod[(t, method)] = mi;
			}
			if(mi != null) ((Action)mi.CreateDelegate(typeof(Action), c))();
		}
	}
}
