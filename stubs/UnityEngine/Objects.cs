// Stand-in for the Unity engine (UnityEngine.dll): objects, their hierarchy and components, with
// only the members that the game's scripts and the example call. No rendering.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool Dead { get { return destroyed; } }

		public static void Destroy (Object obj) {
			// Marks the object dead at once, so its bool test fails immediately, whereas Unity
			// delays destruction until after the current update loop.
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) foreach (Transform child in go.transform.children) Destroy(child.gameObject);
		}

		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.keep = true;
		}

		// False for null or destroyed, as in Unity
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.Dead;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true, keep;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent(typeof(Transform)) as Transform;
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active {
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive (bool value) {
			// Only sets the flag, whereas Unity also sends OnEnable or OnDisable to the
			// behaviours.
			activeSelf = value;
		}

		public void SetActiveRecursively (bool value) {
			SetActive(value);
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
		}

		// Awake runs at once
		public Component AddComponent (System.Type type) {
			Component c = System.Activator.CreateInstance(type) as Component;
			c.gameObject = this;
			components.Add(c);
			PlayerLoop.components.Add(c);
			PlayerLoop.Call(c, "Awake", null);
			return c;
		}

		public Component GetComponent (System.Type type) {
			return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		// Calls the method of that name, public or not, on every behaviour of the object
		public void SendMessage (string methodName, object value = null) {
			// A missing receiver is silently ignored here, unlike Unity, which logs an error by
			// default.
			foreach (Component c in components.ToArray()) PlayerLoop.Call(c, methodName, value);
		}

		// Active objects only; "Car/Armature" is a path
		public static GameObject Find (string name) {
			string[] names = name.Split('/');
			foreach (GameObject go in PlayerLoop.objects) {
				if (go.name != names[0] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				for (int i = 1; t != null && i < names.Length; i++) t = t.FindChild(names[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return PlayerLoop.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
	}

	public class Component : Object {
		public GameObject gameObject;

		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent (System.Type type) {
			return gameObject.GetComponent(type);
		}

		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	// Parents are not rotated or scaled: position is the parent's position plus localPosition
	public class Transform : Component {
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Transform parent {
			get { return parentTransform; }
			// Keeps localPosition, so the world position changes, unlike Unity's parent setter,
			// which keeps the world position.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 forward {
			get {
				Quaternion q = rotation;
				return new Vector3(2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y));
			}
		}

		public void Translate (Vector3 translation) {
			localPosition = localPosition + translation;
		}

		public Transform FindChild (string name) {
			return children.Find(t => t.name == name && !t.Dead);
		}
	}

	public class MonoBehaviour : Component {
		public bool useGUILayout = true;
		internal bool started;

		// Runs to the first yield at once, then from the player loop
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume(this, routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			PlayerLoop.routines.Add(new PlayerLoop.Routine { owner = this, method = methodName, at = PlayerLoop.now + time, rate = repeatRate });
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
