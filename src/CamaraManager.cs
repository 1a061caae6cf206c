using UnityEngine;

/// <summary>
/// Handles zoom with the scroll wheel by changing the orthographic size within
/// minOrthoCamara..maxOrthoCamara.
/// </summary>
public class CamaraManager : MonoBehaviour {

	// VARIABLES PUBLICAS

	/// <summary>
	/// The instance.
	/// </summary>
	public static CamaraManager instance;

	/// <summary>
	/// Si esta chequeado se invierte el scroll.
	/// </summary>
	public bool invertirScroll;

	/// <summary>
	/// The minimo orthographico de la camara.
	/// </summary>
	public float minOrthoCamara = 4f;

	/// <summary>
	/// The maximo orthographico de la camara.
	/// </summary>
	public float maxOrthoCamara = 16f;

	/// <summary>
	/// Velocidad scroll.
	/// </summary>
	public float velocidadScroll = 2f;

	/// <summary>
	/// The limites borde camara.
	/// </summary>
	public Vector2 limitesBordeCamara { get; set; }

	// INICIO

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {
		// Negating the speed flips the zoom direction of the wheel.
		if (invertirScroll) {
			velocidadScroll *= -1f;
		}

		// Keeps the size set in the scene inside the allowed range from the first frame.
		Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, minOrthoCamara, maxOrthoCamara);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		float scroll = Input.GetAxis("Mouse ScrollWheel");

		// Zoom is ignored while a text or image window is open.
		if (scroll != 0f && !InfoMgr.ins.estaVentanaTextoAbierta && !InfoMgr.ins.estaVentanaImagenAbierta) {
			float nuevoSize = Camera.main.orthographicSize + scroll * velocidadScroll;

			Camera.main.orthographicSize = Mathf.Clamp(nuevoSize, minOrthoCamara, maxOrthoCamara);

			// After zoom the visible area changes, so the camera edges and then the map bounds
			// must be recomputed, and the map re-clamped into them.
			ActualizarLimitesCamara();

			// ACTUALIZAMOS EL CONTENEDOR DE IMAGENES
			MoverMapa.ins.ActualizarLimitesMapa();
			MoverMapa.ins.ActualizarPosicionMapa(MoverMapa.ins.gameObject.transform.position);
		}
	}

	// METODOS

	/// <summary>
	/// Actualizars the limites camara.
	/// </summary>
	public void ActualizarLimitesCamara() {
		limitesBordeCamara = ObtenerLimitesCamara();
	}

	/// <summary>
	/// Returns the limites camara.
	/// </summary>
	/// <returns>The limites camara.</returns>
	Vector2 ObtenerLimitesCamara() {
		// The bottom-left screen corner in world space; taking absolute values gives half the
		// visible width and height, assuming the camera is centred on the world origin.
		Vector2 limites = Camera.main.ScreenToWorldPoint(Vector3.zero);

		limites = new Vector2(Mathf.Abs(limites.x),Mathf.Abs(limites.y));
		return limites;
	}
}
