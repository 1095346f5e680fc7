using UnityEngine;
using System.Collections;

//
// Script que controla lo relativo a la consola de resultados
//
[System.Serializable]
public class Results : MonoBehaviour {
	//
	// Se conecta con todo lo relacionado con el score en los demas scripts
	//
	private TouchController tc;
	private Score myScore;
	private StarCollect sc;
	//
	// Contador de frames para el fade
	//
	private int fadeCounter;
	//
	// Algunos de los objetos de la GUI de los resultados
	// 
	public TextMesh starsGUI;
	public TextMesh multiplier;
	public TextMesh distanceGUI;
	public TextMesh totalScore;	
	//
	// Propiedad que activa el script si finaliza de countear los scores de forma que el juego no
	// sea reiniciado por accidente sin que muestre los resultados de forma adecuada
	//
	public bool readyToTap;
	//
	// Array de objetos que serian deshabilitados cuando caiga en el choque y se requiere mostrar los resultados
	//
	public Transform[] objectsToHide;
	//
	// El objeto que parpadea cuando ya se puede tocar para continuar
	//
	public GameObject fadingTap;


	public void Awake () {tc = TouchController.New();}
	
	//
	// Otra vez los scripts se conectan, posteriormente, precarga anuncios (Shotcuts de PluginController, no muy relacionado con Results)
	//
	public void Start () {
		myScore = GameObject.Find("Car").GetComponent(typeof(Score)) as Score;
		sc = GameObject.Find("Car").GetComponent(typeof(StarCollect)) as StarCollect;
		// Ads are cached here so ShowAds has them ready at restart.
		PluginsController.CacheAds("onnewturn");
	}	
	
	//
	// Si se ha mostrado el fadeTap (parpadeao TAP TO tap) y se toca la pantalla, despliega un anuncio
	// de tipo VOLVERSE A JUGAR y luego re-inicia el juego
	//
	public void Update () {
		// readyToTap is set only at the end of Total, 2 s after the crash, so a touch during the
		// count-up cannot restart. The reload resets the scene, but TouchController persists.
		if (tc.Began() && readyToTap) {
			PluginsController.ShowAds("onnewturn");
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	//
	// Esconde los objetos necesarios y luego actualiza las GUI con los datos relevantes (los que se consultan con el script StarCollect)...
	//
	public void UpdateGUI () {
		// .active is the legacy setter for the object's active state.
		for (int i = 0;  i < objectsToHide.Length; i++) objectsToHide[i].gameObject.active = false;
		starsGUI.text = sc.totalStars.ToString();
		distanceGUI.text = "Distance : "+myScore.score;
		multiplier.text = "Multiplier : "+sc.multiplier;
	}

	//
	// La animacion q va a desplegar el score y la liberacion del fadeTAP para decirnos que esta listo para el replay
	// Aca es donde se hace el reporte del score a la leaderboard de Gamecenter.
	//
	public IEnumerator Total () {
		// Stars and distance are added, then multiplied: multiplier 2, 30 stars and a score of 450
		// give 960.
		int total = (sc.multiplier*(sc.totalStars + myScore.score));
		PluginsController.ReportScore(total, "com.elvomex.score");
		Hashtable arguments = new Hashtable {
											{"from", 0}, 
											{"to", total}, 
											{"onupdate", "updateFromValue"}, 
											{"time", 2}
		};
		
		// iTween sends values from 0 to total to updateFromValue over 2 s, so that method name
		// must stay as it is.
		iTween.ValueTo (gameObject, arguments);
		// The high score only ever rises. GetInt gives 0 for a missing key, so the first positive
		// total is stored.
		if (total > PlayerPrefs.GetInt("highScore")) PlayerPrefs.SetInt("highScore", total);
		// Matches the 2 s count-up, so the tap prompt appears when the number is final.
		yield return new WaitForSeconds(2);
		fadingTap.animation.CrossFade("fade_Anim",0);
		readyToTap = true;
	}

	public void updateFromValue (int newValue) {
		totalScore.text = newValue.ToString();
	
	}

	//
	// Mostrando la animacion de la pantalla de resultado la primera vez
	//
	public void Show () {
		// Local position target, reached over 0.6 s.
		Hashtable arguments = new Hashtable {
											{"position", new Vector3(532, 36, 0)}, 
											{"easetype", "easeInOutQuart"}, 
											{"time", 0.6f}, 
											{"islocal", true}
		};
		iTween.MoveTo(gameObject, arguments);	

	}
}
