using UnityEngine;

/// <summary>
/// Follows the target sideways only. Height and depth stay fixed.
/// </summary>
public class Shadow1 : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	public virtual void Update () {
	    Vector3 shadowPos = transform.position;
		shadowPos.x = target.position.x;
		transform.position = shadowPos;
	}
}
