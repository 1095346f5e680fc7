using UnityEngine;
using System.Collections;

/// <summary>
/// Results panel. It computes the final score, reports and saves it, and restarts the run on tap.
/// </summary>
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
		// The ad is cached at start so it is ready when the run restarts.
		PluginsController.CacheAds("location");
		myScore =(Score) GameObject.Find("Car").GetComponent(typeof(Score));
		sc = (StarCollect1)GameObject.Find("Car/Armature").GetComponent(typeof(StarCollect1));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// readyToTap is set only after the 2 s count-up, so taps during the crash are ignored.
		if(tc.Began() && readyToTap) {
			// Reloading the scene resets all run state.
			Application.LoadLevel(Application.loadedLevelName);
			PluginsController.ShowAds("location");
		}
	}
	
	public virtual void UpdateGUI() {
	    int x;
		for(x = 0; x<objectsToHide.Length; x++) {
			objectsToHide[x].gameObject.SetActive(false);
		}
		starsGUI.text = sc.totalStars.ToString();
		distanceGUI.text = "Distance : " + myScore.score;
		multiplier.text = "Multiplier : " + sc.multiplier;
	}
	
	public virtual IEnumerator Total() {
		// Example: a multiplier of 3, 40 stars and a distance of 500 give 3×540 = 1620.
		int total = sc.multiplier * (sc.totalStars + myScore.score);
		PluginsController.ReportScore(total, "YOUR_LEADERBOARD_ID");
		var hashtable2 = new Hashtable();
		
		hashtable2.Add("from", 0);
		hashtable2.Add("to", total);
		// iTween calls updateFromValue with values from 0 to total over 2 s.
		hashtable2.Add("onupdate", "updateFromValue");
		hashtable2.Add("time", 2);
        var hashtable = hashtable2;
		iTween.ValueTo(gameObject, hashtable);
		// GetInt returns 0 for a missing key, so the first positive score is stored.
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
		var hashtable2 = new Hashtable();
		
		// Slides the panel to a fixed local position over 0.6 s.
		hashtable2.Add("position", new Vector3(532, 36, 0));
		hashtable2.Add("easetype", "easeInOutQuart");
		hashtable2.Add("time", 0.6f);
		hashtable2.Add("islocal", true);
		var hashtable = hashtable2;
		iTween.MoveTo(gameObject, hashtable);
	}
}
