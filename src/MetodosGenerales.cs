using UnityEngine;
using System.Collections;

/// <summary>
/// Metodos generales, script debe ser agregado a la escena principal y la escena de carga.
/// </summary>
public class MetodosGenerales : MonoBehaviour {

	/// <summary>
	/// The ins.
	/// </summary>
	public static MetodosGenerales ins;

	/// <summary>
	/// Loading indicator found by tag "Cargando"; it may be absent.
	/// </summary>
	GameObject cargando;

	/// <summary>
	/// The cursor texture.
	/// </summary>
	public Texture2D cursorTexture;

	/// <summary>
	/// The cursor mode.
	/// </summary>
	public CursorMode cursorMode = CursorMode.Auto;

	/// <summary>
	/// The hotspot.
	/// </summary>
	public Vector2 hotspot = Vector2.zero;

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
		// BUSCAMOS EL OBJETO EN LA ESCENA
		cargando = GameObject.FindGameObjectWithTag("Cargando");

		// SI EXISTE LO OCULTAMOS
		if (cargando) {
			// Hidden at start and shown again just before a scene load.
			cargando.SetActive(false);
		}
	}

	/// <summary>
	/// Cargars the escena.
	/// </summary>
	/// <param name="escena">Escena.</param>
	public void CargarEscena(string escena) {
		// Both empty and null names are ignored.
		if (escena != string.Empty && escena != null) {
			if (cargando != null) {
				cargando.SetActive(true);
			}

			Application.LoadLevel(escena);
		}
	}

	/// <summary>
	/// Mostrars the mensaje cargando.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void MostrarMensajeCargando(Object obj) {
		// Throws if obj is not a GameObject.
		GameObject go = (GameObject) obj;
		go.SetActive(true);
	}

	/// <summary>
	/// Salir this instance.
	/// </summary>
	public void Salir() {
		Application.Quit();
	}

	/// <summary>
	/// Mover panel animations.
	/// </summary>
	public void MoverPanel(GameObject panel, Vector3 nuevaPosicion, float tiempo) {
		StartCoroutine(IMoverPanel(panel, nuevaPosicion, tiempo));
	}

	/// <summary>
	/// Foco en boton.
	/// </summary>
	public void PunteroEntro() {
		Cursor.SetCursor(cursorTexture, hotspot, cursorMode);
	}

	/// <summary>
	/// Restores the cursor.
	/// </summary>
	public void PunteroSalio() {
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
	}

	/// <summary>
	/// Ves a pagina web.
	/// </summary>
	/// <param name="pagina">Pagina.</param>
	public void IrAPaginaWeb(string pagina) {
		Application.OpenURL(pagina);
	}

	/// <summary>
	/// Moves from the position at the time of the call to the target over tiempo seconds with
	/// easing; overlapping calls move the same panel at once.
	/// </summary>
	IEnumerator IMoverPanel(GameObject panel, Vector3 nuevaPosicion, float tiempo) {
		float i = 0.0f;
		float rate = 1.0f / tiempo;

		RectTransform recTraActual = panel.GetComponent<RectTransform>();
		Vector3 posActual = recTraActual.localPosition;

		while (i < 1.0) {
			i += rate * Time.deltaTime;
			recTraActual.localPosition = Vector3.Lerp(posActual, nuevaPosicion, Mathf.SmoothStep(0.0f, 1.0f, i));
			yield return null;
		}

		yield return null;
	}

	/// <summary>
	/// Botons the regresar.
	/// </summary>
	/// <param name="escena">Escena.</param>
	public void BotonRegresar(string escena) {
		if (escena != string.Empty) {
			Application.LoadLevel(escena);
		}
	}
}
