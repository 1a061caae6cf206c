/*
 * Drives the program from standard input: Main registers the scene builders, loads Inicio, then
 * hands each line to Ejecutar until input ends. Ejecutar splits a command and finds its target by
 * name among active objects. It then acts through the pointer and input fields of Motor, Unity
 * messages, or actions stored with Evento, and advances Motor by frames. Pointer moves go through
 * Apuntar, so the old target hears it was left before the new one hears it was entered. The show
 * command prints the hierarchy that Pantalla renders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: runs frames, delivers the typed commands as input and prints the screen.
/// </summary>
public static class Anfitrion {

	/// <summary>
	/// What Unity's EventTrigger would carry: an action for an object and an event (entrar,
	/// salir, presionar, cambiar, soltar).
	/// </summary>
	static Dictionary<(GameObject, string), Action> eventos = new Dictionary<(GameObject, string), Action>();

	public static void Main() {
		Escenas.Registrar();
		Motor.Cargar("Inicio");
		string linea;
		// ReadLine gives null when input ends, which ends the program.
		while ((linea = Console.ReadLine()) != null) {
			Ejecutar(linea);
		}
	}

	public static void Evento(GameObject objeto, string evento, Action accion) {
		// Registering the same object and event again replaces the earlier action; Disparar does
		// nothing for a pair never registered.
		eventos[(objeto, evento)] = accion;
	}

	public static void Disparar(GameObject objeto, string evento) {
		if (eventos.TryGetValue((objeto, evento), out Action accion)) {
			accion();
		}
	}

	/// <summary>
	/// The active object of that name in the scene, or null.
	/// </summary>
	public static GameObject Buscar(string nombre) {
		// Roots are searched in Motor's list order and each depth-first, so with duplicate names
		// the first one reached wins.
		foreach (GameObject o in Motor.Raices) {
			GameObject encontrado = Buscar(o.transform, nombre);
			if (encontrado != null) {
				return encontrado;
			}
		}
		return null;
	}

	static GameObject Buscar(Transform t, string nombre) {
		// An inactive object hides its whole subtree, even children that are active themselves.
		if (!t.gameObject.activeSelf) {
			return null;
		}
		if (t.name == nombre) {
			return t.gameObject;
		}
		for (int i = 0; i < t.childCount; i++) {
			GameObject encontrado = Buscar(t.GetChild(i), nombre);
			if (encontrado != null) {
				return encontrado;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs one command; each runs at least one frame.
	/// </summary>
	public static void Ejecutar(string linea) {
		// Empty entries are dropped, so repeated spaces are harmless; a blank line returns here
		// without running any frame.
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) {
			return;
		}
		try {
			GameObject o = null;
			// These commands need a target name; a missing one throws IndexOutOfRangeException,
			// reported by the catch below.
			if (p[0] == "click" || p[0] == "hover" || p[0] == "leave" || p[0] == "drag" || p[0] == "slider") {
				o = Buscar(p[1]);
				if (o == null) {
					Console.WriteLine("No existe el objeto " + p[1]);
					return;
				}
			}
			switch (p[0]) {
				case "wait":
					// With the extra frame at the end, wait runs round(seconds / 0.02) frames, at
					// least one: wait 0.1 gives 5, the loop runs 4 and the closing frame 1.
					for (int i = 1; i < Math.Round(Numero(p[1]) / Time.deltaTime); i++) {
						Motor.Cuadro();
					}
					break;
				case "key":
					// Enum.TryParse also accepts numbers, so IsDefined is what rejects a number
					// outside KeyCode.
					if (!Enum.TryParse(p[1], out KeyCode tecla) || !Enum.IsDefined(tecla)) {
						Console.WriteLine("No existe la tecla " + p[1]);
						return;
					}
					// Motor.Cuadro clears teclas and rueda at the end of each frame, so a key or
					// scroll is seen only during the closing frame below.
					Motor.teclas.Add(tecla);
					break;
				case "scroll":
					Motor.rueda = Numero(p[1]);
					break;
				case "click":
					Apuntar(o);
					// A Button takes precedence over a BoxCollider; the collider path sends press
					// and release within the same frame.
					if (o.GetComponent<Button>() != null) {
						o.GetComponent<Button>().onClick.Invoke();
					} else if (o.GetComponent<BoxCollider>() != null) {
						o.SendMessage("OnMouseDown");
						o.SendMessage("OnMouseUp");
					} else {
						Console.WriteLine("No se puede pulsar " + p[1]);
					}
					break;
				case "hover":
					Apuntar(o);
					break;
				case "leave":
					// Leaving only clears the pointer when it is on this object; otherwise nothing
					// is notified.
					if (Motor.puntero == o) {
						Apuntar(null);
					}
					break;
				case "drag":
					// Arguments are the name, then start x y and end x y in screen coordinates;
					// the drag spans 12 frames and its last step lands exactly on the end point.
					Vector3 de = new Vector3(Numero(p[2]), Numero(p[3]), 0f);
					Vector3 a = new Vector3(Numero(p[4]), Numero(p[5]), 0f);
					Motor.raton = de;
					Apuntar(o);
					o.SendMessage("OnMouseDown");
					Motor.Cuadro();
					for (int i = 1; i <= 10; i++) {
						Motor.raton = Vector3.Lerp(de, a, i / 10f);
						o.SendMessage("OnMouseDrag");
						Motor.Cuadro();
					}
					o.SendMessage("OnMouseUp");
					break;
				case "slider":
					float valor = Numero(p[2]);
					Apuntar(o);
					// The events follow press, change, release. With neither component, it returns
					// after presionar fired, with no cambiar, soltar or frame.
					Disparar(o, "presionar");
					if (o.GetComponent<Slider>() != null) {
						o.GetComponent<Slider>().value = valor;
					} else if (o.GetComponent<Scrollbar>() != null) {
						o.GetComponent<Scrollbar>().value = valor;
					} else {
						Console.WriteLine("No es un Slider ni un Scrollbar: " + p[1]);
						return;
					}
					Disparar(o, "cambiar");
					Motor.Cuadro();
					Disparar(o, "soltar");
					break;
				case "show":
					// show runs its own frame and returns, skipping the closing frame, so the
					// printout reflects state after exactly one frame.
					Motor.Cuadro();
					Console.Write(Pantalla());
					return;
				default:
					Console.WriteLine("No existe el comando " + p[0]);
					return;
			}
			Motor.Cuadro();
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine("Comando incompleto o mal escrito: " + linea);
		}
	}

	static float Numero(string s) {
		// The invariant culture makes "0.5" parse the same whatever the system locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Moves the pointer: what it leaves gets OnMouseExit or its leave event, what it enters
	/// OnMouseEnter or its enter event.
	/// </summary>
	static void Apuntar(GameObject nuevo) {
		GameObject antes = Motor.puntero;
		if (antes == nuevo) {
			return;
		}
		Motor.puntero = nuevo;
		// Destroyed objects convert to false, so a destroyed former target gets no exit notice.
		if (antes) {
			Avisar(antes, "salir", "OnMouseExit");
		}
		if (nuevo) {
			Avisar(nuevo, "entrar", "OnMouseEnter");
		}
	}

	static void Avisar(GameObject o, string evento, string mensaje) {
		// Objects with a BoxCollider get the mouse message; others, such as UI, get the action
		// registered for the event.
		if (o.GetComponent<BoxCollider>() != null) {
			o.SendMessage(mensaje);
		} else {
			Disparar(o, evento);
		}
	}

	public static string Pantalla() {
		StringBuilder s = new StringBuilder();
		s.Append("scene=" + Motor.escena + " screen=" + Screen.width + "x" + Screen.height
			+ " fullscreen=" + Si(Screen.fullScreen) + " cursor=" + (Motor.cursor ? Motor.cursor.name : "none") + "\n");
		foreach (GameObject o in Motor.Raices) {
			Linea(s, o.transform, 0);
		}
		return s.ToString();
	}

	static void Linea(StringBuilder s, Transform t, int nivel) {
		GameObject o = t.gameObject;
		if (!o.activeSelf) {
			return;
		}
		s.Append(new string(' ', nivel * 2) + o.name);
		// UI objects print local position and size; others print world position.
		if (t is RectTransform rt) {
			s.Append(" pos=" + Par(t.localPosition.x, t.localPosition.y) + " size=" + Par(rt.sizeDelta.x, rt.sizeDelta.y));
		} else {
			s.Append(" pos=" + Par(t.position.x, t.position.y));
		}
		if (o.GetComponent<Text>() != null) {
			string texto = o.GetComponent<Text>().text;
			// Text is cut to 40 characters before newlines are escaped, so the printed text can be
			// longer.
			s.Append(" text=\"" + (texto.Length > 40 ? texto.Substring(0, 40) : texto).Replace("\n", "\\n") + "\"");
		}
		if (o.GetComponent<Image>() != null) {
			Sprite sprite = o.GetComponent<Image>().sprite;
			s.Append(" sprite=" + (sprite ? sprite.name : "none"));
		}
		if (o.GetComponent<AudioSource>() != null) {
			AudioSource a = o.GetComponent<AudioSource>();
			s.Append(" clip=" + (a.clip ? a.clip.name : "none") + " playing=" + Si(a.isPlaying) + " mute=" + Si(a.mute) + " volume=" + Num(a.volume));
		}
		if (o.GetComponent<Camera>() != null) {
			s.Append(" size=" + Num(o.GetComponent<Camera>().orthographicSize));
		}
		if (o.GetComponent<CanvasGroup>() != null) {
			s.Append(" alpha=" + Num(o.GetComponent<CanvasGroup>().alpha));
		}
		if (o.GetComponent<Slider>() != null) {
			s.Append(" value=" + Num(o.GetComponent<Slider>().value));
		}
		if (o.GetComponent<Scrollbar>() != null) {
			s.Append(" value=" + Num(o.GetComponent<Scrollbar>().value));
		}
		s.Append('\n');
		for (int i = 0; i < t.childCount; i++) {
			Linea(s, t.GetChild(i), nivel + 1);
		}
	}

	static string Si(bool b) {
		return b ? "true" : "false";
	}

	static string Par(float x, float y) {
		return "(" + Num(x) + ", " + Num(y) + ")";
	}

	static string Num(float f) {
		double r = Math.Round(f, 2);
		// r == 0 also turns -0 into 0, so -0.004 prints "0", not "-0"; "0.##" drops trailing
		// zeros, so 2.50 prints "2.5".
		return (r == 0 ? 0 : r).ToString("0.##", CultureInfo.InvariantCulture);
	}
}
