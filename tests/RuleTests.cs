/*
 * Checks the finer rules that the job tests rely on: touch phases from finger and mouse, tap
 * hit-testing, the steering dead band, the star bar, the total score, lane steps and muted sound.
 * The Touch and Mouse helpers set input for exactly one PlayerLoop frame and then clear it. A
 * further frame therefore sees no input.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, where a fault would hide
public class RuleTests : Play {
	/// <summary>
	/// The touch exists only during this frame. A later Frame call without input is why
	/// TouchController reports Cancelled.
	/// </summary>
	private static void Touch (TouchPhase phase, float x, float y) {
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = phase } };
		PlayerLoop.Frame();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// The button flags are cleared after the frame, but the mouse position stays.
	/// </summary>
	private static void Mouse (float x, float y, bool down, bool up) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = down;
		Input.mouseButtonUp = up;
		PlayerLoop.Frame();
		Input.mouseButtonDown = Input.mouseButtonUp = false;
	}

	[Fact]
	public void TouchPhasesFromFingerAndMouse () {
		Device.Load("traffic", 1);
		TouchController tc = TouchController.New();
		Touch(TouchPhase.Began, 10, 20);
		Assert.True(tc.Began());
		Assert.Equal(new Vector2(10, 20), tc.pos);
		PlayerLoop.Frame();
		Assert.True(tc.Cancelled());
		Mouse(100, 200, true, false);
		Assert.True(tc.Began());
		Mouse(110, 205, false, false);
		Assert.True(tc.Moved());
		// The delta is the change since the last frame: (110 - 100, 205 - 200) = (10, 5).
		Assert.Equal(new Vector2(10, 5), tc.delta);
		// The same position with no button change reads as Stationary; a button release reads as
		// Ended.
		Mouse(110, 205, false, false);
		Assert.True(tc.Stationary());
		Mouse(110, 205, false, true);
		Assert.True(tc.Ended());
		PlayerLoop.Frame();
		Assert.True(tc.Cancelled());
	}

	[Fact]
	public void TapNeedsThePressAndTheReleaseOnTheSameObject () {
		Device.Load("traffic", 1);
		// A press on the pause button released elsewhere, and the reverse, must not open the menu.
		Touch(TouchPhase.Began, 600, 920);
		Touch(TouchPhase.Ended, 320, 480);
		Touch(TouchPhase.Began, 320, 480);
		Touch(TouchPhase.Ended, 600, 920);
		Device.Wait(0.1f);
		Assert.Null(Find("PauseMenu"));
		Touch(TouchPhase.Began, 600, 920);
		Touch(TouchPhase.Ended, 600, 920);
		Device.Wait(0.1f);
		Assert.NotNull(Find("PauseMenu"));
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void SteeringHasADeadBandBetween016And021 (string level) {
		Start(level);
		Device.Tilt(-0.5f);
		Device.Wait(1.5f);
		float x = Body().position.x;
		// A tilt of -0.18 lies inside the band and holds x. A tilt of -0.1 lies below it and
		// returns the car to the centre.
		Device.Tilt(-0.18f);
		Device.Wait(0.5f);
		Assert.Equal(x, Body().position.x);
		Device.Tilt(-0.1f);
		Device.Wait(1.5f);
		Assert.Equal(0, Body().position.x, 0.5f);
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void FullStarBarRaisesTheMultiplierAndAsksThreeMore (string level) {
		Device.Load(level, 1);
		Device.Wait(0.1f);
		dynamic sc = Stars(level);
		// One star now fills the bar. The multiplier becomes 2, the stars reset to 0 and the
		// requirement rises by 3, from 1 to 4.
		sc.starsRequired = 1;
		GameObject star = Find("Coins/star");
		MoveOnto(star, Body());
		Device.Wait(0.7f);
		Assert.Equal("x 2", Text("HUD/Multiplier"));
		Assert.Equal(0, (int)sc.stars);
		Assert.Equal(4, (int)sc.starsRequired);
		Assert.Equal(0, Find("HUD/Bar").transform.localScale.y);
		Assert.Contains("particles: StarBurst", log.ToString());
		Assert.Contains("sound: bar full", log.ToString());
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void TotalIsMultiplierTimesStarsPlusDistanceAndTheHighScoreOnlyRises (string level) {
		// The high score is set above any reachable total, so it must stay unchanged.
		PlayerPrefs.SetInt("highScore", 99999);
		Start(level);
		Device.Wait(2);
		dynamic sc = Stars(level);
		sc.multiplier = 2;
		sc.totalStars = 5;
		Crash(level);
		Device.Wait(2.1f);
		int distance = int.Parse(Text("Results/Distance").Substring(11));
		// For example, a distance of 40 gives 2 * (5 + 40) = 90.
		Assert.Equal((2 * (5 + distance)).ToString(), Text("Results/Total"));
		Assert.Equal(99999, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void EnemyStepsLaneOnAStarButNotNearTheDestroyer () {
		Start("traffic");
		Get<CarController>("Car").canBeHit = false;
		Device.Wait(3);
		float[] lanes = { -70, 0, 70 };
		Transform enemy = Find("Enemy4").transform;
		// Rounding x/70 gives -1, 0 or 1, so the expected lane cycles: -70 to 0, 0 to 70, and 70
		// wraps to -70.
		int next = ((int)System.Math.Round(enemy.position.x / 70) + 2) % 3;
		MoveOnto(Find("Coins/star"), enemy);
		Device.Wait(3);
		Assert.Equal(lanes[next], enemy.position.x, 1f);
		// Placed 500 ahead of Car/Destroyer, the enemy keeps its lane when a star touches it.
		enemy.position = Find("Car/Destroyer").transform.position + new Vector3(lanes[next], 0, 500);
		MoveOnto(Find("Coins/star"), enemy);
		Device.Wait(1);
		Assert.Equal(lanes[next], enemy.position.x, 1f);
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void SpeedUpRaisesTheCapFor9SecondsThenLeavesItAt5More (string level) {
		Start(level);
		((dynamic)Body().GetComponent(level == "traffic" ? typeof(CarController) : typeof(CarCollider1))).canBeHit = false;
		Device.Wait(1.2f);
		int speed = Speed();
		MoveOnto(Find("SpeedUp"), Body());
		Device.Wait(8.5f);
		Assert.True(Speed() >= speed + 60);
		Device.Wait(0.6f);
		Assert.Equal(speed + 5, Speed());
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void SpeedUpStepsToTheNextLaneOffAStar (string level) {
		Device.Load(level, 1);
		Transform speedUp = Find("SpeedUp").transform;
		// The boost is recycled from behind until it lands off the centre lane.
		do {
			speedUp.position = new Vector3(0, 22, -5000);
			Device.Wait(0.05f);
		} while (speedUp.position.x == 0);
		float x = speedUp.position.x;
		MoveOnto(Find("Coins/star"), speedUp);
		// A star moves a boost on a negative x to 0, and one on a positive x to -80.
		Assert.Equal(x < 0 ? 0 : -80, speedUp.position.x);
	}

	[Fact]
	public void SoundEffectsOffSilenceSoundsAndTheStarChime () {
		// With sfxOff at 1 the star still counts and smoke particles still log, but no sound lines
		// appear.
		PlayerPrefs.SetInt("sfxOff", 1);
		Start("traffic");
		MoveOnto(Find("Coins/star"), Body());
		Crash("traffic");
		Assert.Equal("1", Text("Results/Stars"));
		Assert.Contains("particles: Smoke", log.ToString());
		Assert.DoesNotContain("sound:", log.ToString());
	}
}
