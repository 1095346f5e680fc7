using UnityEngine;

[System.Serializable]
public class Star : MonoBehaviour {

	//
	// Verifica que se haya golpeado un objeto que tenga tag "enemy"
	//
	public void OnTriggerEnter (Collider coll) {
		// Only logs on touching an "enemy" tagged collider; nothing else changes.
		if (coll.tag == "enemy") {
			print("AS");
		}
	}
}
