/*
 * Plays each main feature of the traffic and obstacles levels end to end through the Play helpers.
 * Each test loads a level with seed 1 and drives it with taps, clicks, tilts and timed waits. It
 * then reads back positions, speeds, HUD and results text, PlayerPrefs and the lines captured from
 * the console log. Collisions are forced by moving objects onto each other with MoveOnto instead
 * of waiting for them to meet. Reads only hold once the preceding waits have elapsed.
 */
using UnityEngine;
using Xunit;

// One short test a job of shared/design.md
public class JobTests : Play {
	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void TapStartsTheCarAndHidesThePrompt (string level) {
		Device.Load(level, 1);
		Device.Wait(1);
		// Before any tap the car has not moved.
		Assert.Equal(0, Find("Car").transform.position.z);
		Assert.NotNull(Find("TapToStart"));
		Device.Tap();
		Device.Wait(1.2f);
		// The speed reached 1.2 s after the tap differs per level: 50 in traffic, 40 in obstacles.
		Assert.Equal(level == "traffic" ? 50 : 40, Speed());
		// The prompt is still shown at 1.2 s and is gone by 1.6 s.
		Assert.NotNull(Find("TapToStart"));
		Device.Wait(0.4f);
		Assert.Null(Find("TapToStart"));
	}

	[Theory]
	[InlineData("traffic", -85)]
	[InlineData("obstacles", -70)]
	public void TiltSteersBetweenLanesOnlyDuringTheRun (string level, float left) {
		Device.Load(level, 1);
		// The tilt is applied before the tap, so the following second checks that steering is
		// ignored until the run starts.
		Device.Tilt(-0.5f);
		Device.Wait(1);
		Assert.Equal(0, Body().position.x);
		Device.Tap();
		Device.Wait(0.2f);
		// Only the obstacles car's body leans, shown by a negative rotation.
		if (level == "obstacles") Assert.True(Body().rotation.y < -0.05f);
		Device.Wait(1.8f);
		// After 2 s of left tilt the body settles in the left lane, -85 or -70 depending on the
		// level, within 0.5.
		Assert.Equal(left, Body().position.x, 0.5f);
		Device.Tilt(0.5f);
		Device.Wait(3);
		Assert.Equal(-left, Body().position.x, 0.5f);
		// After a crash, tilting back left leaves the car in the right lane.
		Crash(level);
		Device.Tilt(-0.5f);
		Device.Wait(2);
		Assert.Equal(-left, Body().position.x, 0.5f);
	}

