using UnityEngine;

[System.Serializable]
public class Obstacle : MonoBehaviour {

	private CarController1 cc;
	/// <summary>
	/// Lane x values. Objects named 2pos use the two in-between values instead.
	/// </summary>
	private float[] pos = new float[] {-100f, 0f, 100f};
	private float[] pos2 = new float[] {-40f, 40f};
	public Transform destroyer;

	public void Start () {
		// Pilla el scrpit CarController1 de Car para saber si el juego ha empezado
		// o no
		cc = GameObject.Find("Car").GetComponent(typeof(CarController1)) as CarController1;

		//
		// Si el objeto se llama 2pos, moverlo entre dos posiciones. Si es cualquier otro,
		// moverlo entre 3 posiciones distintas
		//
		if (gameObject.name == "2pos") {
			var vect = transform.localPosition;
			vect.x = pos2[Random.Range(0,2)];
			transform.localPosition = vect;
		} else { 
			var vect = transform.localPosition;
			vect.x = pos[Random.Range(0,3)];
			transform.localPosition = vect;
		}
		// Checks ten times a second instead of every frame.
		InvokeRepeating("DestroyObs", 0.1f, 0.1f);
	}

	//
	// Cuando el jugador pasa pasado el destroyer los objetos se mueven enfrente del destroyer.
	// De esta manera cuando el jugador pasa por encima ya estan ahi los objetos otro vez
	//
	public void DestroyObs () {
		// Nothing is recycled before the run has started.
		if (cc.started) {
			if (transform.position.z < destroyer.position.z) {
				Reposition();
			}
		}
	}

	//
	// Oculta las estrellas que quedan dentro del obstaculo
	//
	public void OnTriggerStay (Collider coll) {
		if (coll.gameObject.tag == "star") coll.gameObject.SetActive(false);
	}

	//
	// Coloca el objeto entre las posiciones asignadas
	//
	public void Reposition () {
		if (gameObject.name == "2pos"){
			// Placed 6800 units ahead of the destroyer at height 10, the same spawn distance enemy
			// cars use.
			transform.position = new Vector3(pos2[Random.Range(0,2)], 10, destroyer.position.z+6800);
		} else {
			transform.position = new Vector3(pos[Random.Range(0,3)], 10, destroyer.position.z+6800);
		}
	}
}
