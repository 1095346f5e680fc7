using UnityEngine;

[System.Serializable]
public class Collision : MonoBehaviour {

	/// <summary>
	/// Tags are case sensitive. An object named rock(Clone) is destroyed on its first trigger
	/// contact, whatever it touches.
	/// </summary>
	public void OnTriggerEnter (Collider collider)
	{
		// Se destruye al tocar un enemigo o un destructor
		if (collider.gameObject.tag == "enemy") Destroy(this.gameObject);
		else if (collider.gameObject.tag == "Destroy") Destroy(this.gameObject);
		// Clean debris
		if (this.gameObject.name == "rock(Clone)") Destroy(this.gameObject);
	}
}
