// Stand-in for the Unity engine (UnityEngine.dll): the built-in components and value types that
// the game's scripts use. Sound, particles and animation log one line when played.
namespace UnityEngine {
	// An axis-aligned box of the given size at its transform's position
	public class Collider : Component {
		public bool enabled = true;
		public Vector3 size;

		internal bool Live { get { return enabled && !Dead && gameObject.activeInHierarchy; } }

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 s = size + other.size;
			return System.Math.Abs(d.x) * 2 < s.x && System.Math.Abs(d.y) * 2 < s.y && System.Math.Abs(d.z) * 2 < s.z;
		}

		/// <summary>
		/// hitInfo is always empty here, unlike Unity, which fills in the hit point and distance.
		/// </summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			return Live && Hits(ray, 0, maxDistance);
		}

		// Whether the ray meets the box grown by grow within maxDistance
		internal bool Hits (Ray ray, float grow, float maxDistance) {
			Vector3 centre = transform.position;
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i] - centre[i], d = ray.direction[i], half = size[i] / 2 + grow;
				if (d == 0) {
					if (System.Math.Abs(o) > half) return false;
					continue;
				}
				float t1 = (-half - o) / d, t2 = (half - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far;
		}
	}

	// Orthographic: one screen pixel is one unit, the screen's centre at the camera's x,y
	public class Camera : Component {
		public static Camera main {
			// With no object tagged MainCamera, this throws, unlike Unity, which returns null.
			get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Camera)) as Camera; }
		}

		/// <summary>
		/// Always casts along +z from the camera's z and ignores position.z, unlike Unity, which
		/// uses the camera's projection.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + position.x - Screen.width / 2, p.y + position.y - Screen.height / 2, p.z), Vector3.forward);
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;

		public void Play () {
			Debug.Log("sound: " + clip.name + " (pitch " + pitch.ToString("0.0") + ")");
		}

		public void Stop () {
			Debug.Log("sound stopped on " + name);
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log("sound: " + clip.name);
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class Material : Object {
		public Material (string name) {
			this.name = name;
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class ParticleEmitter : Component {
		public void Emit () {
			Debug.Log("particles: " + name);
		}
	}

	public class Animation : Component {
		public bool enabled = true;
		public bool isPlaying;

		public void CrossFade (string animation, float fadeLength) {
			isPlaying = true;
			Debug.Log("animation: " + animation + " on " + name);
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2(0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals (object other) { return other is Vector2 && this == (Vector2)other; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode(); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here, whereas Unity throws for indices outside 0 to
		/// 2.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
	}

	public struct Color {
		/// <summary>
		/// A default all-zero colour here, unlike Unity's cyan of (0, 1, 1, 1).
		/// </summary>
		public static Color cyan = new Color();
	}

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum ScreenOrientation { Portrait }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}
