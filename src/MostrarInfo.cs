using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Marker on the map; its object name must be "prefix_id", and the id opens an image or text.
/// </summary>
public class MostrarInfo : MonoBehaviour {

	/// <summary>
	/// The tipo informacion.
	/// </summary>
	public TipoInformacion tipoInfo;

	/// <summary>
	/// The esta sobre boton.
	/// </summary>
	private bool estaSobreBoton;

	// ENUMERADOR
	/// <summary>
	/// Tipo informacion.
	/// </summary>
	public enum TipoInformacion {
		Imagen,
		Texto
	}

	// METODOS

	void OnMouseEnter() {
		// Si detecta el mouse sobre un componente UI no se activa el mouse sobre el sprite
		if (!EventSystem.current.IsPointerOverGameObject()) {
			estaSobreBoton = true;
		}
	}

	void OnMouseExit() {
		// Si detecta el mouse sobre un componente UI no se activa el mouse sobre el sprite
		if (!EventSystem.current.IsPointerOverGameObject()) {
			estaSobreBoton = false;
		}
	}

	void OnMouseDown() {
		// DESPUES DEL CLICK PASA ESTO
		if (estaSobreBoton) {
			int id = ObtenerID();

			// Id 0 means the name did not have exactly one underscore.
			if (id != 0) {
				if (tipoInfo == TipoInformacion.Imagen) {
					InfoMgr.ins.MostrarImagen(id);
				} else if (tipoInfo == TipoInformacion.Texto) {
					InfoMgr.ins.MostrarTexto(id);
				}
			}
		}
	}

	/// <summary>
	/// Returns the I.
	/// </summary>
	/// <returns>The I.</returns>
	int ObtenerID() {
		string[] temp = this.name.Split('_');

		if (temp.Length == 2) {
			// Throws if the part after the underscore is not a number.
			int id = int.Parse(temp[1]);			
			return id;
		}

		return 0;
	}
}
