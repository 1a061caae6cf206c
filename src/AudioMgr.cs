using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Singleton-style music player: Awake publishes the instance in ins, Start loads the clip at
/// indAudio (0) and starts it, then slides the panel shut after espInicial seconds.
/// </summary>
public class AudioMgr : MonoBehaviour {

	/// <summary>
	/// The ins.
	/// </summary>
	public static AudioMgr ins;
	/// <summary>
	/// The index audio.
	/// </summary>
	int indAudio;

	/// <summary>
	/// The esta audio en play.
	/// </summary>
	public bool estaAudioEnPlay { get; set; }

	/// <summary>
	/// The audio source.
	/// </summary>
	public AudioSource audioSrc;

	/// <summary>
	/// The lista audios.
	/// </summary>
	public AudioClip[] listaAudios;

	/// <summary>
	/// The sli volumen.
	/// </summary>
	public Slider sliVolumen;

	/// <summary>
	/// The panel audio.
	/// </summary>
	public GameObject panelAudio;

	/// <summary>
	/// El esperado antes de que el panel de audio desaparesca.
	/// </summary>
	public float espInicial = 1f;

	/// <summary>
	/// The tiempo animacion del panel.
	/// </summary>
	public float tiempoAniPanel = 1f;

	/// <summary>
	/// The esta panel audio anim inicial.
	/// </summary>
	private bool estaPanelAudioAnimInicial;

	/// <summary>
	/// The esta panel audio abierto.
	/// </summary>
	private bool estaPanelAudioAbierto = true;

	/// <summary>
	/// The btn play.
	/// </summary>
	public Button btnPlay;

	/// <summary>
	/// The btn mute.
	/// </summary>
	public Button btnMute;

	/// <summary>
	/// The spr play.
	/// </summary>
	public Sprite sprPlay;

	/// <summary>
	/// The spr pause.
	/// </summary>
	public Sprite sprPause;

	/// <summary>
	/// The spr mute.
	/// </summary>
	public Sprite sprMute;

	/// <summary>
	/// The spr unmute.
	/// </summary>
	public Sprite sprUnmute;

	/// <summary>
	/// The bloquear mapa.
	/// </summary>
	public bool bloquearMapa { get; set; }

