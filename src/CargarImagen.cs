using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a sprite from Resources/img by numeric name and sizes the image and its panel to the
/// sprite's pixel size.
/// </summary>
public class CargarImagen : MonoBehaviour {

	public GameObject panelImagen;
	public Image contImagen;

	// Use this for initialization
	void Start () {
		CargarImagenes(2);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CargarImagenes(int id) {
		// IMG DEBE EJISTIR EN RESOURCES/IMG
		Sprite s = Resources.Load<Sprite>("img/" + id);

		// A missing resource leaves the current image untouched.
		if (s != null) {
			// IMAGEN CARGADA  
			Vector2 size = new Vector2(s.rect.width, s.rect.height);

			contImagen.rectTransform.sizeDelta = size;
			panelImagen.GetComponent<RectTransform>().sizeDelta = size;

			contImagen.sprite = s;
		}
	}
}