	[Fact]
	public void DistanceAndHighScoreOnTheHud () {
		PlayerPrefs.SetInt("highScore", 123);
		Start("traffic");
		Device.Wait(3);
		// Distance is the car's z divided by 100, times 3, truncated; for example z 1000 shows
		// "30".
		Assert.Equal(((int)(Find("Car").transform.position.z / 100 * 3)).ToString(), Text("HUD/Distance"));
		Assert.NotEqual("0", Text("HUD/Distance"));
		Assert.Equal("123", Text("HUD/Best"));
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void StarsAreCountedWithAChimeAndComeBackAhead (string level) {
		Device.Load(level, 1);
		Device.Wait(0.1f);
		GameObject star = Find("Coins/star");
		MoveOnto(star, Body());
		Assert.Equal("1", Text("HUD/Stars"));
		Assert.Contains("sound: star chime", log.ToString());
		// A collected star stays active and is moved at least 10000 ahead rather than hidden.
		Assert.True(star.active && star.transform.position.z >= 10000);
		Device.Wait(0.6f);
		Assert.True(Find("HUD/Bar").transform.localScale.y > 0);
	}

	[Fact]
	public void SpeedUpBoostsMovesOffAStarAndComesBackAhead () {
		Start("traffic");
		Device.Wait(1.2f);
		GameObject speedUp = Find("SpeedUp");
		MoveOnto(speedUp, Body());
		Assert.Contains("sound: speed up", log.ToString());
		// Picking up the boost moves it more than 40000 ahead of the car.
		Assert.True(speedUp.transform.position.z > Body().position.z + 40000);
		Device.Wait(2);
		Assert.True(Speed() > 100);
		// Putting it back at z 0, behind Car/Destroyer, makes it move ahead again within one short
		// step.
		speedUp.transform.position = new Vector3(0, 22, 0);
		Device.Wait(0.05f);
		Assert.True(speedUp.transform.position.z > Find("Car/Destroyer").transform.position.z + 39000);
	}

	[Fact]
	public void EnemyCarsDriveHonkAndComeBackAhead () {
		Start("traffic");
		// The car cannot be hit, so it survives the 20 s of traffic.
		Get<CarController>("Car").canBeHit = false;
		Transform enemy = Find("Enemy3").transform;
		float z = enemy.position.z;
		Device.Wait(2);
		// 500 in 2 s means the enemy drives at about 250 per second, within 10.
		Assert.Equal(z + 500, enemy.position.z, 10f);
		Device.Wait(18);
		Assert.Contains("sound: horn", log.ToString());
		// An enemy placed 10 behind Car/Destroyer is moved more than 5000 ahead of the body.
		enemy.position = Find("Car/Destroyer").transform.position - new Vector3(0, 0, 10);
		Device.Wait(0.05f);
		Assert.True(enemy.position.z > Body().position.z + 5000);
	}

	[Fact]
	public void ObstaclesSitInLanesComeBackAheadOnlyAfterTheStartAndHideStars () {
		Device.Load("obstacles", 1);
		Device.Wait(0.2f);
		Assert.Contains(Find("Obstacle").transform.position.x, new float[] { -100, 0, 100 });
		Assert.Contains(Find("2pos").transform.position.x, new float[] { -40, 40 });
		GameObject star = Find("Coins/star");
		// A star that lands on an obstacle is deactivated.
		MoveOnto(star, Find("Obstacle").transform);
		Assert.False(star.active);
		Transform obstacle = Find("2pos").transform;
		// Before the tap an obstacle behind the car stays where it is; after the tap it is moved
		// beyond 5000.
		obstacle.position = new Vector3(40, 10, -1000);
		Device.Wait(0.2f);
		Assert.Equal(-1000, obstacle.position.z);
		Device.Tap();
		Device.Wait(0.2f);
		Assert.True(obstacle.position.z > 5000);
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void RoadSegmentsLeapfrogAndRaiseTheSpeedCaps (string level) {
		Start(level);
		Device.Wait(1.2f);
		int speed = Speed();
		Transform car = Find("Car").transform, road1 = Find("Road1").transform;
		// Reaching z 3000 raises the speed by 3 and moves MapTrigger to 6000. Reaching 6000 moves
		// Road1 to 12000 and adds 3 more.
		car.position = new Vector3(0, 10, 3000);
		Device.Wait(1);
		Assert.Equal(speed + 3, Speed());
		Assert.Equal(6000, Find("MapTrigger").transform.position.z);
		car.position = new Vector3(0, 10, 6000);
		Device.Wait(1);
		Assert.Equal(12000, road1.position.z);
		Assert.Equal(speed + 6, Speed());
	}

	[Theory]
	[InlineData("traffic", "com.elvomex.score", "onnewturn")]
	[InlineData("obstacles", "YOUR_LEADERBOARD_ID", "location")]
	public void CrashShowsTheResultsAndATapRestarts (string level, string leaderboard, string ads) {
		// With a high score of 0, any run's total becomes the new high score.
		PlayerPrefs.SetInt("highScore", 0);
		Start(level);
		Device.Wait(2);
		Crash(level);
		Assert.Contains("particles: Smoke", log.ToString());
		Assert.Contains("sound: crash", log.ToString());
		Assert.Null(Find("HUD"));
		Device.Wait(1);
		Assert.StartsWith("Distance : ", Text("Results/Distance"));
		Assert.Equal("Multiplier : 1", Text("Results/Multiplier"));
		// A tap during counting stops the prompt animation; it plays again once the total is
		// shown.
		Device.Tap();
		Device.Wait(0.5f);
		Assert.False(Find("Results/TapPrompt").animation.isPlaying);
		Device.Wait(0.5f);
		// Substring(11) drops the 11 characters of "Distance : ". With no stars and multiplier 1,
		// the total equals the distance.
		int total = int.Parse(Text("Results/Distance").Substring(11));
		Assert.Equal(total.ToString(), Text("Results/Total"));
		Assert.Contains("leaderboard: report " + total + " to " + leaderboard, log.ToString());
		Assert.Equal(total, PlayerPrefs.GetInt("highScore"));
		Assert.True(Find("Results/TapPrompt").animation.isPlaying);
		// The second tap restarts: the ad is logged, the car returns to z 0 and Best shows the new
		// total.
		Device.Tap();
		Device.Wait(0.1f);
		Assert.Contains("ads: show " + ads, log.ToString());
		Assert.Equal(0, Find("Car").transform.position.z);
		Assert.Equal(total.ToString(), Text("HUD/Best"));
	}

	[Fact]
	public void PauseFreezesTheGameUntilResume () {
		Start("traffic");
		Device.Wait(1);
		// Screen point 600,920 hits the pause button.
		Device.Tap(600, 920);
		float z = Find("Car").transform.position.z;
		Device.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(z, Find("Car").transform.position.z);
		// These two taps close the pause menu and let time run again.
		Device.Tap(600, 920);
		Device.Tap(320, 380);
		Device.Wait(1);
		Assert.Null(Find("PauseMenu"));
		Assert.True(Find("Car").transform.position.z > z);
	}

	[Fact]
	public void MouseStartsTheGameAndTapsObjects () {
		Device.Load("traffic", 1);
		Device.Click();
		Device.Wait(1);
		Assert.True(Speed() > 0);
		Device.Click(600, 920);
		Assert.NotNull(Find("PauseMenu"));
	}

	[Theory]
	[InlineData("traffic")]
	[InlineData("obstacles")]
	public void CameraStaysCentredAndShadowFollowsTheCar (string level) {
		Start(level);
		Device.Tilt(-0.5f);
		Device.Wait(2);
		// The car is well into the left lane while the camera stays at x 0.
		Assert.True(Body().position.x < -60);
		Assert.Equal(0, Find("Main Camera").transform.position.x);
		if (level == "obstacles") Assert.Equal(Body().position.x, Find("Shadow").transform.position.x);
	}

	[Fact]
	public void MenuSceneIsLoadedOverTheGame () {
		Device.Load("traffic", 1);
		Device.Wait(0.1f);
		Assert.NotNull(Find("Main Menu (Portrait)"));
		Assert.NotNull(Find("Car"));
	}

	[Fact]
	public void TutorialShowsOnTheFirstRunOnly () {
		// With isFirstRun at 0 the tutorial shows on the first load but not on the next one.
		PlayerPrefs.SetInt("isFirstRun", 0);
		Device.Load("traffic", 1);
		Device.Wait(0.1f);
		Assert.NotNull(Find("Tutorial"));
		Device.Load("traffic", 1);
		Device.Wait(0.1f);
		Assert.Null(Find("Tutorial"));
	}

	[Fact]
	public void DebrisGoesOnAnEnemyAndProbesPrintOnAHit () {
		Start("traffic");
		Device.Wait(2.5f);
		Assert.Null(Find("debris"));
		MoveOnto(Find("Coins/star"), Find("Enemy2").transform);
		// A star on Enemy2 prints "AS" with a newline. After a reload, debris placed 30 ahead of
		// the body prints "ASA".
		Assert.Contains("AS\n", log.ToString());
		Device.Load("traffic", 1);
		Device.Wait(0.1f);
		MoveOnto(Find("debris"), Body(), 30);
		Assert.Contains("ASA", log.ToString());
	}
}
