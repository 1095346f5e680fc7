// Stand-in for the ads and leaderboard plug-ins: each call logs one line with what it was given.
using UnityEngine;

public class PluginsController {
	public static void CacheAds (string location) {
		Debug.Log("ads: cache " + location);
	}

	public static void ShowAds (string location) {
		Debug.Log("ads: show " + location);
	}

	public static void ReportScore (int score, string leaderboard) {
		Debug.Log("leaderboard: report " + score + " to " + leaderboard);
	}
}
