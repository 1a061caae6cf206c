// Stand-in for the Unity engine: the frame loop, scenes, input, screen, camera and application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Host-facing entry of the stand-in: registers the scene builders, takes a frame's input and
	/// runs frames.
	/// </summary>
	public static class Motor {
		public static Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		public static string escena;
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static List<Coroutine> corrutinas = new List<Coroutine>();
		internal static List<Object> destruir = new List<Object>();
		internal static string nivelPedido;
		internal static double tiempo;

		// ENTRADA DEL CUADRO
		public static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		public static float rueda;
		public static Vector3 raton;
		/// <summary>
		/// The object under the pointer, if any.
		/// </summary>
		public static GameObject puntero;
		public static Texture2D cursor;

		public static IEnumerable<GameObject> Raices { get { return objetos.Where(o => o.transform.parent == null); } }

		/// <summary>
		/// Replaces the scene with the one the builder of that name creates.
		/// </summary>
		public static void Cargar(string nombre) {
			foreach (GameObject o in Raices.ToList()) {
				Quitar(o);
			}
			corrutinas.Clear();
			destruir.Clear();
			puntero = null;
			escena = nombre;
			escenas[nombre]();
		}

		/// <summary>
		/// Keeps an object and its children out of the scene, as a prefab asset.
		/// </summary>
		public static void Prefab(GameObject o) {
			objetos.Remove(o);
			foreach (Transform hijo in o.transform.hijos) {
				Prefab(hijo.gameObject);
			}
		}

		public static void Cuadro() {
			tiempo += Time.deltaTime;
			foreach (MonoBehaviour b in Comportamientos()) {
				if (!b.despierto && b.gameObject.activeInHierarchy) {
					b.despierto = true;
					Llamar(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in Comportamientos()) {
				if (b.despierto && !b.iniciado && b.gameObject.activeInHierarchy) {
					b.iniciado = true;
					Llamar(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Comportamientos()) {
				if (b.iniciado && b.gameObject.activeInHierarchy) {
					Llamar(b, "Update");
				}
			}
			// Coroutines stop with their object.
			corrutinas.RemoveAll(c => c.terminada || c.dueno.destruido || !c.dueno.gameObject.activeInHierarchy);
			foreach (Coroutine c in corrutinas.ToList()) {
				if (!c.terminada && c.Lista) {
					c.Avanzar();
				}
			}
			foreach (GameObject o in destruir.OfType<GameObject>().ToList()) {
				o.transform.SetParent(null, false);
				Quitar(o);
			}
			destruir.Clear();
			teclas.Clear();
			rueda = 0f;
			if (nivelPedido != null) {
				string nivel = nivelPedido;
				nivelPedido = null;
				if (escenas.ContainsKey(nivel)) {
					Cargar(nivel);
				} else {
					Console.WriteLine("No existe la escena " + nivel);
				}
			}
		}

		static List<MonoBehaviour> Comportamientos() {
			return objetos.SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// Takes an object and its children out of the scene, with OnDisable to what was running.
		/// </summary>
		static void Quitar(GameObject o) {
			foreach (MonoBehaviour b in o.Comportamientos().Where(b => b.despierto && b.gameObject.activeInHierarchy).ToList()) {
				Llamar(b, "OnDisable");
			}
			foreach (Transform hijo in o.transform.hijos.ToList()) {
				Quitar(hijo.gameObject);
			}
			objetos.Remove(o);
			o.destruido = true;
			foreach (Component c in o.componentes) {
				c.destruido = true;
			}
		}

		/// <summary>
		/// Calls a message method by name, as the engine does, if the behaviour has it.
		/// </summary>
		internal static void Llamar(MonoBehaviour b, string mensaje) {
			MethodInfo m = b.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				m?.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Excepcion en " + b.GetType().Name + "." + mensaje + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
	}

	public enum KeyCode { Escape, T, I }

	public static class Input {
		public static Vector3 mousePosition { get { return Motor.raton; } }

		public static float GetAxis(string axisName) {
			return axisName == "Mouse ScrollWheel" ? Motor.rueda : 0f;
		}

		public static bool GetKeyDown(KeyCode key) {
			return Motor.teclas.Contains(key);
		}
	}

	public struct Resolution {
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen {
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; private set; }

		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum CursorMode { Auto }

	public static class Cursor {
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
			Motor.cursor = texture;
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Motor.nivelPedido = name;
		}

		public static void Quit() {
			Console.WriteLine("Quit");
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// Orthographic camera; screen point (0, 0) is the bottom-left corner.
	/// </summary>
	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		float MedioAncho { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * MedioAncho,
				c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
				c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / MedioAncho + 1f) * 0.5f * Screen.width,
				((position.y - c.y) / orthographicSize + 1f) * 0.5f * Screen.height,
				position.z - c.z);
		}
	}
}
