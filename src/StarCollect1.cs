/*
 * Tracks stars for Car/Armature and fills a bar toward the next multiplier, and Results1 reads
 * totalStars and multiplier for the final score. A star trigger updates the counts, hides the star
 * and starts UpdateGUI. UpdateGUI sets the bar's target height and lets Update grow the bar for
 * 0.6 s.
 */
using UnityEngine;
using System.Collections;

public class StarCollect1 : MonoBehaviour {
	
	public int multiplier = 1;
	public TextMesh multiplierGUI;
	private bool grow = false;
	public int stars = 0;
	public int totalStars = 0;
	public TextMesh starsGUI;
	public Transform starsBar;
	public float starsGUIRatio;
	/// <summary>
	/// Starts at 30 stars per fill with multiplier 1, and each full bar adds 3, so fills need 30,
	/// 33, 36 stars.
	/// </summary>
	public int starsRequired = 30;
	private float valToAdd;
	public ParticleEmitter starBurst;
	public AudioClip clip;
	 
	// Use this for initialization
	public virtual void Start () {
		starsGUIRatio = starsBar.localScale.y;
		Vector3 barScale = starsBar.localScale;
		barScale.y = starsGUIRatio * stars/starsRequired;
		starsBar.localScale = barScale;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(grow) {
			// On full height the bar and stars reset before the multiplier rises, so the next fill
			// starts empty.
			if(starsBar.localScale.y >= starsGUIRatio) {
				stars = 0;
				valToAdd = 0;
	            Vector3 emptyScale = starsBar.localScale;
	            emptyScale.y = 0;
	            starsBar.localScale = emptyScale;
				multiplier += 1;
				starsRequired += 3;
				multiplierGUI.text = "x " + multiplier;
				Sounds.Play(clip);
				starBurst.Emit();
			}
			else {
	            // Moves 4×deltaTime of the full height each frame, then clamps to full height.
	            float grownY = Mathf.MoveTowards(starsBar.localScale.y, valToAdd, 4 * Time.deltaTime * starsGUIRatio);
	            Vector3 grownScale = starsBar.localScale;
	            grownScale.y = grownY;
	            starsBar.localScale = grownScale;
            	float clampedY = Mathf.Clamp(starsBar.localScale.y, 0, starsGUIRatio);
            	Vector3 clampedScale = starsBar.localScale;
	            clampedScale.y = clampedY;
	            starsBar.localScale = clampedScale;
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider coll) {
		if(coll.tag == "star") {
			totalStars += 1;
			stars += 1;
			StartCoroutine(UpdateGUI());
			coll.gameObject.SetActive(false);
		}
	}

	public virtual IEnumerator UpdateGUI() {
		grow = true;
		// Float times int comes first, so 6 of 30 stars at ratio 1 gives 0.2 rather than 0.
		valToAdd = starsGUIRatio * stars/starsRequired;
		starsGUI.text = totalStars.ToString();
		yield return new WaitForSeconds(0.6f);
		grow = false;
	}

}
