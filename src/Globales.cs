using UnityEngine;

/// <summary>
/// Static holder for the screen resolution captured at startup.
/// </summary>
public class Globales : MonoBehaviour {

	/// <summary>
	/// The app resulucion.
	/// </summary>
	public static Resolution appResolucion;

}
