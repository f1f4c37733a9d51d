using UnityEngine;

/// <summary>
/// @class Singleton
/// @brief Finds or creates the one object of T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T m_instance;

	public static T Instance {
		get {
			if(m_instance == null) {
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return m_instance;
		}
	}

	/// @brief set before the subclass loads anything
	protected virtual void Awake() {
		m_instance = this as T;
	}
}
