using UnityEngine;

//
// Creacion del touch
//
[System.Serializable]
public class TouchController : MonoBehaviour {
	
	public bool getLastTouch;	
	public Vector2 pos = Vector2.zero;
	public TouchPhase phase = TouchPhase.Canceled;
	public Vector2 delta = Vector2.zero;
	public int touchCount;

	//
	// Propiedades para emular los touch en el editor con el mouse
	//
	private bool touchBegan;
	private GameObject aboutToTap;
	
	public static TouchController instance;	
	public static GameObject tcObj;
	
	// El sonido que se reproducira para verificar que todo esta funcionando
	// bien
	public static AudioClip tapSound;

	/// <summary>
	/// Returns the one shared instance and creates its persistent GameObject on the first call.
	/// CarController, PauseControl and Results all read the same phase through it.
	/// </summary>
	public static TouchController New () {
		if (instance) {
			return instance;
		} else {
			tcObj = new GameObject("TouchController");
			instance = tcObj.AddComponent(typeof(TouchController)) as TouchController;			
			return instance;
		}	
	}
	
	public void Awake () {
		// Survives Application.LoadLevel, so the static instance still points to a live object
		// after a restart reload.
		DontDestroyOnLoad(transform);
	}

	public void Update () {
		// An emulated mouse release reports Ended for exactly one frame; the next Update turns it
		// into Canceled so Ended() is not seen twice.
		if (touchBegan && phase == TouchPhase.Ended)
		{
			touchBegan = false;
			phase = TouchPhase.Canceled;
		}
		
			
		Touch t = new Touch();				
		if (Input.touchCount > 0) {
			// Only one touch is tracked: the newest finger when getLastTouch is set, otherwise the
			// first.
			if (getLastTouch) {
				t = Input.GetTouch(Input.touchCount - 1);				
			} else {
				t = Input.GetTouch(0);
			}
			pos = t.position;
			phase = t.phase;
			delta = t.deltaPosition;
			touchCount = Input.touchCount;
		} 
		
		//
		// Ahora se emularan los Touch con el mouse por si se esta en la editor
		//
		else if (Input.GetMouseButtonDown(0)) {
			phase = TouchPhase.Began;
			pos = Input.mousePosition;
			delta = Vector2.zero;
			touchBegan = true;
			touchCount = 1;
			
		} else if (touchBegan && Input.GetMouseButtonUp(0)) {
			phase = TouchPhase.Ended;
			pos = Input.mousePosition;
			delta = Vector2.zero;
			touchCount = 0;
			
		} else if (touchBegan && pos != (Vector2)Input.mousePosition) {
			phase = TouchPhase.Moved;
			// Pixel movement since the last frame: pos (100,200) and mouse at (110,205) give delta
			// (10,5).
			delta = Input.mousePosition - (Vector3)pos;
			pos = Input.mousePosition;
			touchCount = 1;
			
		} else if (touchBegan && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonUp(0)) {
			phase = TouchPhase.Stationary;
			pos = Input.mousePosition;
			delta = Vector2.zero;
			touchCount = 1;
			
		} else {
			// With no touch and no mouse held, t is a default Touch, so pos falls back to its zero
			// position.
			pos = t.position;
			phase = TouchPhase.Canceled;
			delta = Vector2.zero;
			touchCount = 0;
		}
		
		//
		//  Se hace esto porque Moved deja un "rastro" invisible que modifica los calculos
		//  de delta
		//
		if (phase != TouchPhase.Moved) delta = Vector2.zero; 

	}

	//
	// Verifica que el boton fue solo apretado (y no jalado): el touch debe
	// empezar y terminar sobre el mismo objeto
	//
	public bool Tap (GameObject obj) {
		// A press over obj arms it. Only a release while obj is still armed counts, and only if
		// the pointer is still over obj. That release disarms obj whether or not it hits.
		if (Began() && CheckHit(obj))
			aboutToTap = obj;
		
		if (Ended() && aboutToTap == obj) {
			aboutToTap = null;
			return CheckHit(obj);
		}
			
		return false;
	}

	// Devuelve si el touch empieza en el objeto
	public bool BeganHit (GameObject obj) {
		return (Began() ? CheckHit(obj) : false);
	}

	// Devuelve si el touch termina en el objeto
	public bool EndedHit (GameObject obj) {
		return (Ended() ? CheckHit(obj) : false);
	}

	// Devuelve si el touch se mueve dentro del objeto
	public bool MovedHit (GameObject obj) {
		return (Moved() ? CheckHit(obj) : false);
	}

	// Devuelve si el touch dentro del objeto
	public bool StationaryHit (GameObject obj) {
		return (Stationary() ? CheckHit(obj) : false);
	}

	// Devuelve si el touch se ha iniciedo
	public bool Began () {
		return (phase == TouchPhase.Began);
	}

	// Devuelve si el touch ha terminado
	public bool Ended () {
		return (phase == TouchPhase.Ended);
	}

	// Devuelve si el touch se esta moviendo
	public bool Moved () {
		return (phase == TouchPhase.Moved);
	}

	// Devuelve si el touch se ha quedado fijo en un lugar
	public bool Stationary () {
		return (phase == TouchPhase.Stationary);
	}

	// Devuelve si el touch se ha cancelado
	public bool Cancelled () {
		return (phase == TouchPhase.Canceled);
	}
	
	//
	// Verifica que el touch este en el collider que pertenece al objeto
	//
	public bool CheckHit (GameObject obj) {
		RaycastHit hit;
		// Inactive objects never count. The ray runs from Camera.main for at most 1000 units, and
		// obj must have a collider.
		return (obj.active ? obj.collider.Raycast(Camera.main.ScreenPointToRay(pos), out hit, 1000) : false);
	}

}
