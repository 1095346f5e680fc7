/*
 * Steers the car between three lanes from device tilt. Start caches this transform, the
 * CarController1 on the parent and the CarCollider1 on Car/Armature. Update acts only while that
 * controller reports started and the collider reports no hit. Tilt beyond ±0.21 eases x toward a
 * side lane and leans the rotation's y component. Tilt inside ±0.16 eases both back to center.
 * Tilt between those bands leaves the car as it is.
 */
using UnityEngine;

public class Accelerometer1 : MonoBehaviour {
	
	public Transform carTransform;

	private Vector2 acceleration = Vector2.zero;
	public float clampLimit;
 	private CarController1 cc;
	private CarCollider1 carColl;
	public float maxSpeed;
	public float speed;
	/// <summary>
	/// Lane x targets for left, center and right, paired by index with the lean values in
	/// rotatePos.
	/// </summary>
	private float[] pos = new float[] {-70f, 0f, 70};
	private bool played = false;
	public float currSpeed;
	private float[] rotatePos = new float[] {-0.13f, 0f, 0.13f};

	// Use this for initialization
	public virtual void Start () {
		carTransform = transform;
		currSpeed = maxSpeed;
		cc = (CarController1)transform.parent.GetComponent(typeof(CarController1));
		carColl = (CarCollider1)GameObject.Find("Car/Armature").GetComponent(typeof(CarCollider1));
		// Keeps the screen awake, since play uses tilt and gives no touches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		float x = Input.acceleration.x;
		if(cc.started && !carColl.isHit) {

           // Lerp by deltaTime×speed closes a fraction of the remaining gap each frame: with speed
           // 5 at 0.02 s, t is 0.1, so from x 0 the first frame reaches -7 and later frames move
           // less.
           if(x < -0.21f) {
                Vector3 leftPos = carTransform.position;
                leftPos.x = Mathf.Lerp(carTransform.position.x, pos[0], Time.deltaTime * speed);
                carTransform.position = leftPos;

                // Once x is past -50 and near the lane, the lean eases back to straight at a third
                // of the rate.
                if(transform.position.x < -50) {
                    Quaternion straightRot = carTransform.rotation;
                    straightRot.y = Mathf.Lerp(carTransform.rotation.y, rotatePos[1], Time.deltaTime * (speed / 3));
                    carTransform.rotation = straightRot;
                }
                else {
                    Quaternion leftRot = carTransform.rotation;
                    leftRot.y = Mathf.Lerp(carTransform.rotation.y, rotatePos[0], Time.deltaTime * speed);
                    carTransform.rotation = leftRot;
                }
            }
            if (x > 0.21f) {
                Vector3 rightPos = carTransform.position;
                rightPos.x = Mathf.Lerp(carTransform.position.x, pos[2], Time.deltaTime * speed);
                carTransform.position = rightPos;

                // Past 50 and near the right lane, the lean eases back to straight at a third of
                // the rate.
                if (transform.position.x > 50) {
                    Quaternion straightRot = carTransform.rotation;
                    straightRot.y = Mathf.Lerp(carTransform.rotation.y, rotatePos[1], Time.deltaTime * (speed / 3));
                    carTransform.rotation = straightRot;
                }

                else {
                    Quaternion rightRot = carTransform.rotation;
                    rightRot.y = Mathf.Lerp(carTransform.rotation.y, rotatePos[2], Time.deltaTime * speed);
                    carTransform.rotation = rightRot;
                }
            }
            else if(x > -0.16f && x < 0.16f) {

                Vector3 centerPos = carTransform.position;
                centerPos.x = Mathf.Lerp(carTransform.position.x, pos[1], Time.deltaTime * speed);
                carTransform.position = centerPos;
                 
                Quaternion centerRot = carTransform.rotation;
                centerRot.y = Mathf.Lerp(carTransform.rotation.y, rotatePos[1], Time.deltaTime * speed);
                carTransform.rotation = centerRot;
            }
		}
	}
}
