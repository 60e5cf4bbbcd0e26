// Stand-in for the Unity engine, not the engine: the objects, components and frame loop that the
// game's scripts call, plus the host calls that example/ and tests/ use. Nothing draws: what a
// player would see or hear is written to Engine.Log, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine: the scene list, the frame loop, the input of the next frame
	/// and the log.
	/// </summary>
	public static class Engine {

		public static TextWriter Log = Console.Out;

		/// <summary>Set by Application.Quit; the host stops.</summary>
		public static bool Quit;

		internal static List<GameObject> Objects = new List<GameObject>();
		internal static string SceneName = "";
		internal static List<GameObject> Destroying = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Write(string line) {
			Log.WriteLine(line);
		}

		internal static string Format(Vector3 v) {
			return "(" + v.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + v.y.ToString("0.##", CultureInfo.InvariantCulture) + ")";
		}

		/// <summary>Lists a scene and the code that builds it.</summary>
		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		internal static void RequestScene(string name) {
			if (scenes.ContainsKey(name)) {
				pendingScene = name;
			} else {
				Write("scene " + name + " is not in the build");
			}
		}

		/// <summary>Drops every object of the current scene and builds the named one at once.</summary>
		public static void Open(string name) {
			foreach (GameObject g in Objects) {
				g.dead = true;
			}
			Objects.Clear();
			Destroying.Clear();
			Physics2D.Touching.Clear();
			pendingScene = null;
			SceneName = name;
			Write("scene " + name);
			scenes[name]();
		}

		/// <summary>Takes the object and its children out of the scene; it only serves Instantiate.</summary>
		public static GameObject Prefab(GameObject g) {
			Objects.Remove(g);
			foreach (Transform child in g.transform.children) {
				Prefab(child.gameObject);
			}
			return g;
		}

		/// <summary>A touch at a world point for the next frame; it also presses the mouse button.</summary>
		public static void SetTouch(Vector2 position, TouchPhase phase) {
			Input.touch = new Touch { position = position, phase = phase };
			Input.touched = true;
		}

		/// <summary>A key that goes down on the next frame.</summary>
		public static void SetKey(KeyCode key) {
			Input.key = key;
		}

		/// <summary>Runs one frame.</summary>
		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Components<MonoBehaviour>()) {
				if (!b.started && b.isActiveAndEnabled) {
					b.started = true;
					Send(b, "Start");
				}
			}
			Physics2D.Simulate();
			foreach (string message in new[] { "Update", "LateUpdate" }) {
				foreach (MonoBehaviour b in Components<MonoBehaviour>()) {
					if (b.started && b.isActiveAndEnabled) {
						Send(b, message);
					}
				}
			}
			foreach (Animator a in Components<Animator>()) {
				if (a.isActiveAndEnabled) {
					a.Advance(deltaTime);
				}
			}
			foreach (GameObject g in Destroying.ToArray()) {
				if (!g.dead) {
					Write("- " + g.name);
					g.transform.parent = null;
					Kill(g);
				}
			}
			Destroying.Clear();
			if (pendingScene != null) {
				Open(pendingScene);
			}
			Input.touched = false;
			Input.key = null;
		}

		static void Kill(GameObject g) {
			g.dead = true;
			Objects.Remove(g);
			foreach (Transform child in g.transform.children) {
				Kill(child.gameObject);
			}
		}

		internal static List<T> Components<T>() {
			List<T> found = new List<T>();
			foreach (GameObject g in Objects.ToArray()) {
				foreach (Component c in g.components) {
					if (c is T t) {
						found.Add(t);
					}
				}
			}
			return found;
		}

		/// <summary>Calls a message on every script of the object, as the engine does: by name, private ones too.</summary>
		internal static void Send(GameObject g, string message, object argument) {
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour b) {
					Send(b, message, argument);
				}
			}
		}

		static void Send(MonoBehaviour b, string message, params object[] arguments) {
			(Type, string) key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke(b, method.GetParameters().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				Write("exception in " + key.Item1.Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}

	/// <summary>
	/// Base of everything the scripts hold. == and != treat a destroyed object as null.
	/// </summary>
#pragma warning disable 660, 661
	public class Object {
#pragma warning restore 660, 661

		public string name { get; set; }

		internal virtual bool Dead => false;

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.Dead;
			bool bNull = (object)b == null || b.Dead;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Copies the object with its children and components, names the copy "NAME(Clone)" and points
		/// every field of the copy that referred to a part of the original at the matching part of the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies);
			foreach (Object part in copies.Values) {
				for (Type type = part.GetType(); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue(part) is Object value && copies.TryGetValue(value, out Object match)) {
							field.SetValue(part, match);
						}
					}
				}
			}
			copy.transform.p = null;
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			Engine.Write("+ " + copy.name + " " + Engine.Format(position));
			return (T)(Object)copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = (GameObject)original.MemberwiseClone();
			copies[original] = copy;
			copy.components = new List<Component>();
			foreach (Component c in original.components) {
				Component part = (Component)c.MemberwiseClone();
				if (part is Behaviour b) {
					b.started = false;
				}
				copies[c] = part;
				copy.components.Add(part);
			}
			Engine.Objects.Add(copy);
			copy.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children) {
				copy.transform.children.Add(Copy(child.gameObject, copies).transform);
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, children included.</summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				Engine.Destroying.Add(g);
			}
		}
	}

	public class GameObject : Object {

		public int layer;
		internal bool active = true;
		internal bool dead;
		internal List<Component> components = new List<Component>();

		/// <summary>A new object joins the current scene.</summary>
		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { go = this });
			Engine.Objects.Add(this);
		}

		internal override bool Dead => dead;

		public Transform transform => (Transform)components[0];

		public bool activeSelf => active;

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (active != value) {
				active = value;
				Engine.Write(name + " active " + value);
			}
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { go = this };
			components.Add(c);
			return c;
		}

		/// <summary>The first active object of the scene with that name, or null.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.Objects) {
				if (g.name == name && g.activeInHierarchy) {
					return g;
				}
			}
			return null;
		}
	}

	public class Component : Object {

		internal GameObject go;

		internal override bool Dead => go.Dead;

		public GameObject gameObject => go;

		public Transform transform => go.transform;

		public T GetComponent<T>() {
			return go.GetComponent<T>();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
		internal bool started;

		internal bool isActiveAndEnabled => enabled && !Dead && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
	}

	/// <summary>position = parent's position + localPosition; no rotation or scale in it.</summary>
	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return p; }
			set {
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
			}
		}

		public Vector3 position {
			get { return p == null ? localPosition : p.position + localPosition; }
			set { localPosition = p == null ? value : value - p.position; }
		}

		public Vector3 forward => new Vector3(0f, 0f, 1f);

		public void Rotate(float xAngle, float yAngle, float zAngle) {
		}
	}
}

namespace UnityEngine.UI {

	/// <summary>Only here so that the namespace exists for Player.cs's using.</summary>
	internal class Placeholder {
	}
}
