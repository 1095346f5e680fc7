using UnityEngine;

//
// Menu de pausa con un solo boton para continuar
//
public class PauseMenu : MonoBehaviour {
	private TouchController tc;
	private string message;
	private GameObject receiver;

	//
	// Abre el menu en la orientacion dada. Al tocar el boton se cierra y manda el mensaje al objeto
	//
	public static void Show (ScreenOrientation orientation, string message, GameObject receiver) {
		Screen.orientation = orientation;
		GameObject menu = new GameObject("PauseMenu");
		menu.transform.parent = Camera.main.transform;
		menu.transform.localPosition = new Vector3(0, -100, 50);
		Collider button = menu.AddComponent(typeof(Collider)) as Collider;
		button.size = new Vector3(200, 80, 10);
		PauseMenu pm = menu.AddComponent(typeof(PauseMenu)) as PauseMenu;
		pm.message = message;
		pm.receiver = receiver;
	}

	public void Awake () {tc = TouchController.New();}

	// Update corre aun con Time.timeScale en 0
	public void Update () {
		if (tc.Tap(gameObject)) {
			Destroy(gameObject);
			receiver.SendMessage(message);
		}
	}
}
