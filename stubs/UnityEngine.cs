// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () where T : Component {
			return (T)gameObject.components.Find (component => component is T);
		}
	}

	public class MonoBehaviour : Component {
		internal HashSet<string> sent = new HashSet<string> ();
	}

	public class RectTransform : Component {
		public Vector2 anchoredPosition, sizeDelta;
	}

	public class AudioClip {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume;

		/// <summary>
		/// Plays nothing here, unlike Unity, which plays the clip after the delay.
		/// </summary>
		public void PlayDelayed (float delay) {
		}
	}

	public class GameObject {
		internal List<Component> components = new List<Component> ();
		public bool activeSelf = true;

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SetActive (bool value) {
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ()) {
				// Start runs here right after Awake and OnEnable, whereas Unity calls it just
				// before the script's first frame update.
				foreach (string message in value ? new[] { "Awake", "OnEnable", "Start" } : new[] { "OnDisable" }) {
					// Awake and Start go once; nothing after a script turns the object off.
					if (activeSelf == value && (message.StartsWith ("On") || script.sent.Add (message))) {
						script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (script, null);
					}
				}
			}
		}
	}

	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.ContainsKey (key) ? ints[key] : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text {
		public string text;
	}
}
