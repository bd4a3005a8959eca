// Stand-in for Unity's player: the frame loop that sends the scripts' messages, scene loading,
// time, input fed by the host, the screen, PlayerPrefs in a text file, Resources and the log.
// Unity cannot be had here; this holds only what the game and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the build list, the frame loop and the log.</summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
		public static Action<string> Log = Console.WriteLine;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int pending = -1;
		static float fixedTime;

		public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

		/// <summary>Keeps a built object out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			return g;
		}

		/// <summary>A new run: the clocks and input are reset and scene <paramref name="index"/> is loaded.</summary>
		public static void Start(int index)
		{
			quit = false;
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			Input.Reset();
			Load(index);
		}

		public static void Frame()
		{
			Sync();
			Time.frameDelta = 1f / 60 * Time.timeScale;
			Time.time += Time.frameDelta;
			Time.timeSinceLevelLoad += Time.frameDelta;
			Broadcast("Start");
			Time.inFixedStep = true;
			for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f)
			{
				Broadcast("FixedUpdate");
				Physics.Step(0.02f);
			}
			Time.inFixedStep = false;
			Broadcast("Update");
			foreach (var i in invokes.ToList().Where(i => i.at <= Time.time))
			{
				invokes.Remove(i);
				if (i.owner)
					Send(i.owner, i.method);
			}
			foreach (var r in routines.ToList().Where(r => r.at <= Time.time || !r.owner.live))
			{
				routines.Remove(r);
				if (r.owner.live)
					Resume(r.owner, r.routine);
			}
			Broadcast("OnGUI");
			GUI.EndFrame();
			Input.EndFrame();
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (var o in doomed)
				o.destroyed = true;
			doomed.Clear();
			Sync();
			objects.RemoveAll(g => g.destroyed);
			foreach (var g in objects)
				g.components.RemoveAll(c => c.destroyed);
			if (pending >= 0)
				Load(pending);
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= Scenes.Count)
				Log($"Scene {index} is not in the build list");
			else
				pending = index;
		}

		static void Load(int index)
		{
			pending = -1;
			foreach (var g in objects)
				g.destroyed = true;
			Sync();
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Log($"Scene {index} {Scenes[index].name} loaded");
			building = true;
			Scenes[index].build();
			building = false;
			Sync();
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		/// <summary>Awake and OnEnable for what has become active, OnDisable for what has gone.</summary>
		internal static void Sync()
		{
			if (building)
				return;
			foreach (var b in Behaviours())
			{
				bool on = b.gameObject.activeInHierarchy && !b.destroyed;
				if (on && !b.live)
				{
					b.live = true;
					if (!b.awoken)
					{
						b.awoken = true;
						Send(b, "Awake");
					}
					if (b.live)
						Send(b, "OnEnable");
				}
				else if (!on && b.live)
				{
					b.live = false;
					Send(b, "OnDisable");
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (var b in Behaviours().Where(b => b.live))
			{
				// Start comes once, before any other message of the frame loop.
				if (message == "Start")
				{
					if (b.started)
						continue;
					b.started = true;
				}
				else if (!b.started)
					continue;
				if (b.live)
					Send(b, message);
			}
		}

		/// <summary>Calls a message whatever its access; an exception is printed and the frame goes on.</summary>
		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Log($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{message}: {e.InnerException.Message}");
				return null;
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
			}
			catch (Exception e)
			{
				Log($"{e.GetType().Name} in a coroutine of {owner.GetType().Name}: {e.Message}");
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.Scenes.FindIndex(s => s.name == name));

		public static void Quit()
		{
			Engine.quit = true;
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	/// <summary>Frames of 1/60 s of game time; fixed steps of 0.02 s.</summary>
	public static class Time
	{
		internal static float frameDelta;
		internal static bool inFixedStep;
		public static float deltaTime => inFixedStep ? 0.02f : frameDelta;
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	/// <summary>Fed by the host; the mouse (or touch) position has its origin at the bottom left.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static KeyCode key;
		static bool held, down;
		public static Vector3 mousePosition;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetKeyDown(KeyCode k) => key == k && k != KeyCode.None;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		internal static Vector2 guiPosition => new Vector2(mousePosition.x, Screen.height - mousePosition.y);

		// The host's side.
		public static void Press(KeyCode k) => key = k;
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>Touches at GUI coordinates (origin at the top left) and holds until Release.</summary>
		public static void Hold(float x, float y)
		{
			down = !held;
			held = true;
			mousePosition = new Vector3(x, Screen.height - y, 0);
		}

		public static void Release() => held = down = false;

		internal static void EndFrame()
		{
			key = KeyCode.None;
			down = false;
		}

		internal static void Reset()
		{
			axes.Clear();
			Release();
			EndFrame();
		}
	}

	/// <summary>Integers kept in a small text file, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static IReadOnlyDictionary<string, int> All => values;

		public static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, int>();
			foreach (var pair in File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains('=')).Select(l => l.Split('=')) : [])
				values[pair[0].Trim()] = int.Parse(pair[1]);
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;

		public static void Save()
		{
			var lines = values.Select(p => p.Key + "=" + p.Value).ToList();
			File.WriteAllLines(path, lines);
			Debug.Log("PlayerPrefs saved: " + string.Join(" ", lines));
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: each path gives a blank placeholder texture named by it.</summary>
		public static Object Load(string path) => new Texture2D { name = path };
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
