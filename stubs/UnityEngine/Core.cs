// Stand-in for the Unity engine's objects, components and behaviours, and for the player loop that
// runs them: only what the game's scripts, the asset stand-ins and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object starts with a RectTransform in this stub, while Unity gives a new
			// GameObject a plain Transform.
			AddComponent<RectTransform>();
			SceneManager.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		// Where the object faces; LookAt turns it.
		public Vector3 forward = new Vector3(0, 0, 1);

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Unlike Unity's SetParent, this one throws on a null parent and leaves the object in its
		/// old parent's child list.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public void LookAt(Transform target)
		{
			forward = (target.position - position).normalized;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The engine's frame loop, driven by the host: each RunFrame advances the game time, gives each
	/// behaviour of an active object Awake, Start and Update by reflection, resumes the coroutines
	/// that are due, clears the keys pressed and then loads a scene asked for during the frame.
	/// </summary>
	public static class PlayerLoop
	{
		internal static bool inFrame;
		internal static List<(IEnumerator routine, float at)> coroutines = new List<(IEnumerator, float)>();

		public static void RunFrame()
		{
			inFrame = true;
			Time.time += Time.deltaTime * Time.timeScale;
			List<MonoBehaviour> behaviours = SceneManager.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			// Awake runs at the start of the next RunFrame in this stub; Unity calls it as soon as
			// the behaviour is added to an active object.
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy))
			{
				Call(b, "Update");
			}
			var due = coroutines.Where(c => c.at <= Time.time).ToList();
			coroutines.RemoveAll(due.Contains);
			due.ForEach(c => Resume(c.routine));
			inFrame = false;
			Input.pressed.Clear();
			if (SceneManager.pending != null)
			{
				string scene = SceneManager.pending;
				SceneManager.pending = null;
				SceneManager.LoadScene(scene);
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		private static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;

		public GameObject[] GetRootGameObjects()
		{
			return SceneManager.objects.Where(o => o.transform.parent == null).ToArray();
		}
	}

	/// <summary>
	/// Scenes are not engine files here: the host registers a builder for each scene name, and
	/// LoadScene drops the objects of the scene before and runs the builder of the new one.
	/// </summary>
	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static Scene active;

		public static void Register(string name, Action builder)
		{
			builders[name] = builder;
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static void LoadScene(string name)
		{
			// Outside a frame this stub swaps the scene at once, and inside a frame at that
			// frame's end; Unity's LoadScene always completes in the next frame.
			if (PlayerLoop.inFrame)
			{
				pending = name;
				return;
			}
			objects = new List<GameObject>();
			PlayerLoop.coroutines.Clear();
			active.name = name;
			builders[name]();
		}
	}
}
