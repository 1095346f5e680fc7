using UnityEngine;

//
// Efectos de sonido: una sola fuente que sobrevive a los cambios de nivel
//
public class Sounds {
	private static AudioSource source;

	//
	// Reproduce el clip una vez, si los efectos estan activos
	//
	public static void Play (AudioClip clip) {
		if (!ShouldPlaySFX()) return;
		if (!source) {
			GameObject obj = new GameObject("Sounds");
			Object.DontDestroyOnLoad(obj);
			source = obj.AddComponent(typeof(AudioSource)) as AudioSource;
		}
		source.PlayOneShot(clip);
	}

	// Los efectos estan activos mientras "sfxOff" valga 0 (o no exista)
	public static bool ShouldPlaySFX () {
		return PlayerPrefs.GetInt("sfxOff") == 0;
	}
}
