// Stand-in for the Unity engine: the UI components and the event system.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Component {
		string texto = "";

		/// <summary>
		/// Setting it makes the height 20 a line, as the scene's content-size fitter would.
		/// </summary>
		public string text {
			get { return texto; }
			set {
				texto = value;
				RectTransform rt = (RectTransform) transform;
				rt.sizeDelta = new Vector2(rt.sizeDelta.x, (texto ?? "").Split('\n').Length * 20f);
			}
		}
	}

	public class Image : Component {
		public Sprite sprite;

		public RectTransform rectTransform { get { return (RectTransform) transform; } }
	}

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public Image image { get { return GetComponent<Image>(); } }

		public class ButtonClickedEvent {
			List<Action> oyentes = new List<Action>();

			public void AddListener(Action call) {
				oyentes.Add(call);
			}

			public void RemoveAllListeners() {
				oyentes.Clear();
			}

			public void Invoke() {
				foreach (Action a in oyentes.ToArray()) {
					a();
				}
			}
		}
	}

	public class Slider : Component {
		public float value;
	}

	public class Scrollbar : Component {
		public float value;
	}
}

namespace UnityEngine.EventSystems {

	public class EventSystem : Component {
		public static EventSystem current { get; private set; }

		public EventSystem() {
			current = this;
		}

		/// <summary>
		/// True while the pointer is on an active UI object.
		/// </summary>
		public bool IsPointerOverGameObject() {
			return Motor.puntero && Motor.puntero.activeInHierarchy && Motor.puntero.transform is RectTransform;
		}
	}
}
