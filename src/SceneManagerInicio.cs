using UnityEngine;
using UnityEngine.UI;

public class SceneManagerInicio : MonoBehaviour {

	// INICIO

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		ConfigurarResolucion();
	}

	/// <summary>
	/// Configures the resolucion.
	/// </summary>
	void ConfigurarResolucion() {
		Globales.appResolucion = Screen.currentResolution;
		// Fullscreen at the current desktop resolution, which is stored first in Globales.
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
	}
}
