/*
 * Runs the game without a screen, from console commands. Device loads a level and turns each tap,
 * click, tilt and wait into input values and steps of PlayerLoop.Frame. Main reads lines from
 * standard input until it ends and calls Device for each one. Input values stay as set between
 * commands, so a tilt lasts until the next tilt, while a tap or click clears itself after two
 * frames. After each wait, a status line is printed, built from the scene's objects found by name
 * or path.
 */
using System.Globalization;
using UnityEngine;

//
// The host's part: loads a level, steps the engine 60 frames a second and plays the device
//
public static class Device {
	public static void Load (string level, int seed) {
		// Builders must be registered before the load, which looks them up by name. The frame
		// stepped afterwards runs the queued load, so the scene exists when Load returns.
		Scenes.Register();
		Random.seed = seed;
		Application.LoadLevel(level);
		PlayerLoop.Frame();
	}

	// A finger touches the screen point and lifts on the next frame
	public static void Tap (float x = 320, float y = 480) {
		// The defaults 320, 480 are the centre of the 640 by 960 screen. The touch is Began for
		// one frame and Ended for the next, and then it is gone.
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
		PlayerLoop.Frame();
		Input.touches[0].phase = TouchPhase.Ended;
		PlayerLoop.Frame();
		Input.touches = new Touch[0];
	}

	// The same with the mouse
	public static void Click (float x = 320, float y = 480) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = true;
		PlayerLoop.Frame();
		Input.mouseButtonDown = false;
		Input.mouseButtonUp = true;
		PlayerLoop.Frame();
		Input.mouseButtonUp = false;
	}

	// The device stays tilted sideways until the next tilt
	public static void Tilt (float x) {
		Input.acceleration = new Vector3(x, 0, 0);
	}

	public static void Wait (float seconds) {
		// The frame count is seconds times 60, rounded: wait 0.5 steps 30 frames, and wait 0.01
		// still steps one. Each frame advances timeScale/60 of game time.
		for (int i = 0; i < System.Math.Round(seconds * 60); i++) PlayerLoop.Frame();
	}

	public static string Status () {
		// The traffic scene has no Armature child, so body falls back to the car itself.
		GameObject car = GameObject.Find("Car"), body = GameObject.Find("Car/Armature") ?? car;
		CarController cc = car.GetComponent(typeof(CarController)) as CarController;
		int speed = cc ? cc.currSpeed : (car.GetComponent(typeof(CarController1)) as CarController1).currSpeed;
		string status = string.Format(CultureInfo.InvariantCulture, "t {0:0.00}  x {1:0.0}  z {2:0}  speed {3}  |  ",
			Time.time, body.transform.position.x, car.transform.position.z, speed);
		status += GameObject.Find("HUD") ? "distance " + Text("HUD/Distance") + "  stars " + Text("HUD/Stars") + "  " + Text("HUD/Multiplier") + "  best " + Text("HUD/Best") : "HUD hidden";
		if (GameObject.Find("TapToStart")) status += "  |  tap to start";
		if (GameObject.Find("Tutorial")) status += "  |  tutorial";
		if (GameObject.Find("PauseMenu")) status += "  |  pause menu, time scale " + Time.timeScale;
		if (Text("Results/Distance") != "") {
			status += "  |  results: stars " + Text("Results/Stars") + ", " + Text("Results/Distance") + ", " + Text("Results/Multiplier") + ", total " + Text("Results/Total");
		}
		if (GameObject.Find("Results/TapPrompt").animation.isPlaying) status += "  |  tap to play again";
		return status;
	}

	private static string Text (string path) {
		return (GameObject.Find(path).GetComponent(typeof(TextMesh)) as TextMesh).text;
	}
}

public static class Program {
	// dotnet run --project example -- traffic|obstacles [seed], then tap [x y], click [x y], tilt x, wait s
	public static void Main (string[] args) {
		Device.Load(args.Length > 0 ? args[0] : "traffic", args.Length > 1 ? int.Parse(args[1]) : 1);
		string line;
		while ((line = System.Console.ReadLine()) != null) {
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			float[] n = new float[words.Length - 1];
			bool numbers = true;
			for (int i = 1; i < words.Length; i++) numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
			// The key joins the verb and the argument count, so "tap 100 200" becomes "tap 2". Any
			// argument that is not a number gives the empty key and the usage line.
			switch (numbers ? words[0] + " " + n.Length : "") {
				case "tap 0": Device.Tap(); break;
				case "tap 2": Device.Tap(n[0], n[1]); break;
				case "click 0": Device.Click(); break;
				case "click 2": Device.Click(n[0], n[1]); break;
				case "tilt 1": Device.Tilt(n[0]); break;
				case "wait 1": Device.Wait(n[0]); System.Console.WriteLine(Device.Status()); break;
				default: System.Console.WriteLine("commands: tap [x y], click [x y], tilt x, wait s"); break;
			}
		}
	}
}