	// INICIO

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		// Set in Awake so other scripts can reach it from their Start; a second AudioMgr in the
		// scene would overwrite it.
		ins = this;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		// Throws if listaAudios is empty, since index 0 does not exist.
		audioSrc.clip = listaAudios[indAudio];
		PlayAudio();
		StartCoroutine(OcultarPanelAlInicio(espInicial));
	}

	// METODOS REPRODUCCION

	/// <summary>
	/// Plaies the audio.
	/// </summary>
	public void PlayAudio() {
		// Toggle: a playing source is paused, so a later Play resumes from the same point rather
		// than restarting.
		if (audioSrc.isPlaying) {
			// PAUSE
			audioSrc.Pause();
			CambiarImagenBoton(btnPlay, sprPlay);
		} else {
			// PLAY
			audioSrc.Play(); 
			CambiarImagenBoton(btnPlay, sprPause);
		}
	}

	/// <summary>
	/// Plaies the audio.
	/// </summary>
	/// <param name="ind">Ind.</param>
	public void PlayAudio(int ind) {
		// Stop before swapping the clip so the new clip starts from the beginning.
		audioSrc.Stop();
		audioSrc.clip = listaAudios[ind];
		audioSrc.Play();
		CambiarImagenBoton(btnPlay, sprPause);
	}

	/// <summary>
	/// Plaies the siguiente.
	/// </summary>
	public void PlaySiguiente() {
		// Wraps forward: with 3 clips the index goes 0, 1, 2, 0.
		indAudio++;
		if (indAudio == listaAudios.Length) {
			indAudio = 0;
		}
		PlayAudio(indAudio);
	}

	/// <summary>
	/// Plaies the anterior.
	/// </summary>
	public void PlayAnterior() {
		// Wraps backward: from 0 with 3 clips it goes to 2.
		indAudio--;
		if (indAudio < 0) {
			indAudio = listaAudios.Length - 1;
		}
		PlayAudio(indAudio);
	}

	/// <summary>
	/// Pues the audio.
	/// </summary>
	public void StopAudio() {
		// Only acts while playing, so the play icon is not reset when already paused or stopped.
		if (audioSrc.isPlaying) {
			audioSrc.Stop();
			CambiarImagenBoton(btnPlay, sprPlay);
		}
	}

	// METODOS DE AUDIO

	/// <summary>
	/// Audios the mute.
	/// </summary>
	public void AudioMute() {
		// The mute icon shows the action the button will take next, not the current state.
		if (audioSrc.mute) {
			audioSrc.mute = false;
			CambiarImagenBoton(btnMute, sprMute);
		} else {
			audioSrc.mute = true;
			CambiarImagenBoton(btnMute, sprUnmute);
		}
	}

	/// <summary>
	/// Actualizars the volumen audio.
	/// </summary>
	public void ActualizarVolumenAudio() {
		// Volume follows the slider value; AudioSource clamps it to 0..1.
		audioSrc.volume = sliVolumen.value;
	}

	/// <summary>
	/// Bloquears the al cambiar volumen.
	/// </summary>
	public void BloquearAlCambiarVolumen() {
		// Called while the volume slider is dragged so the map does not pan with the same pointer
		// motion.
		bloquearMapa = true;
	}

	/// <summary>
	/// Desbloquears the al cambiar volumen.
	/// </summary>
	public void DesbloquearAlCambiarVolumen() {
		bloquearMapa = false;
	}

	/// <summary>
	/// Cambiars the imagen boton.
	/// </summary>
	/// <param name="btn">Button.</param>
	/// <param name="sprBtn">Sprite boton.</param>
	public void CambiarImagenBoton(Button btn, Sprite sprBtn) {
		btn.image.sprite = sprBtn;
	}

	/// <summary>
	/// Abrirs the cerrar panel audio.
	/// </summary>
	public void AbrirCerrarPanelAudio() {
		RectTransform rt = panelAudio.GetComponent<RectTransform>();

		Vector3 posAbrirCerrar = Vector3.zero;

		// Ignore clicks while the initial auto-close is running, so the panel is not moved twice
		// and ends off position.
		if (estaPanelAudioAnimInicial) {
			return;
		}

		// Slides the panel left by its own width to close and right by the same amount to open;
		// the flag flips after starting the move, so each call alternates.
		if (estaPanelAudioAbierto) {
			// CERRAR
			posAbrirCerrar = new Vector3(rt.localPosition.x - rt.sizeDelta.x,
				rt.localPosition.y,
				rt.localPosition.z);
			MetodosGenerales.ins.MoverPanel(panelAudio, posAbrirCerrar, tiempoAniPanel);
		} else {
			// ABRIR
			posAbrirCerrar = new Vector3(rt.localPosition.x + rt.sizeDelta.x,
				rt.localPosition.y,
				rt.localPosition.z);
			MetodosGenerales.ins.MoverPanel(panelAudio, posAbrirCerrar, tiempoAniPanel);
		}

		estaPanelAudioAbierto = !estaPanelAudioAbierto;
	}

	/// <summary>
	/// Closes the panel once at startup, then blocks further toggles for the length of the slide.
	/// </summary>
	IEnumerator OcultarPanelAlInicio(float t) {
		yield return new WaitForSeconds(t);
		AbrirCerrarPanelAudio();
		estaPanelAudioAnimInicial = true;
		StartCoroutine(ActivarPanelAudio(tiempoAniPanel));
	}

	IEnumerator ActivarPanelAudio(float t) {
		yield return new WaitForSeconds(t);
		estaPanelAudioAnimInicial = false;
	}

}
