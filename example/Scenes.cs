/*
 * Builds either level from code when Application runs a registered builder. Build places the car
 * with its children, the HUD and results texts under the camera, then stars, enemy cars or
 * obstacles, a speed-up, debris and two roads; the traffic flag picks which script class goes on
 * each object. Make parents an object and sets its local position. Add attaches a component and
 * fills its public fields from name and value pairs, and Box and Text are shorthands over both.
 */
using UnityEngine;

//
// The host's part: builds the traffic and obstacles scenes as Unity's editor would hold them.
// Art is blank: a named Material or AudioClip.
//
public static class Scenes {
	public static void Register () {
		Application.levels["traffic"] = () => Build(true);
		Application.levels["obstacles"] = () => Build(false);
		// The menu scene is not part of these scripts: a blank placeholder stands for it
		Application.levels["Main Menu (Portrait)"] = () => new GameObject("Main Menu (Portrait)");
	}

	private static void Build (bool traffic) {
		// The car, with the destroyer behind it and the camera above it
		GameObject car = Make("Car", null, 0, 10, 0);
		car.tag = "player";
		// In the obstacles scene, the collider and several scripts sit on an Armature child, which
		// Status finds as "Car/Armature". In traffic, the car is its own body.
		GameObject body = traffic ? car : Make("Armature", car);
		Box(body, 40, 30, 80);
		Add(body, typeof(AudioSource));
		Add(body, typeof(SphereCast));
		// As a child of the car, the destroyer stays 800 units behind it wherever the car moves,
		// since a child's position is its parent's position plus its local position.
		GameObject destroyer = Make("Destroyer", car, 0, 0, -800);
		destroyer.tag = "Destroy";
		Box(destroyer, 400, 100, 40);
		Component smoke = Add(Make("Smoke", car), typeof(ParticleEmitter));
		Component burst = Add(Make("StarBurst", car), typeof(ParticleEmitter));
		GameObject cam = Make("Main Camera", car, 0, 300, -600);
		cam.tag = "MainCamera";
		Add(cam, typeof(Camera));
		Add(cam, typeof(CameraFollow), "target", car.transform);

		// The HUD, the prompts and the results panel
		GameObject hud = Make("HUD", cam);
		Component distance = Text("Distance", hud, "0"), best = Text("Best", hud, "0");
		Component stars = Text("Stars", hud, "0"), multiplier = Text("Multiplier", hud, "x 1");
		Transform bar = Make("Bar", hud, -300, 0, 50).transform;
		bar.localScale = new Vector3(20, 2, 1);
		// A screen point maps to the camera's x,y plus the point minus (320, 480). So this 60-unit
		// button, at the camera's (280, 440), is met by a ray from screen point (600, 920),
		// spanning screen x 570 to 630.
		GameObject pause = Make("Pause", hud, 280, 440, 50);
		Box(pause, 60, 60, 10);
		Add(pause, typeof(PauseControl));
		GameObject tapToStart = Make("TapToStart", cam, 0, 0, 50);
		GameObject tutorial = Make("Tutorial", cam, 0, 0, 50);
		// Starts inactive, so GameObject.Find and the status line do not see it.
		tutorial.SetActive(false);
		// Sits 1200 units to the side of the camera, beyond the screen's half width of 320. Its
		// texts start empty, which Status reads as no results shown.
		GameObject results = Make("Results", cam, 1200, 36, 0);
		GameObject tapPrompt = Make("TapPrompt", results);
		Add(tapPrompt, typeof(Animation));
		Add(results, traffic ? typeof(Results) : typeof(Results1), "starsGUI", Text("Stars", results, ""), "multiplier", Text("Multiplier", results, ""),
			"distanceGUI", Text("Distance", results, ""), "totalScore", Text("Total", results, ""), "objectsToHide", new Transform[] { hud.transform }, "fadingTap", tapPrompt);

		AudioClip[] carClips = new AudioClip[] { new AudioClip("star chime"), new AudioClip("crash") };
		if (traffic) {
			Add(car, typeof(Animation), "enabled", false);
			Add(car, typeof(CarController), "canBeHit", true, "maxSpeed", 50, "smoke", smoke, "TapToStart", tapToStart, "clips", carClips,
				"bgm", new AudioClip("music"), "tutsHolder", tutorial);
			Add(car, typeof(Accelerometer), "maxSpeed", 10f, "clampLimit", 85f);
		} else {
			Add(car, typeof(CarController1), "maxSpeed", 40, "TapToStart", tapToStart);
			Add(body, typeof(CarCollider1), "canBeHit", true, "smoke", smoke, "clips", carClips);
			Add(body, typeof(Accelerometer1), "speed", 9f, "maxSpeed", 10f, "clampLimit", 70f);
			Add(Make("Shadow", car, 0, -10, 0), typeof(Shadow1), "target", body.transform);
		}
		Add(car, typeof(Score), "scoreGUI", distance, "highScoreGUI", best);
		Add(body, traffic ? typeof(StarCollect) : typeof(StarCollect1), "multiplier", 1, "multiplierGUI", multiplier, "starsGUI", stars,
			"starsBar", bar, "starsRequired", 30, "starBurst", burst, "clip", new AudioClip("bar full"));

		// Stars, enemy cars or obstacles, the speed-up, debris
		GameObject coins = Make("Coins");
		// Six stars, at z 1500, 3000 and so on up to 9000.
		for (int i = 1; i <= 6; i++) {
			GameObject star = Make("star", coins, 0, 22, 1500 * i);
			star.tag = "star";
			Box(star, 30, 30, 30);
			Add(star, traffic ? typeof(starsControl) : typeof(starsControl1), "destroyer", destroyer.transform);
			Add(star, typeof(Star));
		}
		for (int i = 1; i <= 4; i++) {
			// Traffic gives Enemy1 to Enemy4 at x 0, 70, -70, 0, from 70 × (i % 3 − 1). Obstacles
			// gives Obstacle, 2pos, Obstacle, Obstacle at x 0. Every one sits at z 2500, 4000,
			// 5500 or 7000.
			GameObject enemy = Make(traffic ? "Enemy" + i : i == 2 ? "2pos" : "Obstacle", null, traffic ? 70 * (i % 3 - 1) : 0, 10, 1000 + 1500 * i);
			enemy.tag = "enemy";
			if (traffic) {
				Box(enemy, 40, 30, 80);
				Add(enemy, typeof(Renderer));
				Add(enemy, typeof(AIController), "clampLimit", 70f, "destroyer", destroyer.transform, "canPlaySound", true,
					"clips", new AudioClip[] { new AudioClip("horn 1"), new AudioClip("horn 2"), new AudioClip("horn 3") },
					"mats", new Material[] { new Material("red"), new Material("blue"), new Material("yellow") });
			} else {
				Box(enemy, 100, 40, 40);
				Add(enemy, typeof(Obstacle), "destroyer", destroyer.transform);
			}
		}
		GameObject speedUp = Make("SpeedUp", null, 0, 22, 0);
		Box(speedUp, 40, 40, 40);
		Add(speedUp, traffic ? typeof(SpeedUp) : typeof(SpeedUp1), "destroyer", destroyer.transform, "clip", new AudioClip("speed up"));
		GameObject debris = Make("debris", null, 0, 10, 2900);
		Box(debris, 200, 20, 20);
		Add(debris, typeof(Collision));

		// Two road segments that leapfrog, the menu loaded over the game
		Transform[] roads = new Transform[2];
		// Road1 spans z 0 to 6000 and Road2 spans 6000 to 12000, each with start and end markers
		// at its two ends. MapTrigger, at z 3000, gets both roads as current and next.
		for (int i = 0; i < 2; i++) {
			roads[i] = Make("Road" + (i + 1), null, 0, 0, 6000 * i).transform;
			Make("start", roads[i].gameObject);
			Make("end", roads[i].gameObject, 0, 0, 6000);
		}
		GameObject map = Make("MapTrigger", null, 0, 10, 3000);
		Box(map, 400, 100, 40);
		Add(map, traffic ? typeof(MapControl) : typeof(MapControl1), "current", roads[0], "next", roads[1]);
		Add(Make("LoadAdditive"), typeof(LoadAdditive));
	}

	private static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Set after parenting, so the value stays local to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Sets the inspector's values by field name, as a scene file holds them
	private static Component Add (GameObject go, System.Type type, params object[] values) {
		Component c = go.AddComponent(type);
		// Values come in name and value pairs, matched to public instance fields. Awake has
		// already run inside AddComponent, so only Start and later calls see these values.
		for (int i = 0; i < values.Length; i += 2) type.GetField((string)values[i]).SetValue(c, values[i + 1]);
		return c;
	}

	private static void Box (GameObject go, float x, float y, float z) {
		(go.AddComponent(typeof(Collider)) as Collider).size = new Vector3(x, y, z);
	}

	private static Component Text (string name, GameObject parent, string text) {
		return Add(Make(name, parent), typeof(TextMesh), "text", text);
	}
}
