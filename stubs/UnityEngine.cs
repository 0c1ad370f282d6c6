// Stand-in for the Unity engine: the members the scripts in src/ call, and a player loop
// (scenes, Awake/Start/Update, coroutines on scaled time) that host/ drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Unlike Unity, which copies every component and child of the original, this stub makes a
		/// bare GameObject holding only a Transform and keeps just the "(Clone)" name, the active
		/// state and the given position; the rotation argument is ignored.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			return copy as T;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		internal bool awake, started;
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => SceneManager.Step(routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Mathf {
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	/// <summary>
	/// Unlike Unity, which saves values to disk, this stub keeps them only in a static dictionary,
	/// so they last for the process, across scene loads and across tests.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application {
		public static event Action quitting;
		public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
		/// <summary>
		/// Unlike Unity, which closes the player, this only raises quitting; the host ends its
		/// command loop on that event.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string current;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(IEnumerator routine, decimal due)> routines = new List<(IEnumerator, decimal)>();
		static decimal time;
		static string pending;

		public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

		public static void LoadScene(string sceneName)
		{
			if (scenes.ContainsKey(sceneName)) {
				pending = sceneName;
			} else {
				Console.WriteLine("Error: scene '" + sceneName + "' is not in the build; nothing loaded");
			}
		}

		/// <summary>
		/// One frame: scaled time moves on, then Start, Update, due coroutines, and a pending load.
		/// </summary>
		public static void Frame(decimal seconds)
		{
			time += seconds * (decimal)Time.timeScale;
			Wake();
			foreach (var component in Live()) {
				Guard(() => Send(component, "Update"));
			}
			foreach (var entry in routines.Where(entry => entry.due <= time).ToList()) {
				routines.Remove(entry);
				Step(entry.routine);
			}
			if (pending != null) {
				current = pending;
				pending = null;
				objects.Clear();
				routines.Clear();
				scenes[current]();
				Wake();
			}
		}

		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds puts it off that long.</summary>
		internal static void Step(IEnumerator routine) => Guard(() => {
			if (routine.MoveNext()) {
				routines.Add((routine, time + (decimal)((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		});

		/// <summary>Runs a script callback; what it throws is printed and the loop goes on.</summary>
		public static void Guard(Action callback)
		{
			try {
				callback();
			} catch (Exception exception) {
				var cause = exception.GetBaseException();
				Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
			}
		}

		static void Wake()
		{
			foreach (var component in Live().Where(component => !component.awake)) {
				component.awake = true;
				Guard(() => Send(component, "Awake"));
			}
			foreach (var component in Live().Where(component => !component.started)) {
				component.started = true;
				Guard(() => Send(component, "Start"));
			}
		}

		static List<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components)
			.Where(component => !(component is Behaviour behaviour) || behaviour.enabled).ToList();

		static void Send(Component component, string method) => component.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
	}
}
