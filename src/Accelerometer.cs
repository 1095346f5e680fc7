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
		var tempX = Vector2.zero;
		tempX.x = Input.acceleration.x;							

		if (cc.started && !cc.isHit) {
				// Past ±0.21 the car steers to a side lane; inside ±0.16 it returns to the centre.
				// Between 0.16 and 0.21 nothing moves, which keeps it from flickering between
				// lanes. t = deltaTime*9 closes about 15% of the gap per frame at 60 fps.
				if (tempX.x < -0.21f) {
					var x = Mathf.Lerp(carTransform.position.x, pos[0], Time.deltaTime*9);
					var vect = carTransform.position;
					vect.x = x;
					carTransform.position = vect;
				}
				if (tempX.x > 0.21f) {
					var x1 = Mathf.Lerp(carTransform.position.x, pos[2], Time.deltaTime*9);
					var vect1 = carTransform.position;
					vect1.x = x1;
					carTransform.position = vect1;
				} else if (tempX.x > -0.16f && tempX.x < 0.16f) {
					var x2 = Mathf.Lerp(carTransform.position.x, pos[1], Time.deltaTime*9);
					var vect2 = carTransform.position;
					vect2.x = x2;
					carTransform.position = vect2;
				}
		}
	}
}
