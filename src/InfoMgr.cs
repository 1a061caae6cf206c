using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Opens and closes the image and text windows with a slide from below the screen, one at a time,
/// and blocks new actions while a slide runs.
/// </summary>
public class InfoMgr : MonoBehaviour {

	// VARIABLES PUBLICAS

	/// <summary>
	/// The ins.
	/// </summary>
	public static InfoMgr ins;

	public GameObject panelImagen;
	public Image contImagen;
	public Text pieImagen;

	public GameObject panelTexto;
	public Text contTexto;
	public Scrollbar scrollTexto;

	public Sprite sImgsNormal;
	public Sprite sTextoNormal;
	public Sprite sImgsDis;
	public Sprite sTextoDis;

	public Button btnImagenes;
	public Button btnTextos;

	public GameObject iconosImagenes;
	public GameObject iconosTextos;

	/// <summary>
	/// Para saber si la ventana imagen esta abierta.
	/// </summary>
	public bool estaVentanaImagenAbierta { get; set; }

	/// <summary>
	/// Para saber si esta la ventana del texto abierta.
	/// </summary>
	public bool estaVentanaTextoAbierta { get; set; }

	/// <summary>
	/// Para saber si alguna ventana imagen o texto esta abierta.
	/// </summary>
	public bool estaVentanaAbierta { get; set; }

	// VARIABLES PRIVADAS
	/// <summary>
	/// The dic sprites imagenes.
	/// </summary>
	Dictionary<int, Sprite> dicSpritesImagenes = new Dictionary<int, Sprite>();

	/// <summary>
	/// The pos inic y.
	/// </summary>
	private float posIniY;

	/// <summary>
	/// The esta panel en animacion.
	/// </summary>
	private bool estaPanelEnAnimacion;

	/// <summary>
	/// The tiempo animacion.
	/// </summary>
	public float tiempoAniPanel = 2f;

	/// <summary>
	/// Variable para simular pulsar un ID del mapa.
	/// </summary>
	public int idRefTemp = 1;

	// INICIO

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
		if (panelImagen.activeSelf) {
			panelImagen.SetActive(false);
		}

		if (panelTexto.activeSelf) {
			panelTexto.SetActive(false);
		}

