/*
 * Enters the Mapa scene and checks its audio panel, map dragging and zoom with their limits, the
 * markers that open image and text windows, the message panel, the icon toggles and the clouds. A
 * closed window is checked by its object no longer being found, and a moving one by its local
 * position after wait commands step the animation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PruebasMapa : Prueba {

	/// <summary>
	/// Looked up on every read, so it names the AudioSource of the scene loaded at that moment.
	/// </summary>
	static AudioSource Audio { get { return Comp<AudioSource>("AudioMgr"); } }

	static string Sprite(string nombre) {
		return Comp<Image>(nombre).sprite.name;
	}

	/// <summary>
	/// Passes when the two values differ by at most 0.01.
	/// </summary>
	static void Cerca(float esperado, float valor) {
		Assert.Equal(esperado, valor, 0.01f);
	}

	[Fact]
	public void LaMusicaSeControlaConElPanel() {
		Mapa();
		// BtnPlay toggles playback and its sprite shows the next action. BtnAnterior from Pista1
		// wraps to Pista3, and BtnSiguiente from Pista3 wraps to Pista1.
		Assert.Equal(("Pista1", true), (Audio.clip.name, Audio.isPlaying));
		C("click BtnPlay");
		Assert.Equal((false, "Play"), (Audio.isPlaying, Sprite("BtnPlay")));
		C("click BtnPlay");
		Assert.Equal((true, "Pause"), (Audio.isPlaying, Sprite("BtnPlay")));
		C("click BtnAnterior");
		Assert.Equal("Pista3", Audio.clip.name);
		C("click BtnSiguiente");
		Assert.Equal("Pista1", Audio.clip.name);
		C("click BtnSiguiente");
		Assert.Equal("Pista2", Audio.clip.name);
		C("click BtnStop");
		Assert.Equal((false, "Play"), (Audio.isPlaying, Sprite("BtnPlay")));
		C("click BtnMute");
		Assert.Equal((true, "Unmute"), (Audio.mute, Sprite("BtnMute")));
		C("click BtnMute");
		Assert.Equal((false, "Mute"), (Audio.mute, Sprite("BtnMute")));
		C("slider SliVolumen 0.4");
		Assert.Equal(0.4f, Audio.volume);
	}

	[Fact]
	public void SilenciarAlInicioArrancaMudo() {
		Inicio();
		C("click BtnEntrar");
		// Set after the click but before the first frame, so it is in place when the music starts;
		// the track plays, muted.
		Comp<ConfTemp>("AudioMgr").silenciarAlInicio = true;
		C("wait 0");
		Assert.Equal((true, true), (Audio.mute, Audio.isPlaying));
	}

	[Fact]
	public void ElPanelDeAudioSeCierraAlInicioYSeAbreYCierra() {
		Mapa();
		// The panel closes by itself within 2.5 seconds at x -1080, and each BtnPanelAudio click
		// slides it 300 out or back.
		C("wait 2.5");
		Cerca(-1080f, Pos("PanelAudio").x);
		C("click BtnPanelAudio", "wait 1.5");
		Cerca(-780f, Pos("PanelAudio").x);
		C("click BtnPanelAudio", "wait 1.5");
		Cerca(-1080f, Pos("PanelAudio").x);
	}

	[Fact]
	public void ElPanelDeAudioIgnoraClicsDuranteElPrimerCierre() {
		Mapa();
		// A click at 1.2 seconds falls inside the first close and is ignored, so the panel ends
		// closed.
		C("wait 1.2", "click BtnPanelAudio", "wait 2");
		Cerca(-1080f, Pos("PanelAudio").x);
	}

	[Fact]
	public void ArrastrarMueveElMapaConElPuntero() {
		Mapa();
		// The drag moves the pointer 200 left and 100 down: 200 x 17.78 / 960 is about 3.70 and
		// 100 x 10 / 540 about 1.85, and the map follows by that much.
		C("drag Mapa 1160 640 960 540");
		// 200 and 100 pixels at 17.78 x 10 world units a half screen of 960 x 540.
		Cerca(-3.7f, Pos("Mapa").x);
		Cerca(-1.85f, Pos("Mapa").y);
	}

	[Fact]
	public void ElMapaSeQuedaDentroDeSusLimitesYQuietoConVentanaOVolumen() {
		Mapa();
		// A full-screen drag each way stops the map at its limits of 12.22 in x and 10 in y.
		C("drag Mapa 1920 1080 0 0");
		Cerca(-12.22f, Pos("Mapa").x);
		Cerca(-10f, Pos("Mapa").y);
		C("drag Mapa 0 0 1920 1080");
		Cerca(12.22f, Pos("Mapa").x);
		Cerca(10f, Pos("Mapa").y);

		// While the volume slider is pressed, dragging leaves the map where it is.
		GameObject volumen = O("SliVolumen");
		Anfitrion.Disparar(volumen, "presionar");
		C("drag Mapa 960 540 1000 500");
		Anfitrion.Disparar(volumen, "soltar");
		Cerca(12.22f, Pos("Mapa").x);

		// An open image window blocks dragging too.
		C("click Img_1", "wait 3", "drag Mapa 960 540 1000 500");
		Cerca(12.22f, Pos("Mapa").x);
		Cerca(10f, Pos("Mapa").y);
	}

	[Fact]
	public void LaRuedaHaceZoomYReajustaElMapa() {
		Mapa();
		// The map is first pushed to its left limit; zooming out to size 12 clamps it again, to
		// -8.67.
		C("drag Mapa 960 540 0 540", "scroll 1");
		Assert.Equal(12f, Comp<Camera>("Main Camera").orthographicSize, 0.001f);
		Cerca(-8.67f, Pos("Mapa").x);
	}

	[Fact]
	public void ElZoomQuedaEntre4Y16SeInvierteYNoActuaConVentana() {
		Mapa();
		Camera camara = Comp<Camera>("Main Camera");
		// Large scrolls stop at sizes 16 and 4, and with a text window open scrolling does
		// nothing.
		C("scroll 100");
		Assert.Equal(16f, camara.orthographicSize);
		C("scroll -100");
		Assert.Equal(4f, camara.orthographicSize);
		C("click Txt_1", "scroll 1");
		Assert.Equal(4f, camara.orthographicSize);

		Inicio();
		C("click BtnEntrar");
		// Set before the first frame; scroll 1 then gives size 8 where the other tests get 12.
		Comp<CamaraManager>("Main Camera").invertirScroll = true;
		C("scroll 1");
		Assert.Equal(8f, Comp<Camera>("Main Camera").orthographicSize, 0.001f);
	}

	[Fact]
	public void LosMarcadoresAbrenSuImagenOSuTexto() {
		Mapa();
		// Img_2 opens image 2 and Txt_1 text 1.
		C("click Img_2", "wait 3");
		Assert.Equal("2_Puerto", Comp<Image>("ContImagen").sprite.name);
		C("click Txt_1", "wait 3");
		Assert.StartsWith("La Alianza", Comp<Text>("ContTexto").text);
	}

	[Fact]
	public void UnMarcadorSinUnSoloGuionBajoNoHaceNada() {
		Mapa();
		// One name gets two underscores and the other none; neither click opens a window or a
		// message.
		O("Img_1").name = "Img_1_b";
		O("Txt_1").name = "Txt1";
		C("click Img_1_b", "click Txt1", "wait 3");
		Assert.Null(O("PanelImagen"));
		Assert.Null(O("PanelTexto"));
		Assert.Null(O("PanelMensaje"));
	}

	[Fact]
	public void LaVentanaDeImagenEntraDesdeAbajoConSuPieYSuTamano() {
		Mapa();
		// The canvas where Unity puts it, at the screen's centre, away from the origin.
		O("Canvas").transform.position = new Vector3(960f, 540f, 0f);
		// The image opens while a text window is open: it starts below the screen at x 0, and
		// three seconds later it is centred and the text window is gone.
		C("click Txt_1", "wait 3", "click Img_1");
		Assert.Equal(0f, Pos("PanelImagen").x);
		Assert.True(Pos("PanelImagen").y < -540f);
		C("wait 3");
		Assert.Null(O("PanelTexto"));
		Assert.Equal((0f, 0f), (Pos("PanelImagen").x, Pos("PanelImagen").y));
		Vector2 panel = Comp<RectTransform>("PanelImagen").sizeDelta;
		Vector2 imagen = Comp<RectTransform>("ContImagen").sizeDelta;
		Assert.Equal((320f, 240f, 320f, 240f), (panel.x, panel.y, imagen.x, imagen.y));
		Assert.Equal("Alianza", Comp<Text>("PieImagen").text);
	}

	[Fact]
	public void UnaImagenOUnTextoQueNoExisteDaSuMensaje() {
		Mapa();
		C("key I");
		Assert.Equal("No se encontro la imagen con ID = 3", Comp<Text>("TextoMensaje").text);
		C("click Img_1", "wait 3", "key T", "wait 3");
		Assert.Equal("No se encontro el texto con el id = 3", Comp<Text>("TextoMensaje").text);
		Assert.Null(O("PanelImagen"));
		Assert.Null(O("PanelTexto"));
	}

	[Fact]
	public void LaVentanaDeTextoMuestraSuTextoYCierraLaImagen() {
		Mapa();
		C("click Img_1", "wait 3", "click Txt_2", "wait 3");
		Assert.Null(O("PanelImagen"));
		Assert.Equal((0f, 0f), (Pos("PanelTexto").x, Pos("PanelTexto").y));
		Assert.StartsWith("El Puerto\n", Comp<Text>("ContTexto").text);
	}

	[Fact]
	public void CerrarEscapeYTeclasDePrueba() {
		Mapa();
		// BtnCerrarImagen slides the panel down; after 1 second it is below -100, and by 2.5
		// seconds it is destroyed.
		C("click Img_1", "wait 3", "click BtnCerrarImagen", "wait 1");
		Assert.True(Pos("PanelImagen").y < -100f);
		C("wait 1.5");
		Assert.Null(O("PanelImagen"));

		InfoMgr.ins.idRefTemp = 2;
		C("key T", "key I", "wait 3");
		Assert.NotNull(O("PanelTexto"));
		Assert.Null(O("PanelImagen"));
		C("key Escape", "key Escape", "wait 3");
		Assert.Null(O("PanelTexto"));
		C("key I", "wait 3", "click BtnCerrarTexto", "key Escape", "wait 3");
		Assert.Null(O("PanelImagen"));
	}

	[Fact]
	public void LosBotonesDeIconosOcultanYMuestranLosMarcadores() {
		Mapa();
		// BtnImagenes removes the image markers and shows its disabled sprite; a second click
		// brings them back.
		C("click BtnImagenes");
		Assert.Null(O("IconosImagenes"));
		Assert.Equal("ImagenesDis", Sprite("BtnImagenes"));
		C("click BtnImagenes", "click BtnTextos");
		Assert.NotNull(O("Img_1"));
		Assert.Equal("ImagenesNormal", Sprite("BtnImagenes"));
		Assert.Null(O("Txt_1"));
		Assert.Equal("TextosDis", Sprite("BtnTextos"));
	}

	[Fact]
	public void ElMensajeSeMuestraYSeCierra() {
		Mapa();
		Assert.Null(O("PanelMensaje"));
		C("key T");
		Assert.NotNull(O("PanelMensaje"));
		C("click BtnCerrarMensaje");
		Assert.Null(O("PanelMensaje"));
	}

	[Fact]
	public void LaBarraSoloApareceConTextoAltoYVuelveArribaAlCerrar() {
		Mapa();
		// Text 1 gets no scrollbar; text 2 does. Closing the text sets the kept scrollbar back to
		// 1.
		C("click Txt_1", "wait 3");
		Assert.Null(O("ScrollTexto"));
		C("click BtnCerrarTexto", "wait 3", "click Txt_2", "wait 3", "slider ScrollTexto 0.3");
		Assert.Equal(0.3f, Comp<Scrollbar>("ScrollTexto").value);
		C("click BtnCerrarTexto", "wait 3");
		Assert.Null(O("PanelTexto"));
		Assert.Equal(1f, InfoMgr.ins.scrollTexto.value);
	}

	[Fact]
	public void LasNubesCruzanElMapaYSeReponen() {
		Mapa();
		// After 4 seconds three clouds are within 35 by 15 of the origin, each with its own scale
		// from 1 to 3. Half a second later the first has moved at least 2.5 right or is gone, and
		// 12 seconds on all three are destroyed and one to three new ones exist.
		C("wait 4");
		GameObject[] nubes = Nubes();
		Assert.Equal(3, nubes.Length);
		foreach (GameObject n in nubes) {
			Assert.InRange(n.transform.position.x, -35f, 35f);
			Assert.InRange(n.transform.position.y, -15f, 15f);
			Assert.InRange(n.transform.localScale.x, 1f, 3f);
		}
		Assert.Equal(3, nubes.Select(n => n.transform.localScale.x).Distinct().Count());
		float x = nubes[0].transform.position.x;
		C("wait 0.5");
		Assert.True(!nubes[0] || nubes[0].transform.position.x >= x + 5f * 0.5f);
		C("wait 12");
		Assert.All(nubes, n => Assert.False(n));
		Assert.InRange(Nubes().Length, 1, 3);
	}

	static GameObject[] Nubes() {
		Transform mapa = O("Mapa").transform;
		// Clouds are picked out from the map's other children by the name Instantiate gives a copy
		// of Nube.
		return Enumerable.Range(0, mapa.childCount).Select(i => mapa.GetChild(i).gameObject).Where(o => o.name == "Nube(Clone)").ToArray();
	}
}
