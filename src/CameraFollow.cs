using UnityEngine;

//
// Mantiene la camara centrada en el eje x
//
[System.Serializable]
public class CameraFollow : MonoBehaviour {

	public Transform target;		// El auto

	public void Update () {
		// A [0,0] clamp always sets x to 0, so the camera never follows the car sideways.
		var vect = transform.position;
		vect.x = Mathf.Clamp(transform.position.x, 0, 0);
		transform.position = vect;
	}
}