		// Images are indexed once at startup; sprites added later will not be found.
		LlenarDiccionarioImagenes();
	}

	// FUNCIONES DE USUARIO

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() { 

		// Si se pulsa la tecla escape y no hay animacion corriendo entonces cerramos ventana
		// para que no pasa por animación
		if (Input.GetKeyDown(KeyCode.Escape) && !estaPanelEnAnimacion) {
			if (estaVentanaImagenAbierta) {
				AnimarPanelSaliendo(panelImagen);
				estaVentanaImagenAbierta = false;
			} else if (estaVentanaTextoAbierta) {
				AnimarPanelSaliendo(panelTexto);
				estaVentanaTextoAbierta = false;
			}
		}

		// SE PULSO LA TECLA T PARA MOSTRAR TEXTOS TEST
		if (Input.GetKeyDown(KeyCode.T)) {
			MostrarTexto(idRefTemp);
		}

		// SE PULSO LA TECLA I PARA MOSTRAR IMGS TEST
		if (Input.GetKeyDown(KeyCode.I)) {
			MostrarImagen(idRefTemp);
		}
	}

	/// <summary>
	/// Lleners the diccionario imagenes.
	/// </summary>
	void LlenarDiccionarioImagenes() {
		// CARGAMOS TODAS LAS IMAGENES DE LA CARPETA IMG DE RESOURCES
		Sprite[] imagenes = Resources.LoadAll<Sprite>("img");

		foreach (Sprite s in imagenes) {
			// TODAS LAS IMAGENES QUE TIENEN ESTE FORMATO
			// x_titulo.png
			// EJEM 1_Alianza.png
			// EL ID SERA TODO ANTES DEL UNDERSCORE
			string[] temp = s.name.Split('_');

			// Only names with exactly one underscore are indexed; "1_Alianza" gives id 1. A
			// non-numeric prefix throws in int.Parse, and two sprites with the same id throw in
			// Add.
			if (temp.Length == 2) {
				// Debe ser igual a 2 ejem ["1" , "Alianza"]
				int id = int.Parse(temp[0]);

				dicSpritesImagenes.Add(id, s);
			}
		}
	}

	// FUNCIONES PUBLICAS

	/// <summary>
	/// Muestra la imagen con el id relacionado en el diccionario.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void MostrarImagen(int id) {
		if (estaPanelEnAnimacion) {
			return;
		}

		// Unknown ids show a message instead of opening a window.
		if (dicSpritesImagenes.ContainsKey(id)) {
			Sprite s;
			dicSpritesImagenes.TryGetValue(id, out s);
		
			if (s != null) {
				// Closes the text window first so only one window is open.
				if (estaVentanaTextoAbierta) {
					CambiarPanelesActivos();
				}

				// SI SE ABRE UNA VENTA YA ESTA ABIERTA SOLO ACTUALIZAMOS LA DATA
				if (!estaVentanaImagenAbierta) {
					AbrirVentanImagen();
				}

				// OBTENEMOS EL PIE DE IMAGEN
				pieImagen.text = ObtenerPieDeImagen(s.name);

				// IMAGEN CARGADA  
				Vector2 size = new Vector2(s.rect.width, s.rect.height);

				// Panel and image take the sprite's pixel size, so large images are not scaled
				// down.
				contImagen.rectTransform.sizeDelta = size;
				panelImagen.GetComponent<RectTransform>().sizeDelta = size;

				contImagen.sprite = s;
			}
		} else {
			MensajesManager.ins.MostrarMensaje("No se encontro la imagen con ID = " + id);
		}
	}

	/// <summary>
	/// Returns the pie de imagen.
	/// </summary>
	/// <returns>The pie de imagen.</returns>
	/// <param name="nombre">Nombre.</param>
	string ObtenerPieDeImagen(string nombre) {
		// VEMOS SI EL NOMBRE DEL SPRITE ADMITE UN UNDERSCORE
		string[] temp = nombre.Split('_');

		// Caption is the part after the underscore; names without exactly one give an empty
		// caption.
		if (temp.Length == 2) {
			// Debe ser igual a 2 ejem ["1" , "Alianza"]
			return temp[1];
		}

		return string.Empty;
	}

	/// <summary>
	/// Muestra el texto informativo con el id relacionado con el txt.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void MostrarTexto(int id) {
		if (estaPanelEnAnimacion) {
			return;
		}

		// The image window is closed even when the text is then not found.
		if (estaVentanaImagenAbierta) {
			CambiarPanelesActivos();
		}

		contTexto.text = BuscarTextoInformacion(id);

		// An empty or missing text file shows a message and no window opens.
		if (contTexto.text != null && contTexto.text != string.Empty) {
			if (!estaVentanaTextoAbierta) {
				AbrirVentanTexto();
			}
		} else {
			MensajesManager.ins.MostrarMensaje("No se encontro el texto con el id = " + id);
		}
	}

	/// <summary>
	/// Cambiars the paneles activos.
	/// </summary>
	void CambiarPanelesActivos() {
		// Comprobamos cual está abierto
		if (estaVentanaTextoAbierta) {
			AnimarPanelSaliendo(panelTexto);
			estaVentanaTextoAbierta = false;
		} else if (estaVentanaImagenAbierta) {
			AnimarPanelSaliendo(panelImagen);
			estaVentanaImagenAbierta = false;
		}
	}

	/// <summary>
	/// Abres the ventan imagen.
	/// </summary>
	public void AbrirVentanImagen() {
		// The slide starts before activation so the first visible frame is already at the start
		// position below the screen.
		AnimarPanelEntrando(panelImagen);
		panelImagen.SetActive(true);
		estaVentanaImagenAbierta = true;

		estaVentanaAbierta = true;
	}

	/// <summary>
	/// Abres the ventan texto.
	/// </summary>
	public void AbrirVentanTexto() {
		AnimarPanelEntrando(panelTexto);
		panelTexto.SetActive(true);
		estaVentanaTextoAbierta = true;

		estaVentanaAbierta = true;
	}

	/// <summary>
	/// Cierres the ventana.
	/// </summary>
	public void CerrarVentana() {
		if (!estaPanelEnAnimacion) {
			if (estaVentanaImagenAbierta) {
				AnimarPanelSaliendo(panelImagen);
				estaVentanaImagenAbierta = false;
			} else if (estaVentanaTextoAbierta) {
				AnimarPanelSaliendo(panelTexto);
				estaVentanaTextoAbierta = false;
			}
		}
	}

	/// <summary>
	/// Busca el texto, retorna vacio si no lo encuentra.
	/// </summary>
	/// <returns>The texto informacion.</returns>
	string BuscarTextoInformacion(int id) {
		TextAsset txtAsset = (TextAsset)Resources.Load("txt/" + id);

		if (txtAsset != null && txtAsset.text != string.Empty) {
			return txtAsset.text;
		}

		return string.Empty;
	}

	/// <summary>
	/// Mostrars the iconos imagenes.
	/// </summary>
	public void MostrarIconosImagenes() {
		if (!iconosImagenes.activeSelf) {
			btnImagenes.image.sprite = sImgsNormal;
			iconosImagenes.SetActive(true);
		} else {
			btnImagenes.image.sprite = sImgsDis;
			iconosImagenes.SetActive(false);
		}
	}

	/// <summary>
	/// Mostrars the iconos textos.
	/// </summary>
	public void MostrarIconosTextos() {
		if (!iconosTextos.activeSelf) {
			btnTextos.image.sprite = sTextoNormal;
			iconosTextos.SetActive(true);
		} else {
			btnTextos.image.sprite = sTextoDis;
			iconosTextos.SetActive(false);
		}
	}

	// FUNCIONES PRIVADAS COROUTINE

	/// <summary>
	/// Animars the panel entrando.
	/// </summary>
	/// <param name="panel">Panel.</param>
	void AnimarPanelEntrando(GameObject panel) {
		// Start position is half the screen height plus the panel height below the centre, fully
		// off screen; e.g. 1080 high and panel 400 gives -940. Kept in posIniY so closing slides
		// back to the same spot.
		posIniY = (Screen.height * 0.5f) * -1f - panel.GetComponent<RectTransform>().sizeDelta.y;

		panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, posIniY, panel.transform.localPosition.z);

		Vector3 posAFin = new Vector3(0f, 0f, panel.transform.localPosition.z);

		StartCoroutine(AnimarPanel(panel.transform.localPosition, posAFin, panel, tiempoAniPanel));
	}

	/// <summary>
	/// Animars the panel saliendo.
	/// </summary>
	/// <param name="panel">Panel.</param>
	void AnimarPanelSaliendo(GameObject panel) {
		Vector3 posFin = new Vector3(panel.transform.localPosition.x, posIniY, panel.transform.localPosition.z);

		// The panel is disabled only after the slide time, so the closing move stays visible.
		StartCoroutine(AnimarPanel(panel.transform.localPosition, posFin, panel, tiempoAniPanel));

		// OCULTAMOS PANEL
		StartCoroutine(OcultarPanelConTiempo(panel));
	}

	/// <summary>
	/// Ocultars the panel con tiempo.
	/// </summary>
	/// <returns>The panel con tiempo.</returns>
	/// <param name="panel">Panel.</param>
	IEnumerator OcultarPanelConTiempo(GameObject panel) {
		yield return new WaitForSeconds(tiempoAniPanel);
		panel.SetActive(false);
		// The other window may have been opened meanwhile.
		estaVentanaAbierta = estaVentanaImagenAbierta || estaVentanaTextoAbierta;
	}
 
	/// <summary>
	/// El panel se mueve en dos direcciones.
	/// </summary>
	/// <param name="de">De.
	/// Posición inicial.
	/// </param>
	/// <param name="a">A.
	/// La posición final.
	/// </param>
	/// <param name="panel">Panel.
	/// El objeto a mosotver.
	/// </param>
	/// <param name="tiempo">Tiempo.
	/// Tiempo o velocidad de la animación.
	/// </param>
	IEnumerator AnimarPanel(Vector3 de, Vector3 a, GameObject panel, float tiempo) {
		float i = 0.0f;
		// i goes from 0 to 1 over tiempo seconds; SmoothStep eases the start and end. A tiempo of
		// 0 gives an infinite rate and a one-frame jump.
		float rate = 1.0f / tiempo;
		estaPanelEnAnimacion = true;

		while (i < 1.0) {
			i += rate * Time.deltaTime;
			panel.transform.localPosition = Vector3.Lerp(de, a, Mathf.SmoothStep(0.0f, 1.0f, i));
			yield return null;
		}

		estaPanelEnAnimacion = false;
		yield return null;
	}
}
