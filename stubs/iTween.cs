// Replacement of the iTween tweening library, which no registry serves: the two calls that the
// game makes, ValueTo and MoveTo, written from their callers.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	private Hashtable args;
	private float elapsed;
	private Vector3 start;

	// Sends the value going from "from" to "to" over "time" seconds to the target's "onupdate" method
	public static void ValueTo (GameObject target, Hashtable args) {
		Add(target, args);
	}

	// Moves the target to "position", its local position when "islocal", over "time" seconds
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = Add(target, args);
		tween.start = tween.Local() ? target.transform.localPosition : target.transform.position;
	}

	private static iTween Add (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent(typeof(iTween)) as iTween;
		tween.args = args;
		return tween;
	}

	private bool Local () {
		return args.ContainsKey("islocal") && (bool)args["islocal"];
	}

	public void Update () {
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp(elapsed / System.Convert.ToSingle(args["time"]), 0, 1);
		if (args.ContainsKey("onupdate")) {
			double from = System.Convert.ToDouble(args["from"]), to = System.Convert.ToDouble(args["to"]);
			double value = from + (to - from) * t;
			bool ints = args["from"] is int && args["to"] is int;
			gameObject.SendMessage((string)args["onupdate"], ints ? (object)(int)System.Math.Round(value) : (float)value);
		} else {
			if ("easeInOutQuart".Equals(args["easetype"])) t = t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (t - 1) * (t - 1) * (t - 1) * (t - 1);
			Vector3 position = start + ((Vector3)args["position"] - start) * t;
			if (Local()) transform.localPosition = position;
			else transform.position = position;
		}
		if (elapsed >= System.Convert.ToSingle(args["time"])) Destroy(this);
	}
}
