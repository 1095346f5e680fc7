using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as the example does, and reads what the player would see
public class Play {
	protected StringWriter log = new StringWriter();

	public Play () {
		System.Console.SetOut(log);
		Device.Tilt(0);
		PlayerPrefs.SetInt("sfxOff", 0);
	}

	protected static GameObject Find (string path) {
		return GameObject.Find(path);
	}

	protected static T Get<T> (string path) where T : Component {
		return Find(path).GetComponent(typeof(T)) as T;
	}

	// The car's body: the traffic car, or the obstacles car's Armature
	protected static Transform Body () {
		return (Find("Car/Armature") ?? Find("Car")).transform;
	}

	protected static int Speed () {
		CarController cc = Get<CarController>("Car");
		return cc ? cc.currSpeed : Get<CarController1>("Car").currSpeed;
	}

	protected static string Text (string path) {
		return Get<TextMesh>(path).text;
	}

	// The car's StarCollect or StarCollect1
	protected static dynamic Stars (string level) {
		return Body().GetComponent(level == "traffic" ? typeof(StarCollect) : typeof(StarCollect1));
	}

	// Loads the level and taps to start
	protected static void Start (string level, int seed = 1) {
		Device.Load(level, seed);
		Device.Tap();
	}

	// An enemy car or an obstacle onto the car
	protected static void Crash (string level) {
		MoveOnto(Find(level == "traffic" ? "Enemy1" : "Obstacle"), Body());
	}

	// Puts the object where the other one is, for the next physics step
	protected static void MoveOnto (GameObject obj, Transform target, float dz = 0) {
		obj.transform.position = target.position + new Vector3(0, 0, dz);
		Device.Wait(0.05f);
	}
}
