// Stand-in of Unity's engine: the host side (what Unity's player does): scenes, the frame loop, messages, input and machine facts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static int graphicsMemorySize = 2048;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath;
		public static bool quit;
		public static Button selectedButton;
		public static List<Exception> exceptions = new List<Exception>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static int frameCount, pendingLoad = -1;
		// True while the engine runs scripts (a frame, or setting up objects): changes then send their messages at once.
		static bool live;
		const float Epsilon = 1e-4f, FrameTime = 0.02f;

		static EngineHost()
		{
			Reset();
		}

		public static void Reset()
		{
			live = false;
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			scenes.Clear();
			pendingLoad = -1;
			frameCount = 0;
			Time.clock = 0;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			ReleaseAll();
			Input.now.Clear();
			Input.before.Clear();
			Event.current = new Event();
			graphicsMemorySize = 2048;
			systemLanguage = SystemLanguage.English;
			persistentDataPath = Path.Combine(Path.GetTempPath(), "GameStandIn");
			Directory.CreateDirectory(persistentDataPath);
			SetDesktop(1920, 1080);
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Cursor.visible = true;
			QualitySettings.SetQualityLevel(0);
			QualitySettings.vSyncCount = 0;
			RenderSettings.fog = false;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			quit = false;
			selectedButton = null;
			exceptions.Clear();
			Random.InitState(0);
			Physics.Clear();
			Steamworks.SteamUserStats.Clear();
		}

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
		public static void LoadFirst() { Load(0); }

		public static void Hold(KeyCode key, bool held = true) { Hold((object)key, held); }
		public static void HoldButton(string button, bool held = true) { Hold((object)button, held); }
		public static void HoldMouse(int button, bool held = true) { Hold(KeyCode.Mouse0 + button, held); }

		static void Hold(object input, bool held)
		{
			if (held)
				Input.held.Add(input);
			else
				Input.held.Remove(input);
		}

		public static void SetAxis(string axis, float value)
		{
			if (value == 0f)
				Input.axes.Remove(axis);
			else
				Input.axes[axis] = value;
		}

		public static void ReleaseAll()
		{
			Input.held.Clear();
			Input.axes.Clear();
		}

		public static void SetDesktop(int width, int height)
		{
			Screen.currentResolution = new Resolution { width = width, height = height };
			Screen.width = width;
			Screen.height = height;
		}

		// Takes a built object with its children out of the scene, to be used as a prefab.
		public static GameObject TakeOut(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
			return go;
		}

		internal static void Join(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				if (!t.gameObject.inScene)
				{
					t.gameObject.inScene = true;
					objects.Add(t.gameObject);
				}
			Refresh(go);
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Setup();
				live = true;
				frameCount++;
				Input.Snapshot();
				// Each frame lasts a fixed 0.02 s times timeScale, and FixedUpdate runs at most
				// once per frame (none at timeScale 0) without regard to fixedDeltaTime, where
				// Unity runs it as often as fixedDeltaTime fits.
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.clock += Time.deltaTime;
				foreach (MonoBehaviour b in Behaviours())
					if (b.isOn && !b.started)
						Start(b);
				if (Time.timeScale != 0f)
				{
					Run("FixedUpdate");
					Physics.Simulate(Time.deltaTime);
				}
				// OnMouseDown follows a ray from the main camera through the screen centre, not
				// through the mouse position as in Unity.
				if (Input.GetMouseButtonDown(0) && Camera.main != null
					&& Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f)), out RaycastHit hit))
					hit.collider.gameObject.SendToScripts("OnMouseDown", null);
				// No LateUpdate is sent in this stub, unlike Unity.
				Run("Update");
				foreach (var invoke in invokes.ToArray())
					if (invoke.time <= Time.time + Epsilon && invokes.Remove(invoke))
						Call(invoke.owner, invoke.method, null);
				foreach (Coroutine c in coroutines.ToArray())
					if (coroutines.Contains(c) && c.owner.gameObject.activeInHierarchy && c.frame < frameCount && (c.waitFor != null ? c.waitFor.done : c.until <= Time.time + Epsilon))
						Resume(c);
				Event.current = new Event { isKey = Input.WentDown(false), isMouse = Input.WentDown(true) };
				// OnGUI gets one event per frame here, marked only by whether a key or mouse
				// button went down, where Unity calls it several times per frame.
				Run("OnGUI");
				foreach (var d in destroys.ToArray())
					if (d.time <= Time.time + Epsilon && destroys.Remove(d))
						DestroyNow(d.obj);
				if (pendingLoad >= 0)
					Load(pendingLoad);
				live = false;
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour b)
						list.Add(b);
			return list;
		}

		static void Start(MonoBehaviour b)
		{
			b.started = true;
			Call(b, "Start", null);
		}

		static void Run(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.isOn && !b.started && message != "OnGUI")
					Start(b);
				if (b.isOn && b.started)
					Call(b, message, null);
			}
		}

		// Awake and OnEnable for what the host built or changed outside a frame.
		static void Setup()
		{
			bool was = live;
			live = true;
			foreach (MonoBehaviour b in Behaviours())
				Refresh(b);
			live = was;
		}

		internal static void Refresh(GameObject go)
		{
			if (live && go.inScene)
				foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
					Refresh(b);
		}

		// Awake once the object is active in hierarchy, then OnEnable/OnDisable as enabled and active change.
		internal static void Refresh(MonoBehaviour b)
		{
			if (!live || b.destroyed || !b.gameObject.inScene)
				return;
			if (!b.awoken && b.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			bool on = b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			if (on != b.isOn)
			{
				b.isOn = on;
				Call(b, on ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void Call(MonoBehaviour b, string message, object arg)
		{
			if (b.destroyed)
				return;
			MethodInfo m = Method(b.GetType(), message, arg != null);
			if (m == null)
				return;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Report(b, message, e is TargetInvocationException t ? t.InnerException : e);
			}
		}

		static MethodInfo Method(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo found))
				return found;
			for (int count = withArg ? 1 : 0; found == null && count >= 0; count--)
				for (Type t = type; found == null && t != typeof(Behaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == count)
							found = m;
			return methods[(type, name, withArg)] = found;
		}

		static void Report(MonoBehaviour b, string message, Exception e)
		{
			Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e);
			exceptions.Add(e);
		}

		internal static void Resume(Coroutine c)
		{
			try
			{
				while (c.stack.Count > 0)
				{
					IEnumerator e = c.stack.Peek();
					if (!e.MoveNext())
					{
						c.stack.Pop();
						continue;
					}
					if (e.Current is IEnumerator nested)
					{
						c.stack.Push(nested);
						continue;
					}
					c.frame = frameCount;
					c.waitFor = e.Current as Coroutine;
					c.until = e.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
					return;
				}
			}
			catch (Exception e)
			{
				Report(c.owner, "coroutine", e);
			}
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)b)
					c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent on destroy here, unlike Unity; destroying a Transform
		/// alone does nothing, where Unity logs an error.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go)
			{
				go.transform.SetParentRaw(null);
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					objects.Remove(t.gameObject);
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components)
						Forget(c);
				}
			}
			else if (obj is Component c && !(obj is Transform))
			{
				c.gameObject.components.Remove(c);
				Forget(c);
			}
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour b)
			{
				invokes.RemoveAll(i => i.owner == (object)b);
				StopCoroutines(b);
			}
		}

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		// A scene that is not in the build logs an error and loads nothing, as in Unity.
		internal static void RequestLoad(int index)
		{
			if (index >= 0 && index < scenes.Count)
				pendingLoad = index;
			else
				Console.Error.WriteLine("Scene with build index " + index + " couldn't be loaded because it is not in the build.");
		}

		// Destroys every object without messages, builds the scene, sets it up, then sends OnLevelWasLoaded.
		static void Load(int index)
		{
			pendingLoad = -1;
			foreach (GameObject go in objects.ToArray())
				DestroyNow(go);
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			Physics.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			bool was = live;
			live = false;
			scenes[index].build();
			Setup();
			live = true;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					go.SendToScripts("OnLevelWasLoaded", index);
			live = was;
		}

		internal static T[] FindComponents<T>(bool includeInactive)
		{
			var found = new List<T>();
			foreach (GameObject go in objects)
				if (includeInactive || go.activeInHierarchy)
					found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
	}
}
