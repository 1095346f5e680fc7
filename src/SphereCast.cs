/*
 * Each frame sweeps a radius-10 sphere 10 units forward and logs any collider hit.
 */
using UnityEngine;

[System.Serializable]
public class SphereCast : MonoBehaviour {
	
	//
	// Objeto para realiza SphereCasting
	//
	public void Update () {
	 RaycastHit hit;
	 // Colliders already overlapping the sphere's start position are not reported by SphereCast.
	 if (Physics.SphereCast(transform.position, 10, transform.forward, out hit, 10)) {
	     print("ASA");
	 }
	}
}
