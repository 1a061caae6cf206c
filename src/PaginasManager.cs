using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows one page of text at a time with a fade, numbered from 1.
/// </summary>
public class PaginasManager : MonoBehaviour  {

	/// <summary>
	/// Las paginas de texto.
	/// </summary>
	public Text[] paginas;

	/// <summary>
	/// To show numero de pagina.
	/// </summary>
	public Text numeroPagina;

	/// <summary>
	/// To fade the pages.
	/// </summary>
	public CanvasGroup canvasGroup;

	/// <summary>
	/// To next page.
	/// </summary>
	public Button btnAdelante;

	/// <summary>
	/// To previous page.
	/// </summary>
	public Button btnAtras;

	/// <summary>
	/// The index pagina.
	/// </summary>
	int indicePagina = 1;

	/// <summary>
	/// The tiempo cambio.
	/// </summary>
	public float tiempoCambio = 1f;

	/// <summary>
	/// The en transicion.
	/// </summary>
	private bool enTransicion;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {
		// Mostramos cada pagina
		canvasGroup.alpha = 1f;

		// DESHABILITAMOS LAS DEMAS PAGINAS
		for (int i = 0; i < paginas.Length; i++) {
			// Only the first page is visible at start.
			if (i == 0) {
				paginas[i].gameObject.SetActive(true);
			} else {
				paginas[i].gameObject.SetActive(false);
			}
		}

		// PREPARAMOS LOS BOTONES RESETEAMOS
		btnAdelante.onClick.RemoveAllListeners();
		btnAdelante.onClick.AddListener(
			() => { AvanzarPagina(); }
		);

		btnAtras.onClick.RemoveAllListeners();
		btnAtras.onClick.AddListener(
			() => { RegresarPagina(); }
		);

		numeroPagina.text = "1/" + paginas.Length;
	}

	void Update() {
		numeroPagina.text = indicePagina + "/" + paginas.Length;
	}

	/// <summary>
	/// Avanzars the pagina.
	/// </summary>
	public void AvanzarPagina() {
		// Ignores clicks during a fade so the index and the visible page stay in step.
		if (indicePagina >= paginas.Length || enTransicion) {
			return;
		}

		StartCoroutine(IAvanzarPagina());
	}

	/// <summary>
	/// Regresars the pagina.
	/// </summary>
	public void RegresarPagina() {
		if (indicePagina <= 1 || enTransicion) {
			return;
		}

		StartCoroutine(IRegresarPagina());
	}

	// PRIVADO

	void ActivarObjeto(Text goTexto, bool activar) {
		goTexto.gameObject.SetActive(activar);
	}

	IEnumerator IAvanzarPagina() {
		enTransicion = true;

		yield return StartCoroutine(CambiarAlfaPanel(1f, 0f));

		// indicePagina is 1-based, so page n sits at index n-1; the counter changes only after the
		// fade in.
		ActivarObjeto(paginas[indicePagina - 1], false);
		ActivarObjeto(paginas[indicePagina], true);

		yield return StartCoroutine(CambiarAlfaPanel(0f, 1f));

		enTransicion = false;
		indicePagina++;
	}

	IEnumerator IRegresarPagina() {
		enTransicion = true;
		yield return StartCoroutine(CambiarAlfaPanel(1f, 0f));

		ActivarObjeto(paginas[indicePagina - 1], false);
		ActivarObjeto(paginas[indicePagina - 2], true);

		yield return StartCoroutine(CambiarAlfaPanel(0f, 1f));

		enTransicion = false;
		indicePagina--;
	}

	IEnumerator CambiarAlfaPanel(float de, float a) {
		float timer = 0f;
		// The alpha goes from de to a over tiempoCambio seconds; Lerp clamps the overshoot of the
		// last frame.
		float multiplicador = 1f / tiempoCambio;

		while (timer < 1.0f) {
			timer += Time.deltaTime * multiplicador;
			canvasGroup.alpha = Mathf.Lerp(de, a, timer);
			yield return null;
		}

		yield return null;
	}
}
