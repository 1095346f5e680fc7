using UnityEngine;

//
// Script de score
//

[System.Serializable]
public class Score : MonoBehaviour {

	public int score;				// El score actual de la sesion
	public TextMesh scoreGUI;		// El label donde aparecera
	public TextMesh highScoreGUI;	// El label que muestra el HighScore
	private Vector3 startPos;		// La posicion coordenada donde empezo el juego
	
	public void Start () {
		score = 0;
		// Taken in Start, so the score counts from where the car stands when the scene starts.
		startPos = transform.position; // Setting the first position the car starts at
		highScoreGUI.text = PlayerPrefs.GetInt("highScore").ToString();
		// GetInt gives 0 for a missing key, so this holds until isFirstRun is stored as nonzero.
		if (PlayerPrefs.GetInt("isFirstRun") == 0) ShowTutorials();
	}

	public void Update () {
		// Straight-line distance, including sideways lane moves, over 100 times 3, truncated: 1000
		// units gives 30.
		score = (int)(Vector3.Distance(transform.position, startPos) / 100 * 3);	// The distance between the start point and the car's current position
																		// gives us the distance the car's traveled.
		UpdateGUI();
	}

	public void UpdateGUI () {
		scoreGUI.text = score.ToString();
	}

	// Muestra los tutoriales del auto (si los tiene) solo la primera vez
	public void ShowTutorials () {
		CarController cc = GetComponent(typeof(CarController)) as CarController;
		if (cc) {
			cc.tutsHolder.SetActive(true);
			PlayerPrefs.SetInt("isFirstRun", 1);
		}
	}
}
