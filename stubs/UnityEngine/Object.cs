// Stand-in for the Unity engine: objects, components, the hierarchy and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string nombre;
		internal bool destruido;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static implicit operator bool(Object o) {
			return o != null && !o.destruido;
		}

		public static void Destroy(Object o) {
			// Only GameObjects are removed when the frame ends; a component passed here stays,
			// unlike Unity, which removes it.
			Motor.destruir.Add(o);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copia = Clonar((GameObject) original);
			copia.transform.position = position;
			return copia;
		}

		/// <summary>
		/// Components are copied shallowly with MemberwiseClone, and each child's name gets
		/// "(Clone)" too; Unity deep-copies serialized fields and renames only the root.
		/// </summary>
		static GameObject Clonar(GameObject o) {
			GameObject c = o.transform is RectTransform ? new GameObject(o.name + "(Clone)", typeof(RectTransform)) : new GameObject(o.name + "(Clone)");
			c.tag = o.tag;
			c.activo = o.activo;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localScale = o.transform.localScale;
			foreach (Component comp in o.componentes.Skip(1)) {
				Component k = (Component) comp.MemberwiseClone();
				k.gameObject = c;
				if (k is MonoBehaviour b) {
					b.despierto = b.iniciado = false;
				}
				c.componentes.Add(k);
			}
			foreach (Transform hijo in o.transform.hijos) {
				Clonar(hijo.gameObject).transform.SetParent(c.transform, false);
			}
			return c;
		}
	}

	public class GameObject : Object {
		internal List<Component> componentes = new List<Component>();
		internal bool activo = true;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components) {
			this.name = name;
			Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			t.gameObject = this;
			componentes.Add(t);
			Motor.objetos.Add(this);
		}

		public Transform transform { get { return (Transform) componentes[0]; } }

		public bool activeSelf { get { return activo; } }

		public bool activeInHierarchy { get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating calls OnDisable, but activating never calls OnEnable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			List<MonoBehaviour> activos = Comportamientos().Where(b => b.despierto && b.gameObject.activeInHierarchy).ToList();
			activo = value;
			foreach (MonoBehaviour b in activos.Where(b => !b.gameObject.activeInHierarchy)) {
				Motor.Llamar(b, "OnDisable");
			}
		}

		/// <summary>
		/// The behaviours of this object and of everything under it.
		/// </summary>
		internal IEnumerable<MonoBehaviour> Comportamientos() {
			return componentes.OfType<MonoBehaviour>().Concat(transform.hijos.SelectMany(h => h.gameObject.Comportamientos()));
		}

		public T GetComponent<T>() where T : class {
			return componentes.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		/// <summary>
		/// A method with no receiver is silently skipped here, unlike Unity, which logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour b in componentes.OfType<MonoBehaviour>().ToList()) {
				Motor.Llamar(b, methodName);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Motor.objetos.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool despierto;
		internal bool iniciado;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { rutina = routine, dueno = this };
			Motor.corrutinas.Add(c);
			c.Avanzar();
			return c;
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return StartCoroutine((IEnumerator) m.Invoke(this, null));
		}
	}

	public enum Space { World }

	public class Transform : Component {
		internal List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent { get; private set; }

		public int childCount { get { return hijos.Count; } }

		public Transform GetChild(int index) {
			return hijos[index];
		}

		public Vector3 position {
			// World position is only a sum of positions, ignoring parent scale and rotation,
			// unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + translation;
		}

		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 mundo = position;
			if (parent != null) {
				parent.hijos.Remove(this);
			}
			parent = p;
			if (p != null) {
				p.hijos.Add(this);
			}
			if (worldPositionStays) {
				position = mundo;
			}
		}
	}

	public class RectTransform : Transform {
		Vector2 tamano;

		public Vector2 sizeDelta {
			get { return tamano; }
			set {
				if (value.x != tamano.x || value.y != tamano.y) {
					tamano = value;
					gameObject.SendMessage("OnRectTransformDimensionsChange");
				}
			}
		}

		public Rect rect { get { return new Rect { width = tamano.x, height = tamano.y }; } }
	}

	public class WaitForSeconds {
		internal float segundos;

		public WaitForSeconds(float seconds) {
			segundos = seconds;
		}
	}

	public sealed class Coroutine {
		internal IEnumerator rutina;
		internal MonoBehaviour dueno;
		internal bool terminada;
		object espera;
		double hasta;

		/// <summary>
		/// True when what the routine last yielded no longer holds it back.
		/// </summary>
		internal bool Lista {
			get {
				if (espera is Coroutine c) {
					return c.terminada;
				}
				return Motor.tiempo >= hasta - 0.0001;
			}
		}

		internal void Avanzar() {
			try {
				terminada = !rutina.MoveNext();
			} catch (Exception e) {
				Console.WriteLine("Excepcion en " + dueno.GetType().Name + ": " + e.Message);
				terminada = true;
			}
			espera = terminada ? null : rutina.Current;
			// null waits for the next frame.
			hasta = Motor.tiempo + (espera is WaitForSeconds w ? w.segundos : Time.deltaTime);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
