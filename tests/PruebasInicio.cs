/*
 * Loads the Inicio scene through the shared command helpers and checks what it leaves behind:
 * full-screen resolution, the Cargando overlay around scene switches, printed quit and web output,
 * the hover cursor, faded paging over three pages, and the size a loaded image gives its panel.
 * Each test loads Inicio itself before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PruebasInicio : Prueba {

	[Fact]
	public void InicioPoneLaPantallaCompletaALaResolucionDelEscritorio() {
		// Starts windowed at 1024 x 768, so the asserts show that loading Inicio alone switches to
		// full screen and stores the size in Globales.
		Screen.SetResolution(1024, 768, false);
		Inicio();
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal((1920, 1080), (Globales.appResolucion.width, Globales.appResolucion.height));
	}

	[Fact]
	public void EntrarYRegresarMuestranCargandoYCambianDeEscena() {
		// Loads without running a frame, so Cargando can be looked up before the first wait.
		Motor.Cargar("Inicio");
		GameObject cargando = O("Cargando");
		C("wait 0");
		Assert.False(cargando.activeSelf);
		// An empty scene name leaves the game in Inicio with the overlay still hidden.
		MetodosGenerales.ins.CargarEscena("");
		C("wait 0");
		Assert.Equal("Inicio", Motor.escena);
		Assert.False(cargando.activeSelf);

		// The click switches scene at once and shows Cargando without waiting for a frame.
		C("click BtnEntrar");
		Assert.True(cargando.activeSelf);
		Assert.Equal("Mapa", Motor.escena);

		// Fetched again because the earlier reference came from the Inicio scene.
		cargando = O("Cargando");
		C("wait 0");
		Assert.False(cargando.activeSelf);
		C("click BtnRegresar");
		Assert.True(cargando.activeSelf);
		Assert.Equal("Inicio", Motor.escena);
	}

	[Fact]
	public void SalirWebYCursor() {
		Inicio();
		// Salida captures the console, so quitting and opening the page are checked by what they
		// print.
		Assert.Equal("Quit", Salida("click BtnSalir").Trim());
		Assert.Equal("OpenURL http://localhost/mapa", Salida("click BtnWeb").Trim());
		C("hover BtnEntrar");
		Assert.Equal("Mano", Motor.cursor.name);
		C("leave BtnEntrar");
		Assert.Null(Motor.cursor);
	}

	[Fact]
	public void LasPaginasAvanzanYRegresanConFundido() {
		Inicio();
		Assert.Equal("1/3", Comp<Text>("NumeroPagina").text);
		C("click BtnAdelante", "wait 0.5");
		Assert.InRange(Comp<CanvasGroup>("Paginas").alpha, 0.1f, 0.9f);
		C("wait 2");
		Assert.Equal("2/3", Comp<Text>("NumeroPagina").text);
		Assert.Equal(1f, Comp<CanvasGroup>("Paginas").alpha);
		Assert.NotNull(O("Pagina2"));
		Assert.Null(O("Pagina1"));
		C("click BtnAtras", "wait 2.5");
		Assert.Equal("1/3", Comp<Text>("NumeroPagina").text);
		Assert.NotNull(O("Pagina1"));
	}

	[Fact]
	public void LasPaginasNoPasanDeLosExtremosNiCambianDuranteElFundido() {
		Inicio();
		// Going back from page 1 stays at 1/3. The second BtnAdelante lands during the fade and is
		// ignored, so only 2/3 is reached.
		C("click BtnAtras", "wait 2.5");
		Assert.Equal("1/3", Comp<Text>("NumeroPagina").text);
		Assert.Equal(1f, Comp<CanvasGroup>("Paginas").alpha);
		C("click BtnAdelante", "wait 0.5", "click BtnAdelante", "wait 2.5");
		Assert.Equal("2/3", Comp<Text>("NumeroPagina").text);
		C("click BtnAdelante", "wait 2.5", "click BtnAdelante", "wait 2.5");
		Assert.Equal("3/3", Comp<Text>("NumeroPagina").text);
		Assert.NotNull(O("Pagina3"));
	}

	[Fact]
	public void CargarImagenDaSuTamanoALaImagenYAlPanel() {
		Inicio();
		Image imagen = Comp<Image>("ContImagen");
		Assert.Equal("2", imagen.sprite.name);
		Assert.Equal((200f, 150f), (imagen.rectTransform.sizeDelta.x, imagen.rectTransform.sizeDelta.y));
		Vector2 panel = Comp<RectTransform>("PanelImagen").sizeDelta;
		Assert.Equal((200f, 150f), (panel.x, panel.y));
	}
}
