// Stand-in for the Unity engine (UnityEngine.dll): the player loop that the host steps, level
// loading through builders that the host registers, the device that the host sets, and the
// engine's static services. No physics beyond overlapping boxes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// One frame a step, 60 a second: Start, FixedUpdate with trigger checks every 0.02 s of
	// scaled time, Update, coroutines and InvokeRepeating, then level loads
	public static class PlayerLoop {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now, fixedNow;
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// A coroutine, or a method that InvokeRepeating calls
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double at;
			public float rate;
		}

		public static void Frame () {
			float frame = Time.timeScale / 60;
			now += frame;
			while (fixedNow + 0.02 <= now + 1e-6) {
				fixedNow += 0.02;
				Time.deltaTime = 0.02f;
				Send("FixedUpdate");
				Triggers();
			}
			Time.deltaTime = frame;
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.Dead || (r.routine != null && !r.owner.gameObject.activeInHierarchy)) routines.Remove(r);
				else if (r.at <= now + 1e-6) {
					if (r.routine != null) {
						routines.Remove(r);
						Resume(r.owner, r.routine);
					} else {
						r.at += r.rate;
						Call(r.owner, r.method, null);
					}
				}
			}
			Application.EndOfFrame();
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.Dead);
		}

		private static void Send (string message) {
			MonoBehaviour[] live = components.OfType<MonoBehaviour>().Where(b => !b.Dead && b.gameObject.activeInHierarchy).ToArray();
			foreach (MonoBehaviour b in live) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in live) if (!b.Dead && b.gameObject.activeInHierarchy) Call(b, message, null);
		}

		// Colliders that start to overlap get OnTriggerEnter, then OnTriggerStay while they overlap
		private static void Triggers () {
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			Collider[] all = components.OfType<Collider>().ToArray();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					if (!a.Live || !b.Live || !a.Overlaps(b)) continue;
					overlapping.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					a.gameObject.SendMessage(message, b);
					b.gameObject.SendMessage(message, a);
				}
			}
			touching = overlapping;
		}

		// A message is any method of that name; one that returns IEnumerator runs as a coroutine
		internal static void Call (Component c, string name, object value) {
			MonoBehaviour b = c as MonoBehaviour;
			MethodInfo m = b == null ? null : c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			IEnumerator routine = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
			if (routine != null) b.StartCoroutine(routine);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, routine = routine, at = now + (wait == null ? 0 : wait.seconds) });
		}

		internal static IEnumerable<Collider> Colliders () {
			return components.OfType<Collider>().Where(c => c.Live);
		}
	}

	public static class Application {
		// The host registers a builder for each level in the build
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static string loadedLevelName;
		private static List<(string, bool)> pending = new List<(string, bool)>();

		public static void LoadLevel (string name) {
			pending.Add((name, false));
		}

		public static void LoadLevelAdditive (string name) {
			pending.Add((name, true));
		}

		// At the end of the frame: all but DontDestroyOnLoad objects go, then the level is built
		internal static void EndOfFrame () {
			(string, bool)[] loads = pending.ToArray();
			pending.Clear();
			foreach ((string name, bool additive) in loads) {
				if (!levels.ContainsKey(name)) {
					Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
					continue;
				}
				if (!additive) {
					foreach (GameObject go in PlayerLoop.objects) if (!go.keep && go.transform.parent == null) Object.Destroy(go);
					loadedLevelName = name;
				}
				levels[name]();
			}
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;

		public static float time { get { return (float)PlayerLoop.now; } }
	}

	// The device: the host sets it
	public static class Input {
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButtonUp;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseButtonUp;
		}
	}

	public static class Screen {
		public static int width = 640, height = 960;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	// In memory for the process
	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Physics {
		// Over all colliders, each box grown by the radius; a box around the start is not counted
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			return PlayerLoop.Colliders().Any(c => c.Hits(ray, radius, distance) && !c.Hits(ray, radius, 0));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Random {
		private static System.Random random = new System.Random(0);

		public static int seed { set { random = new System.Random(value); } }

		// max excluded
		public static int Range (int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0, 1);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return current < target ? System.Math.Min(current + maxDelta, target) : System.Math.Max(current - maxDelta, target);
		}

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp (int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}
	}
}
