/*
 * Runs a speed-boost pickup for CarController1, placed in one of three lanes well ahead and
 * recycled once it falls behind destroyer. When Armature touches it, the cap is raised for 9 s,
 * and a star touching it moves it to another lane.
 */
using UnityEngine;
using System.Collections;

public class SpeedUp1 : MonoBehaviour {
	private int dir;
	private float[] pos = new float[] {-80f, 0f, 80f};
	private CarController1 cc;
	public Transform destroyer;
	public AudioClip clip;

	// Use this for initialization
	public virtual void Start () {
		transform.position = new Vector3(pos[Random.Range(0, 3)], 22, transform.position.z + Random.Range(25000, 30000));
		cc = (CarController1)GameObject.FindGameObjectWithTag("player").GetComponent(typeof(CarController1));
		// An exact match finds the lane index, since x came straight from pos.
		dir = System.Array.IndexOf(pos, transform.position.x);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider coll) {
		if(coll.tag == "star") {
			int val = dir;
			// Steps the lane index 0→1, 1→2, 2→0.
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
		if (coll.name == "Armature") {
			// Both caps derive from speed at pickup: at 40, maxSpeed is 100 for 9 s and then 45.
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
