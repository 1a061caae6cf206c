using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a single message panel; a new message replaces the text of the one shown.
/// </summary>
public class MensajesManager : MonoBehaviour {

	/// <summary>
	/// The panel mensaje.
	/// </summary>
	public GameObject panelMensaje;

	/// <summary>
	/// The ui texto mensaje.
	/// </summary>
	public Text uiTextoMensaje;

	/// <summary>
	/// The ins.
	/// </summary>
	public static MensajesManager ins;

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
		if (panelMensaje.activeSelf) {
			panelMensaje.SetActive(false);
		}
	}

	/// <summary>
	/// Mensaje personalizado.
	/// </summary>
	/// <param name="mensaje">Mensaje.</param>
	public void MostrarMensaje(string mensaje) {
		// Si se asigno el mensaje lo mostramos
		if (mensaje != string.Empty) {
			uiTextoMensaje.text = mensaje;
		}

		// Verificamos que exista el panel y este desactivado
		if (!panelMensaje.activeSelf) {
			panelMensaje.SetActive(true);
		}
	}

	/// <summary>
	/// Cierres the panel mensaje.
	/// </summary>
	public void CerrarPanelMensaje() {
		if (panelMensaje.activeSelf) {
			panelMensaje.SetActive(false);
		}
	}
}
