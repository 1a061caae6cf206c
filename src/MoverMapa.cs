using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drags the map with the mouse, clamping its position so the map edges never come inside the
/// camera view.
/// </summary>
public class MoverMapa : MonoBehaviour {

	// CLASES PUBLICA

	/// <summary>
	/// Limites.
	/// </summary>
	public class Limites {
		public float xPositivo;
		public float xNegativo;
		public float yPositivo;
		public float yNegativo;
	}

	// VARIABLES PUBLICAS

	/// <summary>
	/// The ins.
	/// </summary>
	public static MoverMapa ins;

	/// <summary>
	/// The limite mapa.
	/// </summary>
	private Limites limiteMapa;

	/// <summary>
	/// The box coll referencia.
	/// </summary>
	private Vector3 boxCollReferencia;

	/// <summary>
	/// The pos punter pantalla.
	/// </summary>
	private Vector3 posPunteroPantalla = Vector3.zero;

	/// <summary>
	/// The offset.
	/// </summary>
	private Vector3 offset = Vector3.zero;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		ins = this;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {
		// Half the collider size gives the map's extents from its centre.
		boxCollReferencia = GetComponent<BoxCollider>().size * 0.5f;

		// Camera edges must be known before the map bounds that depend on them.
		CamaraManager.instance.ActualizarLimitesCamara();

		ActualizarLimitesMapa();
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown() {
		// Si detecta el mouse sobre un componente UI no se activa el mouse sobre el sprite
		if (!EventSystem.current.IsPointerOverGameObject() && !InfoMgr.ins.estaVentanaAbierta && !AudioMgr.ins.bloquearMapa) {
			// CAPTURA LA POSICIÓN DEL MOUSE O CLIENT
			posPunteroPantalla = Camera.main.WorldToScreenPoint(gameObject.transform.position);

			// REALIZADO DESPUES QUE CLICKEA
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posPunteroPantalla.z));
		}
	}

	/// <summary>
	/// Raises the mouse drag event.
	/// </summary>
	void OnMouseDrag() {
		// Si detecta el mouse sobre un componente UI no se activa el mouse sobre el sprite
		if (!EventSystem.current.IsPointerOverGameObject() && !InfoMgr.ins.estaVentanaImagenAbierta && !InfoMgr.ins.estaVentanaTextoAbierta && !AudioMgr.ins.bloquearMapa) {
			// LA POSICION DE CURSOR O CLIENT INCLUYENDO LA ALTURA
			Vector3 cEnPantalla = new Vector3(Input.mousePosition.x, Input.mousePosition.y, posPunteroPantalla.z);

			Vector3 pos = Camera.main.ScreenToWorldPoint(cEnPantalla) + offset;

			ActualizarPosicionMapa(pos);
		}
	}

	// METODOS

	/// <summary>
	/// Actualizars the posicion mapa.
	/// </summary>
	/// <param name="pos">Position.</param>
	public void ActualizarPosicionMapa(Vector3 pos) {
		Vector3 nuevaPos = this.transform.position;

		// Bounds are symmetric around the origin.
		nuevaPos.x = Mathf.Clamp(pos.x, limiteMapa.xNegativo, limiteMapa.xPositivo);
		nuevaPos.y = Mathf.Clamp(pos.y, limiteMapa.yNegativo, limiteMapa.yPositivo);

		this.transform.position = nuevaPos;
	}

	/// <summary>
	/// Actualizars the limites mapa.
	/// </summary>
	public void ActualizarLimitesMapa() {
		limiteMapa = ObtenerLimitesMapa();
	}

	/// <summary>
	/// Returns the limites mapa.
	/// </summary>
	/// <returns>The limites mapa.</returns>
	Limites ObtenerLimitesMapa() {
		Limites limites = new Limites();
		// Half map width minus half view width; e.g. map 40 wide and view half-width 8 gives a
		// range of -12..12. A view wider than the map keeps it at the centre.
		limites.xPositivo = Mathf.Max(0f, boxCollReferencia.x - CamaraManager.instance.limitesBordeCamara.x);
		limites.xNegativo = -limites.xPositivo;

		limites.yPositivo = Mathf.Max(0f, boxCollReferencia.y - CamaraManager.instance.limitesBordeCamara.y);
		limites.yNegativo = -limites.yPositivo;

		return limites;
	}
}
