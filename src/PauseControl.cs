using UnityEngine;

//
// Controla la pausa del juego
//
[System.Serializable]
public class PauseControl : MonoBehaviour {
	private TouchController tc;

	//
	// Inicia el TouchController y desactiva el GUILayout
	//
	public void Awake () {
		tc = TouchController.New();
		useGUILayout = false;
	}
	
	//
	// Coloca el time scale en 1, que vendria siendo la velocidad normal del tiempo en Unity.
	//
	public void Start () {
		// Time.timeScale survives scene loads, so a restart made while paused would otherwise stay
		// frozen.
		Time.timeScale = 1;
	}
	
	
	//
	// Si se toca el boton de pausa, aparece el menu
	//
	public void Update () {
		if (tc.Tap(gameObject)) {
			Show ();
		}
	}
	
	//
	// Disponible desde otros scripts, despausa el juego
	//
	public void Unpause () {
		Time.timeScale = 1;
		gameObject.collider.enabled = true;
	}

	//
	// Se le manda a PauseMenu la orientacion, el mensaje para despausar
	// y el objeto que lo recibira
	//
	public void Show () {
		// Disabling the collider stops the pause button being tapped again while the menu is open;
		// Unpause turns it back on.
		gameObject.collider.enabled = false;
		PauseMenu.Show(ScreenOrientation.Portrait, "Unpause", gameObject);
		Time.timeScale = 0;
	}
}
