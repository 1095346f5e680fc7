/*
 * Reacts when the car touches enemies or stars, either by trigger or by physics collision. An
 * enemy hit counts only while canBeHit is set. It raises isHit, which stops steering in
 * Accelerometer1, and starts the Results1 scoring and end panel.
 */
using UnityEngine;

public class CarCollider1 : MonoBehaviour {

	private Results1 result;
	private CarController1 cc;
	public bool canBeHit;
	public bool isHit;
	public ParticleEmitter smoke;
	public AudioClip[] clips;
	public AudioClip clip;
	
	// Use this for initialization
	public virtual void Start () {
		result = (Results1)GameObject.Find("Results").GetComponent(typeof(Results1));
		cc = (CarController1)transform.parent.GetComponent(typeof(CarController1));
	}
	
	public virtual void OnTriggerEnter(Collider coll) {
		if(coll.tag == "enemy" && canBeHit) {
			isHit = true;
			smoke.Emit();	
			Sounds.Play(clips[1]);
			StartCoroutine(result.Total());
			result.Show();
			result.UpdateGUI();
		}
		if(gameObject.name == "Armature") {
			if(coll.tag == "star") {
				// Each star raises pitch by 0.2 whether or not the clip played, so a run of stars
				// climbs in pitch.
				audio.clip = clips[0];
				if(Sounds.ShouldPlaySFX())
				    audio.Play();
				audio.pitch = audio.pitch + 0.2f;
			}
		}
	}

	public virtual void OnCollisionEnter(Collision coll) {
		if(coll.gameObject.tag == "enemy" && canBeHit) {
			isHit = true;
			smoke.Emit();
				// Only the physical collision path zeroes the controller's speed and stops its
				// audio.
				cc.currSpeed = 0;
				Sounds.Play(clips[1]);
				StartCoroutine(result.Total());
				result.Show();
				result.UpdateGUI();
				cc.audio.Stop();
		}
		if(gameObject.name == "Armature") {
			if(coll.gameObject.tag == "star") {
				audio.clip = clips[0];
				if(Sounds.ShouldPlaySFX())
				    audio.Play();
				audio.pitch = audio.pitch + 0.2f;
			}
		}
	}

	// Update is called once per frame
	public virtual void Update () {
	}

}
