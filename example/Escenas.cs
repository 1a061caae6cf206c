/*
 * Builds the two scenes in code: Registrar stores the builders Inicio and Mapa in Motor.escenas,
 * and Motor.Cargar runs one after clearing the previous scene. Each builder creates objects with
 * the helpers below and fills the fields their scripts read. Button clicks become onClick
 * listeners, while hover and slider events are stored through Anfitrion.Evento. Private serialized
 * fields are set by reflection through Asignar. Objects are only created here; their Awake, Start
 * and Update first run in the next Motor.Cuadro.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the scenes Inicio and Mapa hold, with their Inspector values.
/// </summary>
public static class Escenas {

	public static void Registrar() {
		// These keys are the names Application.LoadLevel requests are looked up by; a name missing
		// here makes Cuadro print that the scene does not exist.
		Motor.escenas["Inicio"] = Inicio;
		Motor.escenas["Mapa"] = Mapa;
	}

	static void Inicio() {
		// Creation order is the order of Motor.objetos, and with it the order in which behaviours
		// get Awake, Start and Update each frame.
		new GameObject("SceneManagerInicio").AddComponent<SceneManagerInicio>();
		MetodosGenerales mg = new GameObject("MetodosGenerales").AddComponent<MetodosGenerales>();
		// The name Mano is what Pantalla prints as cursor once this texture is passed to
		// Cursor.SetCursor.
		mg.cursorTexture = new Texture2D(32, 32) { name = "Mano" };
		new GameObject("EventSystem").AddComponent<EventSystem>();

		GameObject canvas = Ui("Canvas", null, 0f, 0f, 1920f, 1080f);
		// The tag lets FindGameObjectWithTag reach this label, but only while it is active.
		Texto("Cargando", canvas, 0f, -400f, 300f, "Cargando...").gameObject.tag = "Cargando";
		// BtnEntrar has no BoxCollider, so hover and leave reach these two actions through
		// Anfitrion.Disparar rather than OnMouse messages.
		GameObject entrar = Boton("BtnEntrar", canvas, 0f, -300f, () => mg.CargarEscena("Mapa"), Spr("Entrar")).gameObject;
		Anfitrion.Evento(entrar, "entrar", mg.PunteroEntro);
		Anfitrion.Evento(entrar, "salir", mg.PunteroSalio);
		// In this program Application.OpenURL only prints the address.
		Boton("BtnWeb", canvas, -300f, -300f, () => mg.IrAPaginaWeb("http://localhost/mapa"), Spr("Web"));
		Boton("BtnSalir", canvas, 300f, -300f, mg.Salir, Spr("Salir"));

		GameObject paginas = Ui("Paginas", canvas, -400f, 100f, 600f, 400f);
		PaginasManager pm = paginas.AddComponent<PaginasManager>();
		pm.canvasGroup = paginas.AddComponent<CanvasGroup>();
		// The three pages share local position (0, 0) under Paginas, so they overlap.
		pm.paginas = new Text[] {
			Texto("Pagina1", paginas, 0f, 0f, 560f, "Bienvenido al mapa interactivo.\nPulsa Entrar para comenzar."),
			Texto("Pagina2", paginas, 0f, 0f, 560f, "Arrastra el mapa para moverlo\ny usa la rueda para el zoom."),
			Texto("Pagina3", paginas, 0f, 0f, 560f, "Pulsa los iconos para ver\nimagenes y textos.")
		};
		pm.numeroPagina = Texto("NumeroPagina", paginas, 0f, -180f, 100f, "");
		// A null action adds no listener, so clicking these does nothing unless a listener is
		// added to onClick later.
		pm.btnAdelante = Boton("BtnAdelante", paginas, 250f, -180f, null, Spr("Adelante"));
		pm.btnAtras = Boton("BtnAtras", paginas, -250f, -180f, null, Spr("Atras"));

		GameObject panel = Ui("PanelImagen", canvas, 400f, 100f, 400f, 300f);
		CargarImagen ci = panel.AddComponent<CargarImagen>();
		ci.panelImagen = panel;
		// A null sprite shows as sprite=none in Pantalla.
		ci.contImagen = Imagen("ContImagen", panel, 0f, 0f, 400f, 300f, null);
	}

	static void Mapa() {
		GameObject camara = new GameObject("Main Camera");
		// With orthographicSize 10 on the 1024x768 screen, the view spans 10 world units up and
		// down from the camera and about 13.33 sideways (10 * 1024 / 768).
		camara.transform.position = new Vector3(0f, 0f, -10f);
		// Camera.main finds the camera by this tag.
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>().orthographicSize = 10f;
		camara.AddComponent<CamaraManager>();

		GameObject mapa = new GameObject("Mapa");
		// The collider lets click reach Mapa and makes Apuntar send it OnMouseEnter and
		// OnMouseExit messages.
		mapa.AddComponent<BoxCollider>().size = new Vector3(60f, 40f, 0f);
		mapa.AddComponent<MoverMapa>();
		GameObject iconosImagenes = Hijo("IconosImagenes", mapa);
		// Markers are children, so their world position follows Mapa: with Mapa at (2, 0), Img_1
		// sits at (-8, 5).
		Marcador("Img_1", iconosImagenes, -10f, 5f, MostrarInfo.TipoInformacion.Imagen);
		Marcador("Img_2", iconosImagenes, 8f, -6f, MostrarInfo.TipoInformacion.Imagen);
		GameObject iconosTextos = Hijo("IconosTextos", mapa);
		Marcador("Txt_1", iconosTextos, -4f, -8f, MostrarInfo.TipoInformacion.Texto);
		Marcador("Txt_2", iconosTextos, 12f, 9f, MostrarInfo.TipoInformacion.Texto);

		GameObject nube = new GameObject("Nube");
		MoverNube mn = nube.AddComponent<MoverNube>();
		mn.velocidadMin = 10f;
		mn.velocidadMax = 20f;
		// Removed from Motor.objetos, the cloud never runs or prints; clones made by Instantiate
		// re-enter the scene with reset Awake and Start state.
		Motor.Prefab(nube);
		Nubes nubes = new GameObject("Nubes").AddComponent<Nubes>();
		nubes.escena = mapa;
		nubes.nubePrefab = nube;
		nubes.numeroNubes = 3;
		nubes.tiempo = 1f;
		nubes.nacerEnX = -35;
		nubes.destruirEnX = 35;
		nubes.limiteY = 15;

		new GameObject("SceneMgrMapa").AddComponent<SceneMgrMapa>();
		MetodosGenerales mg = new GameObject("MetodosGenerales").AddComponent<MetodosGenerales>();
		InfoMgr info = new GameObject("InfoMgr").AddComponent<InfoMgr>();
		// T and I show an id that has no image or text, so the messages can be tried.
		info.idRefTemp = 3;
		MensajesManager mensajes = new GameObject("MensajesManager").AddComponent<MensajesManager>();
		GameObject audio = new GameObject("AudioMgr");
		AudioMgr am = audio.AddComponent<AudioMgr>();
		am.audioSrc = audio.AddComponent<AudioSource>();
		audio.AddComponent<ConfTemp>();
		am.listaAudios = new AudioClip[] { new AudioClip { name = "Pista1" }, new AudioClip { name = "Pista2" }, new AudioClip { name = "Pista3" } };
		new GameObject("EventSystem").AddComponent<EventSystem>();

		GameObject canvas = Ui("Canvas", null, 0f, 0f, 1920f, 1080f);
		info.panelImagen = Ui("PanelImagen", canvas, 0f, 0f, 400f, 300f);
		info.contImagen = Imagen("ContImagen", info.panelImagen, 0f, 0f, 400f, 300f, null);
		info.pieImagen = Texto("PieImagen", info.panelImagen, 0f, -170f, 400f, "");
		Boton("BtnCerrarImagen", info.panelImagen, 180f, 130f, info.CerrarVentana, Spr("Cerrar"));

		info.panelTexto = Ui("PanelTexto", canvas, 0f, 0f, 600f, 300f);
		GameObject contenedor = Ui("Contenedor", info.panelTexto, 0f, 0f, 560f, 200f);
		info.contTexto = Texto("ContTexto", contenedor, 0f, 0f, 540f, "");
		info.scrollTexto = Ui("ScrollTexto", info.panelTexto, 290f, 0f, 20f, 200f).AddComponent<Scrollbar>();
		info.scrollTexto.value = 1f;
		// Deactivated before any Awake, so no OnDisable fires; Buscar and Pantalla also skip it
		// while inactive.
		info.scrollTexto.gameObject.SetActive(false);
		DeshabilitarScroll ds = info.contTexto.gameObject.AddComponent<DeshabilitarScroll>();
		// The names must match private instance fields of DeshabilitarScroll's own type; for any
		// other name GetField returns null and SetValue throws NullReferenceException.
		Asignar(ds, "container", contenedor.transform);
		Asignar(ds, "content", info.contTexto.transform);
		Asignar(ds, "scroll", info.scrollTexto);
		Boton("BtnCerrarTexto", info.panelTexto, 280f, 130f, info.CerrarVentana, Spr("Cerrar"));

		mensajes.panelMensaje = Ui("PanelMensaje", canvas, 0f, 300f, 600f, 100f);
		mensajes.uiTextoMensaje = Texto("TextoMensaje", mensajes.panelMensaje, 0f, 0f, 560f, "");
		Boton("BtnCerrarMensaje", mensajes.panelMensaje, 280f, 30f, mensajes.CerrarPanelMensaje, Spr("Cerrar"));

		am.panelAudio = Ui("PanelAudio", canvas, -780f, -480f, 300f, 60f);
		am.sprPlay = Spr("Play");
		am.sprPause = Spr("Pause");
		am.sprMute = Spr("Mute");
		am.sprUnmute = Spr("Unmute");
		am.btnPlay = Boton("BtnPlay", am.panelAudio, -120f, 0f, () => am.PlayAudio(), am.sprPlay);
		Boton("BtnStop", am.panelAudio, -80f, 0f, am.StopAudio, Spr("Stop"));
		Boton("BtnAnterior", am.panelAudio, -40f, 0f, am.PlayAnterior, Spr("Anterior"));
		Boton("BtnSiguiente", am.panelAudio, 0f, 0f, am.PlaySiguiente, Spr("Siguiente"));
		am.btnMute = Boton("BtnMute", am.panelAudio, 40f, 0f, am.AudioMute, am.sprMute);
		am.sliVolumen = Ui("SliVolumen", am.panelAudio, 95f, 0f, 60f, 20f).AddComponent<Slider>();
		am.sliVolumen.value = 1f;
		// The slider command fires these three events in press, change, release order around
		// setting the value.
		Anfitrion.Evento(am.sliVolumen.gameObject, "presionar", am.BloquearAlCambiarVolumen);
		Anfitrion.Evento(am.sliVolumen.gameObject, "cambiar", am.ActualizarVolumenAudio);
		Anfitrion.Evento(am.sliVolumen.gameObject, "soltar", am.DesbloquearAlCambiarVolumen);
		Boton("BtnPanelAudio", am.panelAudio, 140f, 0f, am.AbrirCerrarPanelAudio, Spr("Audio"));

		info.sImgsNormal = Spr("ImagenesNormal");
		info.sImgsDis = Spr("ImagenesDis");
		info.sTextoNormal = Spr("TextosNormal");
		info.sTextoDis = Spr("TextosDis");
		info.iconosImagenes = iconosImagenes;
		info.iconosTextos = iconosTextos;
		info.btnImagenes = Boton("BtnImagenes", canvas, 900f, 400f, info.MostrarIconosImagenes, info.sImgsNormal);
		info.btnTextos = Boton("BtnTextos", canvas, 900f, 300f, info.MostrarIconosTextos, info.sTextoNormal);
		// Mapa gets its own loading label, centred and active from the start.
		GameObject cargando = Texto("Cargando", canvas, 0f, 0f, 300f, "Cargando...").gameObject;
		cargando.tag = "Cargando";
		// The loading message is shown before the return request is made.
		Boton("BtnRegresar", canvas, -900f, 480f, () => {
			mg.MostrarMensajeCargando(cargando);
			mg.BotonRegresar("Inicio");
		}, Spr("Regresar"));
	}

	// AYUDANTES

	static Sprite Spr(string nombre) {
		// Sprites made here carry only a name; their rect stays zero-sized.
		return new Sprite { name = nombre };
	}

	static GameObject Hijo(string nombre, GameObject padre) {
		GameObject o = new GameObject(nombre);
		// Passing false keeps the new object's local position, which starts at the origin, so it
		// sits on the parent.
		o.transform.SetParent(padre.transform, false);
		return o;
	}

	static void Marcador(string nombre, GameObject padre, float x, float y, MostrarInfo.TipoInformacion tipo) {
		GameObject o = Hijo(nombre, padre);
		o.transform.localPosition = new Vector3(x, y, 0f);
		// A 1x1 collider makes the marker clickable through OnMouseDown and OnMouseUp.
		o.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0f);
		o.AddComponent<MostrarInfo>().tipoInfo = tipo;
	}

	static GameObject Ui(string nombre, GameObject padre, float x, float y, float ancho, float alto) {
		// Passing RectTransform gives a RectTransform, which Pantalla prints with local position
		// and size.
		GameObject o = new GameObject(nombre, typeof(RectTransform));
		if (padre != null) {
			o.transform.SetParent(padre.transform, false);
		}
		// Setting sizeDelta just after sends OnRectTransformDimensionsChange, which no behaviour
		// receives, since none is attached yet.
		o.transform.localPosition = new Vector3(x, y, 0f);
		((RectTransform) o.transform).sizeDelta = new Vector2(ancho, alto);
		return o;
	}

	static Text Texto(string nombre, GameObject padre, float x, float y, float ancho, string texto) {
		// Text objects are always 20 units high; only the width varies.
		Text t = Ui(nombre, padre, x, y, ancho, 20f).AddComponent<Text>();
		t.text = texto;
		return t;
	}

	static Image Imagen(string nombre, GameObject padre, float x, float y, float ancho, float alto, Sprite sprite) {
		Image i = Ui(nombre, padre, x, y, ancho, alto).AddComponent<Image>();
		i.sprite = sprite;
		return i;
	}

	static Button Boton(string nombre, GameObject padre, float x, float y, Action alPulsar, Sprite sprite) {
		// Buttons are always 40x40 images with a Button added.
		Image i = Imagen(nombre, padre, x, y, 40f, 40f, sprite);
		Button b = i.gameObject.AddComponent<Button>();
		if (alPulsar != null) {
			b.onClick.AddListener(alPulsar);
		}
		return b;
	}

	/// <summary>
	/// Sets a [SerializeField] private field, as the Inspector does.
	/// </summary>
	static void Asignar(object componente, string campo, object valor) {
		componente.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(componente, valor);
	}
}
