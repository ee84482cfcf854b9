// Stand-in for the Unity engine's player loop (Unity does not run here). Host is the host side:
// the example and the tests build a scene, set input and step frames with it. Time, Input,
// Screen, PlayerPrefs, Application, Debug, GUI and RenderSettings are the engine's statics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds of game time in one frame at timeScale 1.</summary>
		public const float step = 0.02f;

		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal float wake;
			internal int frame;
			internal bool stopped;
		}

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float next, rate;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static int frame, levelToLoad = -1;
		internal static bool mouseDown, mouseUp;
		static bool mouseWas;

		/// <summary>The builders of the levels, by index: Application.LoadLevel runs one.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

		/// <summary>What GUI.Box and GUI.Button drew in the last frame.</summary>
		public static readonly List<(Rect rect, GUIContent content)> gui = new List<(Rect, GUIContent)>();

		/// <summary>Every clip played with AudioSource.PlayClipAtPoint.</summary>
		public static readonly List<AudioClip> sounds = new List<AudioClip>();

		/// <summary>Exceptions that scripts threw; each is logged and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Whether the mouse button is held.</summary>
		public static bool mouse;

		public static bool quitAsked;

		/// <summary>Empties the scene and forgets time, input and saved values.</summary>
		public static void Reset()
		{
			Clear();
			levels.Clear();
			sounds.Clear();
			errors.Clear();
			PlayerPrefs.ints.Clear();
			Input.axes.Clear();
			Input.held.Clear();
			Input.previous.Clear();
			Input.mousePosition = Vector3.zero;
			mouse = mouseWas = quitAsked = false;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			levelToLoad = -1;
		}

		static void Clear()
		{
			scene.ToList().ForEach(Remove);
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
		}

		public static void SetAxis(string name, float value) => Input.axes[name] = value;

		public static void SetButton(string name, bool held)
		{
			if (held)
			{
				Input.held.Add(name);
			}
			else
			{
				Input.held.Remove(name);
			}
		}

		/// <summary>Keeps the object and its children out of the scene until it is instantiated.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			scene.Remove(prefab);
			prefab.transform.children.ForEach(c => MakePrefab(c.gameObject));
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			frame++;
			// Every frame lasts a fixed 0.02 s times timeScale here, where Unity measures the real
			// time since the last frame.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.Edges();
			mouseDown = mouse && !mouseWas;
			mouseUp = !mouse && mouseWas;
			mouseWas = mouse;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Call(script, "Awake", null);
			}
			foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.enabled))
			{
				script.started = true;
				Call(script, "Start", null);
			}
			Physics.Step();
			foreach (MonoBehaviour script in scripts.Where(s => s.started))
			{
				if (Live(script) && script.enabled)
				{
					Call(script, "Update", null);
				}
			}
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.stopped && routine.frame < frame && Time.time >= routine.wake && Live(routine.owner))
				{
					Advance(routine);
				}
			}
			routines.RemoveAll(r => r.stopped || !Live(r.owner));
			foreach (Animation animation in scene.Where(g => g.active).SelectMany(g => g.components.OfType<Animation>()).Where(a => a.enabled).ToList())
			{
				animation.Advance(Time.deltaTime);
			}
			foreach (Invocation invocation in invokes.ToList())
			{
				if (Time.time >= invocation.next && Live(invocation.owner))
				{
					invocation.next += invocation.rate;
					Call(invocation.owner, invocation.method, null);
				}
			}
			gui.Clear();
			// OnGUI runs once per frame here; Unity calls it at least twice per frame, once for
			// each GUI event such as layout and repaint.
			foreach (MonoBehaviour script in Scripts().Where(s => s.started && s.enabled))
			{
				Call(script, "OnGUI", null);
			}
			foreach (var pending in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(pending);
				if (pending.obj is GameObject g)
				{
					Remove(g);
				}
				else if (pending.obj is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
				else
				{
					pending.obj.destroyed = true;
				}
			}
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				Clear();
				if (levels.TryGetValue(level, out Action build))
				{
					build();
				}
			}
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			scene.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			g.transform.children.ToList().ForEach(c => Remove(c.gameObject));
			g.transform.parent = null;
		}

		/// <summary>The scripts on active objects of the scene, in the order they were added.</summary>
		static List<MonoBehaviour> Scripts() =>
			scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>
		/// Only the object's own active flag counts, here and in Scripts; in Unity a script also
		/// stops when any parent object is inactive.
		/// </summary>
		static bool Live(MonoBehaviour script) => !script.destroyed && script.gameObject.active;

		internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine routine = new Routine { owner = owner, body = body, name = name };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			try
			{
				routine.stopped |= !routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Log(e);
				routine.stopped = true;
			}
			routine.frame = frame;
			routine.wake = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				methods[(type, name)] = found;
			}
			return found;
		}

		/// <summary>Sends a message to every script of the object.</summary>
		internal static void Send(GameObject target, string name, object value)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
			{
				Call(script, name, value);
			}
		}

		/// <summary>Calls each method of that name that takes no argument or the value (a message
		/// without a value reaches only the first kind); one that returns IEnumerator runs as a
		/// coroutine.</summary>
		internal static void Call(MonoBehaviour script, string name, object value)
		{
			foreach (MethodInfo method in Methods(script.GetType(), name))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value))
				{
					continue;
				}
				try
				{
					object result = method.Invoke(script, parameters.Length == 0 ? null : new[] { value });
					if (result is IEnumerator routine)
					{
						script.StartCoroutine(routine);
					}
				}
				catch (TargetInvocationException e)
				{
					Log(e.InnerException);
				}
			}
		}

		static void Log(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = Clone(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (Component component in copies.Values.OfType<MonoBehaviour>())
			{
				for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out object local))
						{
							field.SetValue(component, local);
						}
					}
				}
			}
			return (Object)copies[original];
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				// Copy is a member-wise clone, so a script's list or array fields stay shared with
				// the source, whereas Unity's Instantiate gives the clone its own copies of
				// serialized fields.
				Component clone = component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static bool reset;

		/// <summary>Set by the host, in pixels from the bottom left.</summary>
		public static Vector3 mousePosition;

		internal static void Edges()
		{
			down.Clear();
			up.Clear();
			down.UnionWith(held.Except(previous));
			up.UnionWith(previous.Except(held));
			previous.Clear();
			previous.UnionWith(held);
			reset = false;
		}

		public static float GetAxis(string axisName) => reset ? 0 : axes.GetValueOrDefault(axisName);

		/// <summary>
		/// Raw and smoothed axes give the same value here, where Unity smooths GetAxis. An axis or
		/// button name that is not set up gives 0 or false in this stub, while Unity throws.
		/// </summary>
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);

		public static bool GetButton(string buttonName) => !reset && held.Contains(buttonName);

		public static bool GetButtonDown(string buttonName) => !reset && down.Contains(buttonName);

		public static bool GetButtonUp(string buttonName) => !reset && up.Contains(buttonName);

		/// <summary>All input reads as zero for the rest of the frame.</summary>
		public static void ResetInputAxes() => reset = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here; Unity reports the real window size.
		/// </summary>
		public static int width = 1280, height = 720;

		public static bool showCursor = true;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in memory for the run here, where Unity saves PlayerPrefs to disk.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>At the end of the frame the scene is emptied and the level's builder runs.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Host.levelToLoad = index;
		}

		/// <summary>
		/// Only records the request; a Unity player actually quits.
		/// </summary>
		public static void Quit() => Host.quitAsked = true;
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public sealed class GUIContent
	{
		public readonly string text;

		public readonly Texture image;

		internal GUIContent(string text) => this.text = text;

		public GUIContent(Texture image) => this.image = image;

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}
	}

	/// <summary>Records what is drawn; a button is pressed when the host's click falls inside it.</summary>
	public static class GUI
	{
		public static void Box(Rect position, GUIContent content) => Host.gui.Add((position, content));

		public static bool Button(Rect position, string text)
		{
			Host.gui.Add((position, new GUIContent(text)));
			return Host.mouseUp && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}
}
