// Stand-in for the Unity engine: assets loaded from Resources, audio (silent) and plain components.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Reads the Resources folder copied beside the program: a .png is a Sprite, a .txt a TextAsset.
	/// </summary>
	public static class Resources {
		static string Carpeta { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) {
			string[] archivos = Directory.GetFiles(Path.Combine(Carpeta, Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*");
			return archivos.Length == 0 ? null : Leer(archivos[0]);
		}

		public static T Load<T>(string path) where T : Object {
			return Load(path) as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			return Directory.GetFiles(Path.Combine(Carpeta, path)).OrderBy(a => a).Select(Leer).OfType<T>().ToArray();
		}

		static Object Leer(string archivo) {
			string nombre = Path.GetFileNameWithoutExtension(archivo);
			if (archivo.EndsWith(".txt")) {
				return new TextAsset { name = nombre, text = File.ReadAllText(archivo) };
			}
			// A PNG's width and height stand big-endian at bytes 16 and 20 of its header.
			byte[] png = File.ReadAllBytes(archivo);
			Func<int, float> entero = i => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
			return new Sprite { name = nombre, rect = new Rect { width = entero(16), height = entero(20) } };
		}
	}

	public class Sprite : Object {
		public Rect rect { get; internal set; }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Texture2D : Object {
		public Texture2D(int width, int height) {
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Plays no sound; it keeps the state that playing would have.
	/// </summary>
	public class AudioSource : Component {
		float volumen = 1f;
		public AudioClip clip;
		public bool mute;

		public bool isPlaying { get; private set; }

		public float volume { get { return volumen; } set { volumen = Mathf.Clamp(value, 0f, 1f); } }

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
	}
}
