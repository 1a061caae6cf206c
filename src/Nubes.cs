using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns clouds at nacerEnX at a random height, one every tiempo seconds until numeroNubes exist,
/// then keeps the count by respawning.
/// </summary>
public class Nubes : MonoBehaviour {

	// VARIABLES PUBLIAS
	public int numeroNubes = 10;
	public GameObject escena;
	public GameObject nubePrefab;
	public float tiempo = 5f;
	public int nacerEnX = -1000;
	public int destruirEnX = 1000;
	public int limiteY = 1000;
	public static int dest;
	public static int nNubes;

	// VARIABLES PRIVADAS
	private bool completas = false;
	private int nubesCreadas = 0;
	int random = 65;

	// AWAKE
	void Awake() {
		dest = destruirEnX;
		nNubes = numeroNubes;
	}

	// START
	void Start () {
		StartCoroutine("CrearNube");
	}

	// UPDATE
	void Update () {
		// Keeps the static destroy line in step with edits in the inspector.
		if (dest != destruirEnX) {
			dest = destruirEnX;
		}

		if (completas) {
			nubesCreadas = nNubes;

			// The count is raised before the coroutine spawns, so each frame does not start
			// another one.
			if (nubesCreadas < numeroNubes) {
				 StartCoroutine("CrearNube");

				// Realmente estamos creando la nube en la coroutine
				// por eso se ingresa ese valor antes de que efectivamente
				// la nueva nube se cree
				nNubes++;
			}
		}
	}

	// CREA UNA NUEVA NUBE
	IEnumerator CrearNube() {
		while (nubesCreadas < numeroNubes) {
			float cont = 0;
			while(cont < tiempo) {
				cont += Time.deltaTime;
				if(cont > tiempo) {
					InstanceNube();
				}
				yield return null;
			}
			yield return null;
		}
		completas = true;
		yield return null;
	}

	// METODO PARA INSTACIAR NUEVA NUBE
	private void InstanceNube () {
		// Int Range excludes the upper bound; the reversed arguments still give heights between
		// -limiteY and limiteY.
		random = Random.Range(limiteY, -limiteY);
		GameObject nube = Instantiate(nubePrefab,new Vector3(nacerEnX, random, 0f), Quaternion.identity)as GameObject;

		if (nube != null) {
			nube.transform.SetParent(escena.transform, true);
		}

		nubesCreadas++;
	}

}
