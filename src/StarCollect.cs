/*
 * Counts collected stars and fills a progress bar, and a full bar raises the score multiplier. A
 * star trigger bumps the counts, hides the star and starts UpdateGUI. UpdateGUI sets the bar's
 * target height and lets Update grow the bar for 0.6 s.
 */
using UnityEngine;
using System.Collections;

public class StarCollect : MonoBehaviour {
	
	public int multiplier;
	public TextMesh multiplierGUI;
	private bool grow = false;
	public int stars = 0;
	public int totalStars = 0;
	public TextMesh starsGUI;
	public Transform starsBar;
	public float starsGUIRatio;
	public int starsRequired;
	private float valToAdd;
	public ParticleEmitter starBurst;
	public AudioClip clip;
	 
	// Use this for initialization
	public virtual void Start () {
		// The bar's starting y scale is taken as full height, then set to the filled fraction:
		// ratio 1 with 6 of 30 stars gives 0.2.
		starsGUIRatio = starsBar.localScale.y;
		Vector3 barScale = starsBar.localScale;
		barScale.y = starsGUIRatio * stars/starsRequired;
		starsBar.localScale = barScale;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(grow) {
			// Reaching full height empties the bar and the star count, raises the multiplier and
			// makes the next fill need three more stars.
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
	            // Moves toward the target by 4×deltaTime of the full height each frame. The
	            // clamp keeps the bar at or below full height.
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
		// starsGUIRatio is a float, so this division is not integer division.
		valToAdd = starsGUIRatio * stars/starsRequired;
		starsGUI.text = totalStars.ToString();
		yield return new WaitForSeconds(0.6f);
		grow = false;
	}

}
