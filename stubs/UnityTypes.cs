// Stand-in for the Unity engine's value types and static services (UnityEngine): real arithmetic,
// no device behind them.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			if(m <= maxDistanceDelta || m == 0f) return target;
			return current + d / m * maxDistanceDelta;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// equal when closer than 1e-5, as in Unity
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }

		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static Color operator *(Color a, float b) { return new Color(a.r * b, a.g * b, a.b * b, a.a * b); }
	}

	public static class Mathf {
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Random {
		static System.Random s_rand = new System.Random();

		/// <summary>
		/// Seeding makes a run repeatable, but System.Random is not Unity's generator, so one seed
		/// yields other values than it would in Unity.
		/// </summary>
		public static void InitState(int seed) { s_rand = new System.Random(seed); }

		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_rand.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				} while(v.magnitude > 1f);
				return v;
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 with no setter, whereas Unity's fixedDeltaTime starts at 0.02 but can be
		/// assigned.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum SystemLanguage { English, Korean, Unknown }

	public static class Application {
		public static SystemLanguage systemLanguage {
			get {
				// Only Korean and English are recognised and every other culture gives Unknown,
				// while Unity reports languages such as French or German by name.
				string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return code == "ko" ? SystemLanguage.Korean : code == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
	}

	// a device: a headless run has nothing to shake
	public static class Handheld {
		public static void Vibrate() { }
	}

	public struct RaycastHit {
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
	}

	// no world geometry in the headless scene, so a ray hits nothing
	public static class Physics {
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return new RaycastHit[0]; }
	}

	public struct LayerMask {
		static readonly string[] s_arrLayer = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "enemy" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(s_arrLayer, layerName); }
	}
}
