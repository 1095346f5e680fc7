using UnityEngine;
using System.Collections;

//
// Movimiento adelante infinito
//
[System.Serializable]
public class CarController : MonoBehaviour {
	//
	// Se conectan con otros scripts relevantes a la funcionalidad del juego
	//
	private TouchController tc;
	private Score myScore;
	private starsControl sc;
	private Results result;
	//
	// Propiedades de la clase (publicas para poder usarse en el inspector si es neceario)
	// 	
	public bool canBeHit;
	public bool isHit;
	public bool started;

	public Transform carTransform;
	public int maxSpeed;
	public int currSpeed;	

	public ParticleEmitter smoke;		

	public GameObject TapToStart;		

	public AudioClip[] clips;
	public AudioClip bgm;			


	public GameObject tutsHolder; // Holder usado para mostrar los tutoriales una primera vez que la app se abre

	//
	// Inicia el TouchController
	//
	public void Awake () {tc = TouchController.New();}

	//
	// Inicia el transform y conecta con los scripts de score, estrellas y resultados
	//
	public void Start () {
		carTransform = transform;
		currSpeed = 0;
		myScore = gameObject.GetComponent(typeof(Score)) as Score;
		sc = GameObject.Find("Coins").GetComponent(typeof(starsControl)) as starsControl;
		result = GameObject.Find("Results").GetComponent(typeof(Results)) as Results;
		
	}

	//
	// Si el auto choca con un enemigo, muestra los resultados
	//
	public void OnTriggerEnter (Collider coll) {
		// A hit counts only while canBeHit is true. Total starts the count-up and sets readyToTap
		// after 2 s. Show slides the panel in, and UpdateGUI hides the HUD and fills the labels.
		if (coll.tag == "enemy" && canBeHit) {
			isHit = true;
			gameObject.animation.enabled = false;
			smoke.Emit();
			Sounds.Play(clips[1]);
			StartCoroutine(result.Total());
			result.Show();
			result.UpdateGUI();
		} 

		// Reproduce un sonido cuando se chocan estrellas (solo cuando se trata del auto)
		if(gameObject.name == "Car" && coll.tag == "star") {
			// Each star raises the pitch by 0.2 for the rest of the run, even with SFX off; the
			// level reload resets it.
			audio.clip = clips[0];
			if(Sounds.ShouldPlaySFX()) audio.Play();
			audio.pitch = audio.pitch+0.2f;
		} 

	}

	//
	// Si se toca la pantalla el juego comienza...
	//
	
	public void Update () {
		// Any touch start sets started, and nothing in this script clears it.
		if (tc.Began()) {
			started = true;
			Animate();
		}
	}

	//
	// Activa la animacion del auto
	//
	public void Animate () {
		gameObject.animation.enabled = true;
	}

	//
	// Controla la velocidad actual, que varia dependiendo de la situacion...
	// Si no se ha chocado, va a toda maxSpeed
	// Si se ha chocado, va perdiendo velocidad hasta que este quieto...
	//
	public void FixedUpdate () {
		if (started) {
			var delta = Time.deltaTime*10;
			if (!isHit) {
				// Speeds up by 1 per fixed step up to maxSpeed. After a hit it loses 15 per step,
				// so from 60 it stops in 4 steps.
				currSpeed += 1;
				currSpeed = Mathf.Clamp(currSpeed, 0, maxSpeed);
			} else {
				currSpeed -= 15;
				currSpeed = Mathf.Clamp(currSpeed, 0, maxSpeed);
			}

			// Distance per step is deltaTime*10*currSpeed: 0.02*10*50 = 10 units.
			carTransform.Translate(Vector3.forward*(delta*currSpeed));
			StartCoroutine(HideGUI());
			
		}
		Debug.DrawRay(transform.position, Vector3.forward*7500, Color.cyan);
	
	}
	
	//
	// Espera un momento antes de ocultar la opcion "Tap to start"
	//
	public IEnumerator HideGUI () {
		// Waits in scaled time, so while Time.timeScale is 0 the wait does not advance.
		yield return new WaitForSeconds(1.5f);
		TapToStart.SetActive(false);
	}
}
