/*
 * Cycles a star group ahead of Armature in one of three lanes. A 0.1 s poll resends it 10000 past
 * destroyer once it falls behind, and Armature's pass also jumps it 10000 ahead.
 */
using UnityEngine;
using System.Collections;

public class starsControl1 : MonoBehaviour {

	private int dir;
	private float[] pos = new float[] {-85f, 0f, 85f};
	private GameObject coins;
	public Transform destroyer;
	public float spawnPoint;
	
	// Use this for initialization
	public virtual void Start () {
		Vector3 startPos = transform.position;
		startPos.x = pos[Random.Range(0, 3)];
		transform.position = startPos;
		InvokeRepeating("Reposition", 0.1f, 0.1f);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider coll) {
		if(coll.name == "Armature") {
		    gameObject.SetActiveRecursively(true);
		    spawnPoint = Random.Range(0, 3);
		    transform.position = new Vector3(pos[(int) spawnPoint], 22, transform.position.z + 10000);
			yield return new WaitForSeconds(0.3f);
			// Resets the touching object's audio pitch to 1 after 0.3 s.
			coll.audio.pitch = 1F;
		}
	}
	
	public virtual void Reposition() {
		if(transform.position.z < destroyer.position.z) {
			transform.position = new Vector3(pos[Random.Range(0, 3)], 10, destroyer.position.z + 10000);
			gameObject.SetActive(true);
		}
	}
}
