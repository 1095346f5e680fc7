using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarController1 : MonoBehaviour
{
	private TouchController tc;
	private Score myScore;
	private starsControl sc;
	private CarCollider1 carColl;
	private Results result;
	private bool played;
	public bool isHit;
	public bool started;
	public Transform carTransform;
	public int maxSpeed;
	public int currSpeed;
	public GameObject TapToStart;

	public virtual void Awake()
	{
		tc = TouchController.New();
	}

	public virtual void Start()
	{
		carTransform = transform;
		currSpeed = 0;
		myScore = GetComponent(typeof(Score)) as Score;
		sc = GameObject.Find("Coins").GetComponent(typeof(starsControl)) as starsControl;
		carColl = GameObject.Find("Car/Armature").GetComponent(typeof(CarCollider1)) as CarCollider1;
		result = GameObject.Find("Results").GetComponent(typeof(Results)) as Results;
	}

	public virtual void Update()
	{
		// The played latch lets only the first touch start the run; later touches change nothing.
		if(tc.Began() && !played)
		{
			started = true;
			played = true;
		}
	}

	public virtual void FixedUpdate()
	{
		if(started)
		{
			// In FixedUpdate, Time.deltaTime gives the fixed step length, so distance per step is
			// that step times 10 times currSpeed.
			float delta = Time.deltaTime * 10;
			if(!carColl.isHit)
			{
				// Speed rises by one per physics step until it reaches maxSpeed.
				currSpeed++;
				currSpeed = Mathf.Clamp(currSpeed, 0, maxSpeed);
			}
			else
			{
				// While carColl reports a hit, speed falls by 15 per step and is clamped at zero:
				// for example, 40 becomes 25, then 10, then 0.
				currSpeed -= 15;
				currSpeed = Mathf.Clamp(currSpeed, 0, maxSpeed);
			}
			carTransform.Translate(Vector3.forward * (delta * currSpeed));
			StartCoroutine(HideGUI());
		}
		else if(carColl.isHit)
		{
			currSpeed = 0;
		}
	}

	public virtual IEnumerator HideGUI()
	{
		// TapToStart stays visible for 1.5 seconds after the run starts.
		yield return new WaitForSeconds(1.5F);
		TapToStart.SetActive(false);
	}
}
