// Stand-in for the Unity engine's built-in components and assets (UnityEngine): they keep what is set
// on them; there is no physics simulation, animation or sound.
namespace UnityEngine {
	public class Collider : Component {
		bool m_bEnabled = true;
		public bool enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves the full motion with no collision and counts any move that doesn't rise as
		/// grounded; Unity's CharacterController stops at colliders.
		/// </summary>
		public void Move(Vector3 motion) {
			transform.position = transform.position + motion;
			isGrounded = motion.y <= 0f;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; }
		Vector3 m_force;

		public void AddForce(Vector3 force) { m_force = m_force + force; }
	}

	public class Animator : Behaviour {
		string m_state;
		string m_trigger;

		public void Play(string stateName) { m_state = stateName; }
		public void SetTrigger(string name) { m_trigger = name; }
	}

	public class Material : Object {
		public Color color { get; set; }
	}

	public class Renderer : Component {
		Material m_material;
		public Material material { get { return m_material ?? (m_material = new Material()); } }

		internal override Component copy() {
			Renderer c = (Renderer)base.copy();
			c.m_material = null;
			return c;
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume { get; set; }
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; }
		bool m_bPlaying;

		public void Play() { m_bPlaying = true; }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}
}
