/*
 * Leapfrogs two road sections. When Armature enters this trigger, both speed limits rise and,
 * after a delay, the section ahead is moved to the current section's end, the trigger follows it,
 * and the two swap roles.
 */
using UnityEngine;
using System.Collections;

public class MapControl1 : MonoBehaviour {

	private CarController1 cc;
	private Accelerometer1 accel;
	public Transform current;
	public Transform next;
	public Transform currEnd;
	public Transform nextStart;
	
	// Use this for initialization
	public virtual void Start () {
		currEnd = current.FindChild("end");
		nextStart = next.FindChild("start");
		cc = (CarController1)GameObject.FindGameObjectWithTag("player").GetComponent(typeof(CarController1));
		accel = (Accelerometer1)GameObject.Find("Car/Armature").GetComponent(typeof(Accelerometer1));
	}

	public virtual void OnTriggerEnter(Collider coll) {
		if(coll.name == "Armature") {
			StartCoroutine(ApplyMap());
			cc.maxSpeed += 3;
			accel.maxSpeed += 0.5f;
		}
	}
	
	public virtual IEnumerator ApplyMap() {
		yield return new WaitForSeconds(0.6f);
	    Vector3 nextPos = next.position;
	    // Only z changes, so the section keeps its x and y and is placed where current's end child
	    // sits.
	    nextPos.z = currEnd.position.z;
	    next.position = nextPos;
		
	    Vector3 triggerPos = transform.position;
	    triggerPos.z = currEnd.position.z;
	    transform.position = triggerPos;
		Swap();
	}
	
	/// <summary>
	/// currEnd and nextStart are looked up again after the swap, so the next move uses the new
	/// current section's end.
	/// </summary>
	public virtual void Swap() {
		Transform temp = next;
		next = current;
		current = temp;
		currEnd = current.FindChild("end");
		nextStart = next.FindChild("start");
	}
}
