/*
 * Drifts a cloud rightward at a random speed and uniform scale picked once in Start, then destroys
 * it once it passes Nubes.dest.
 */
using UnityEngine;

public class MoverNube : MonoBehaviour {

	// VARIABLES PRIVADAS
	private float velocidad;

	// VARIABLES PUBLICAS
	public float velocidadMin = 1f;
	public float velocidadMax = 10f;
	public float escalaMin = 1f;
	public float escalaMax = 3f;

	void Start() {
		velocidad = Random.Range(velocidadMin, velocidadMax);
		float escala = Random.Range(escalaMin, escalaMax);
		transform.localScale = new Vector3(escala, escala, escala);
	}

	void Update () {
		transform.Translate (Vector3.right * Time.deltaTime * velocidad, Space.World);
		if (transform.position.x > Nubes.dest) {
			// Lowering the shared count lets Nubes spawn a replacement cloud.
			Nubes.nNubes--;
			Destroy(gameObject);
		}
	}

}
