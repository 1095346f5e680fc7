/*
 * Runs the end-of-run screen. On a hit, CarCollider1 starts Total, which reports and animates the
 * score and enables tapping after 2 s. Show slides this panel in, and UpdateGUI hides the
 * play-time objects and fills in stars, distance and multiplier. Once readyToTap is set, a tap
 * reloads the current level and shows an ad.
 */
using UnityEngine;
using System.Collections;

public class Results1 : MonoBehaviour {

	private TouchController tc;
	public Transform[] objectsToHide;
	public TextMesh starsGUI;
	private Score myScore;
	private StarCollect1 sc;
	public GameObject fadingTap;
	public bool readyToTap;
	public TextMesh multiplier;
	public TextMesh distanceGUI;
	public TextMesh totalScore;
	private int fadeCounter;
	
	public virtual void Awake() {
		tc = TouchController.New();
	}
	// Use this for initialization
	public virtual void Start () {
		PluginsController.CacheAds("location");
		myScore =(Score) GameObject.Find("Car").GetComponent(typeof(Score));
		sc = (StarCollect1)GameObject.Find("Car/Armature").GetComponent(typeof(StarCollect1));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(tc.Began() && readyToTap) {
			Application.LoadLevel(Application.loadedLevelName);
			PluginsController.ShowAds("location");
		}
	}
	
	public virtual void UpdateGUI() {
		for(int i = 0; i<objectsToHide.Length; i++) {
			objectsToHide[i].gameObject.SetActive(false);
		}
		starsGUI.text = sc.totalStars.ToString();
		distanceGUI.text = "Distance : " + myScore.score;
		multiplier.text = "Multiplier : " + sc.multiplier;
	}
	
	public virtual IEnumerator Total() {
		// The multiplier applies to stars plus distance: multiplier 2, 10 stars and score 100 give
		// 2 × 110 = 220.
		int total = sc.multiplier * (sc.totalStars + myScore.score);
		PluginsController.ReportScore(total, "YOUR_LEADERBOARD_ID");
		var arguments = new Hashtable();
		
		arguments.Add("from", 0);
		arguments.Add("to", total);
		// iTween calls updateFromValue by this name at each step, so the shown total counts up
		// from 0 over 2 s.
		arguments.Add("onupdate", "updateFromValue");
		arguments.Add("time", 2);
		iTween.ValueTo(gameObject, arguments);
		// A missing highScore key reads as 0, so the first positive total is stored.
		if(total > PlayerPrefs.GetInt("highScore")) {
			PlayerPrefs.SetInt("highScore", total);
		}
		yield return new WaitForSeconds(2);
		fadingTap.animation.CrossFade("fade_Anim", 0f);
		readyToTap = true;
	}
	
	public virtual void updateFromValue(int newValue) {
		totalScore.text = newValue.ToString();
	}

	public virtual void Show() {
		var arguments = new Hashtable();
		
		// Moves the panel to a fixed local position with easing over 0.6 s.
		arguments.Add("position", new Vector3(532, 36, 0));
		arguments.Add("easetype", "easeInOutQuart");
		arguments.Add("time", 0.6f);
		arguments.Add("islocal", true);
		iTween.MoveTo(gameObject, arguments);
	}
}
