using UnityEngine;
using System.Collections;

//
// Controla las transiciones infinitos de los niveles
//
[System.Serializable]
public class MapControl : MonoBehaviour {

	private CarController cc;
	private Accelerometer accel;

	public Transform current;
	public Transform next;
	public Transform currEnd;
	public Transform nextStart;

	
	public void Start () {
		currEnd = current.FindChild("end");
		nextStart = next.FindChild("start");
		cc = GameObject.FindGameObjectWithTag("player").GetComponent(typeof(CarController)) as CarController;
		accel = GameObject.FindGameObjectWithTag("player").GetComponent(typeof(Accelerometer)) as Accelerometer;
	}

	//
	// Cuando salgamos del road colocamos los proximos
	//
	public void OnTriggerEnter (Collider coll) {
		// Fires only for the object named Car with tag player.
		if(coll.name == "Car" && coll.tag == "player") {
			StartCoroutine(ApplyMap());
			// Each segment passed adds 3 to the car's maxSpeed and 0.5 to the accelerometer's.
			// This lasts until the level reloads.
			cc.maxSpeed += 3;
			accel.maxSpeed += 0.5f;
		}
	}

	//
	// Le damos un momento para que no suceda de golpe
	// Movemos el proximo tramo al final del actual y luego los intercambiamos
	//
	public IEnumerator ApplyMap () {
		// Moves the next segment to the current end, then moves this trigger there too, so it
		// fires again at the end of the new segment.
		yield return new WaitForSeconds(0.6f);
		var nextPos = next.position;
		nextPos.z = currEnd.position.z;
		next.position = nextPos;

		var triggerPos = transform.position;
		triggerPos.z = currEnd.position.z;
		transform.position = triggerPos;

		// Must come after the moves, so currEnd then refers to the segment just placed.
		Swap ();
	}

	//
	// Swapieamos los enfrente y los atras para lograr la iteraccion
	//
	public void Swap () {
		Transform temp = next;
		next = current;
		current = temp;

		// Both segments need children named "end" and "start".
		currEnd = current.FindChild("end");
		nextStart = next.FindChild("start");
	}
}
