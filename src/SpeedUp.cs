/*
 * Runs a speed-boost pickup that sits in one of three lanes far ahead of the car. Once it falls
 * behind destroyer, it is recycled ahead. Touching the player-tagged object lifts CarController's
 * maxSpeed for 9 s, and touching a star shifts the pickup to another lane.
 */
using UnityEngine;
using System.Collections;

public class SpeedUp : MonoBehaviour {

	private float[] pos = new float[] {-80f, 0f, 80f};
	public Transform destroyer;
	private int dir;
	public AudioClip clip;
	private CarController cc;
	
	// Use this for initialization
	public virtual void Start () {
		transform.position = new Vector3(pos[Random.Range(0, 3)], 22, transform.position.z + Random.Range(25000, 30000));
		cc = (CarController)GameObject.FindGameObjectWithTag("player").GetComponent(typeof(CarController));
		// dir finds the lane index by exact float match, which works because x was just taken from
		// pos.
		dir = System.Array.IndexOf(pos, transform.position.x);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider coll) {
		if(coll.tag == "star") {
			int val = dir;
			// Advances the lane: index 0 becomes 1, 1 becomes 2, and 2 wraps to 0.
			for(int i=0;i<3;i++) {
				if(i == val) {
					if(i == 0 || i == 1) {
						dir += 1;
					}
					if(i == 2)
					dir = 0;
				}
			}
			dir = Mathf.Clamp(dir, 0, 2);
		    Vector3 newPos = transform.position;
		    newPos.x = pos[dir];
		    transform.position = newPos;
		}
		if(coll.tag == "player") {
			// The boost is based on current speed: at 40 the cap becomes 100 for 9 s, then 45.
			int initSpeed = cc.currSpeed;
			Sounds.Play(clip);
			cc.maxSpeed = initSpeed + 60;
			transform.position = new Vector3(pos[Random.Range(0, 3)], 22, coll.transform.position.z + Random.Range(50000, 85000));
			yield return new WaitForSeconds(9);
			cc.maxSpeed = initSpeed + 5;
		}
	} 

	// Update is called once per frame
	public virtual void Update () {
		if(transform.position.z < destroyer.position.z) {
			transform.position = new Vector3(pos[Random.Range(0, 3)], 22, destroyer.position.z + Random.Range(40000, 60000));
			dir = System.Array.IndexOf(pos, transform.position.x);
		}
	}
}
