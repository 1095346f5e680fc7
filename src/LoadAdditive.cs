using UnityEngine;

//
// Abre un nivel de forma aditiva
//
[System.Serializable]
public class LoadAdditive : MonoBehaviour {

	public GameObject obj;
	public void Start () {
		// Adds the menu scene's objects without unloading the current scene. The scene must be in
		// the build settings.
		Application.LoadLevelAdditive ("Main Menu (Portrait)");
	}
}
