using UnityEngine;

[System.Serializable]
public class AIController : MonoBehaviour {
	
	public Transform carTransform;
	public float clampLimit;
	public bool canMove;
	public Transform destroyer;
	public bool canPlaySound;
	public AudioClip[] clips;
	public Material[] mats;
	private float speed;
	private CarController cc;
	private int dir = 0;

	//
	// Diferentes posiciones donde aparecera el enemigo
	//
	private float[] pos = new float[] {-70f, 0f, 70f};

	public void Start () {
		carTransform = transform;
		if (gameObject.name == "Enemy1") {
			carTransform.localEulerAngles = new Vector3(270f, 90f, 0f);
			gameObject.renderer.sharedMaterial = mats[Random.Range(0,mats.Length)];
		} else {
			carTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		cc = GameObject.Find("Car").GetComponent(typeof(CarController)) as CarController;
		canMove = Random.Range(0, 2) == 0;
		speed = 25;
		// First call after 0.2 s. After that it repeats at one interval per car, from 5 to 11
		// seconds because the integer maximum is exclusive.
		InvokeRepeating("ChangeDir", 0.2f, Random.Range(5, 12));
	}



	//
	// Al tocar una estrella, el auto enemigo pasa al siguiente carril
	// si todavia esta lejos del destroyer
	//
	public void OnTriggerEnter (Collider coll) {
		// Steps the lane 0→1→2→0. It never changes lane within 1000 units of the destroyer, and
		// the clamp keeps dir a valid pos index.
		if (coll.name == "star") {
			var currDir = dir;
			for (var i = 0; i < 3; i++) {
				if (i == currDir) {
					if (transform.position.z > destroyer.position.z+1000) {
						if (i == 0 || i == 1) dir += 1;
						if (i == 2) dir = 0;

					}
				}
			}
			dir = Mathf.Clamp(dir, 0, 2);
		}
	}

	//
	// Avanza el auto enemigo y lo acerca a su carril actual
	// 
	public void FixedUpdate () {
		if (cc.started) {
				// Lerp toward z+10 with t = deltaTime*speed. With a 0.02 s step and speed 25, t =
				// 0.5, so the car moves 5 units. Once t reaches 1 it caps at 10 units.
				var ahead = carTransform.position;
				ahead.z = Mathf.Lerp(transform.position.z, transform.position.z+10, Time.deltaTime*speed);
				carTransform.position = ahead;	
				// Closes 4% of the gap to the lane each 0.02 s step.
				var lane = carTransform.position;
				lane.x = Mathf.Lerp(carTransform.position.x, pos[dir], Time.deltaTime*2);
				carTransform.position = lane;		

			var clamped = carTransform.position;
			clamped.x = Mathf.Clamp(carTransform.position.x, -clampLimit, clampLimit);
			carTransform.position = clamped;

			if (transform.position.z < destroyer.position.z) {
	   		Reposition();
	   	}
	   }
	 }

	 //
	 // Se repite cada 'tantos' segundos para que de vez en cuando el auto enemigo
	 // cambie de direccion
	 //
	 public void ChangeDir () {
	 	// Random lane changes happen only more than 900 units ahead of the destroyer.
	 	if (transform.position.z > destroyer.position.z+900) {
	 		dir = Random.Range(0,3);
	 	}
	 	// A 1 in 5 chance each call. The clip is chosen by lane index, so clips needs at least
	 	// three entries.
	 	if (Random.Range(0, 5) == 0 && canPlaySound && cc.started && !cc.isHit) {
	 		Sounds.Play(clips[dir]);
	 	}

	 }

	 public void ChangeSpeed () {
	 	// Integer range, so 23 to 29.
	 	speed = Random.Range(23,30);
	 }

	 public void Reposition () {
	 	transform.position = new Vector3(pos[Random.Range(0,3)], 10, destroyer.position.z+6800);
	 	canMove = Random.Range(0, 2) == 0;
	 	if (gameObject.name == "Enemy1") {
	 		gameObject.renderer.sharedMaterial = mats[Random.Range(0,mats.Length)];
	 	}
	 }
}
