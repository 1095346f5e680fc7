using UnityEngine;

//
// Movimiento usando el accelerometer de los dispositivos moviles
//
[System.Serializable]
public class Accelerometer : MonoBehaviour {
	private Vector2 acceleration = Vector2.zero;
	
	//
	// Auto
	//	
	private CarController cc;
	/// <summary>
	/// Lane x values for the player, wider than the enemies' ±70.
	/// </summary>
	private float[] pos = new float[] {-85f, 0f, 85f};
	public Transform carTransform;
	public float clampLimit;
	//
	// Velocidad relevante al nivel y a la posicion actual
	//
	public float maxSpeed;
	public float currSpeed;
	
	public void Start () {
		carTransform = transform;
		//
		// Inicia la velocidad actual con la velocidad maxima ya colocada
		// en el inspector
		//
		currSpeed = maxSpeed;
		cc = gameObject.GetComponent(typeof(CarController)) as CarController;
		// Play is tilt only, with no touches to stop the screen dimming, so sleep is turned off.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	//
	// Mueve el auto al carril izquierdo, derecho o central segun la inclinacion
	// del dispositivo
	//
	public void Update () {		
		var tilt = Input.acceleration.x;

		if (cc.started && !cc.isHit) {
				// Past ±0.21 the car steers to a side lane; inside ±0.16 it returns to the centre.
				// Between 0.16 and 0.21 nothing moves, which keeps it from flickering between
				// lanes. t = deltaTime*9 closes about 15% of the gap per frame at 60 fps.
				if (tilt < -0.21f) {
					var vect = carTransform.position;
					vect.x = Mathf.Lerp(carTransform.position.x, pos[0], Time.deltaTime*9);
					carTransform.position = vect;
				}
				if (tilt > 0.21f) {
					var vect = carTransform.position;
					vect.x = Mathf.Lerp(carTransform.position.x, pos[2], Time.deltaTime*9);
					carTransform.position = vect;
				} else if (tilt > -0.16f && tilt < 0.16f) {
					var vect = carTransform.position;
					vect.x = Mathf.Lerp(carTransform.position.x, pos[1], Time.deltaTime*9);
					carTransform.position = vect;
				}
		}
	}
}
