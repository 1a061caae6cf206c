using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the scrollbar only when the text is taller than its container, and returns it to the top
/// when disabled.
/// </summary>
public class DeshabilitarScroll : MonoBehaviour {

	// CARGAMOS REFERENCIAS
	[SerializeField]
	RectTransform container;
	[SerializeField]
	RectTransform content;
	[SerializeField]
	Scrollbar scroll;

	bool enableScrollbar;

	void OnDisable() {
		// SI EL SCROLL NO ESTA ACTIVO SALIMOS
		if (!scroll.gameObject.activeSelf) {
			return;
		}

		// COMPROBAMOS SI EL SCROLL ESTA EN LA POSICIÓN INICIAL
		if (!Mathf.Approximately(scroll.value, 1f)) {
			// ACTUALIZAMOS LA POSICIÓN INICIAL
			scroll.value = 1;
		}
	}

	void Update() {
		// Flips active state only when it differs from the flag computed on resize.
		if (enableScrollbar != scroll.gameObject.activeSelf) {
			scroll.gameObject.SetActive(scroll.gameObject.activeSelf ? false : true);
		}
	}

	/// <summary>
	/// Cuando se detecta un cambio de dimensión ya sea para modificar escala o posición
	/// (En el Panel y la Caja que contiene el mensaje se debe desactivar la opcion de
	/// modificar tamaño (size) cuando escalas el panel en la Caja que contiene el mensaje
	/// se deschequea AutoSize en las opciones del componente Text)
	/// </summary>
	void OnRectTransformDimensionsChange() {
		// SI LA ALTURA DEL CONTENEDOR ES MENOR A LA ALTURA DE TODO EL CONTENIDO
		// ENTONCES DEBEMOS ACTIVAR EL SCROLLBAR
		enableScrollbar = container.rect.height < content.rect.height;
	}
}
