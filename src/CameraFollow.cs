using UnityEngine;

//
// Mantiene la camara centrada en el eje x
//
[System.Serializable]
public class CameraFollow : MonoBehaviour {

	public Transform target;		// El auto

	public void Update () {
		// A [0,0] clamp always sets x to 0, so the camera never follows the car sideways.
		var x = Mathf.Clamp(transform.position.x, 0, 0);
		var vect = transform.position;
		vect.x = x;
		transform.position = vect;
	}
}
