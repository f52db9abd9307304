// Stand-in for the Unity engine: the frame loop and the host-facing API that runs it; not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameStep = 1f / 30f;
		public static Action<string> SceneLoader;
		public static bool QuitRequested;

		internal const float FixedStep = 0.02f;
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLevel;
		internal static int frame;

		// Every live scene GameObject, in creation order; prefabs excluded.
		public static IReadOnlyList<GameObject> Objects
		{
			get
			{
				var list = new List<GameObject>();
				foreach (GameObject g in all)
				{
					if (g.destroyed) continue;
					GameObject r = g.root;
					if (!r.isPrefab && !r.building) list.Add(g);
				}
				return list;
			}
		}

		// A GameObject outside the scene, like a prefab asset.
		public static GameObject NewPrefab(string name)
		{
			var go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		public static void PressKeyUp(KeyCode key) { Input.pending.Add(key); }

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
			for (int i = 0; i < frames; i++) RunFrame();
		}

		public static void RunFrame()
		{
			frame++;
			Input.BeginFrame();
			Time.BeginFrame(FrameStep);
			StartPending();
			while (Time.fixedTimeD + FixedStep <= Time.timeD + 1e-7)
			{
				Time.fixedTimeD += FixedStep;
				Time.inFixed = true;
				try
				{
					Call("FixedUpdate");
					Physics.Step(FixedStep);
				}
				finally { Time.inFixed = false; }
			}
			StartPending();
			Call("Update");
			RunCoroutines();
			Call("LateUpdate");
			FlushDestroy();
			if (pendingLevel != null) LoadLevelNow();
			all.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// Destroys every object, prefabs too, and resets the engine's state.
		public static void Reset()
		{
			foreach (GameObject g in all.ToArray())
				if (!g.destroyed && g.transform.parentT == null) DestroyNow(g);
			all.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			pendingLevel = null;
			frame = 0;
			Time.Reset();
			Input.Reset();
			Application.loadedLevelName = "";
			Camera.Reset();
			PlayerPrefs.Drop();
			QuitRequested = false;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started || b.destroyed || !b.awoken || !b.enabled || !b.go.Live) continue;
				b.started = true;
				MethodInfo m = FindMessage(b.GetType(), "Start", 0);
				if (m != null && Invoke(m, b) is IEnumerator routine) b.StartCoroutine(routine);
			}
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || !b.started || !b.enabled || !b.go.Live) continue;
				MethodInfo m = FindMessage(b.GetType(), message, 0);
				if (m != null) Invoke(m, b);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				// `yield return null` waits for the next frame.
				if (co.frame == frame) continue;
				// Whatever the routine yields, even a wait object that Unity would honour, resumes
				// it on the next frame: only the timing of a yield is used, never its value.
				if (co.owner.destroyed || !co.owner.go.Live || !co.routine.MoveNext()) coroutines.Remove(co);
			}
		}

		// Awake (first time) then OnEnable, for a component on a live object.
		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
				if (b.destroyed || !b.go.Live) return;
			}
			if (b.enabled && !b.onEnabled)
			{
				b.onEnabled = true;
				Send(b, "OnEnable");
			}
		}

		internal static void SetEnabledState(MonoBehaviour b, bool on)
		{
			if (on && !b.onEnabled) { b.onEnabled = true; Send(b, "OnEnable"); }
			else if (!on && b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
		}

		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (go.destroyed || !go.Live) return;
				if (c is MonoBehaviour b && !b.destroyed) Wake(b);
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.onEnabled) SetEnabledState(b, false);
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> nodes = go.Subtree();
				foreach (GameObject n in nodes)
					if (n.Live) Deactivated(n);
				foreach (GameObject n in nodes)
					foreach (Component c in n.components.ToArray())
						if (c is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
				foreach (GameObject n in nodes)
				{
					n.destroyed = true;
					foreach (Component c in n.components) c.destroyed = true;
				}
				Transform p = go.transform.parentT;
				if (p != null) p.children.Remove(go.transform);
			}
			else if (obj is Component comp)
			{
				// Destroying a Transform is silently ignored here; Unity also refuses it, but it
				// reports an error.
				if (comp is Transform) return;
				if (comp is MonoBehaviour b)
				{
					if (b.onEnabled) SetEnabledState(b, false);
					if (b.awoken) Send(b, "OnDestroy");
				}
				comp.destroyed = true;
				comp.go.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void LoadLevelNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in all.ToArray())
			{
				if (g.destroyed || g.transform.parentT != null || g.dontDestroy || g.isPrefab) continue;
				DestroyNow(g);
			}
			Application.loadedLevelName = level;
			if (SceneLoader != null) SceneLoader(level);
		}

		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = FindMessage(b.GetType(), message, 0);
			if (m != null) Invoke(m, b);
		}

		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
			{
				// Only receivers with exactly one parameter are found, so an OnCollisionEnter
				// declared with no parameter, which Unity still calls, gets nothing here.
				MethodInfo m = FindMessage(c.GetType(), message, 1);
				if (m != null && !c.destroyed) Invoke(m, c, arg);
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> messageCache = new Dictionary<(Type, string, int), MethodInfo>();

		// The most-derived instance method of that name and parameter count, at any access level.
		internal static MethodInfo FindMessage(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (messageCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters && !m.ContainsGenericParameters) { found = m; break; }
				}
			}
			messageCache[key] = found;
			return found;
		}

		// Exceptions from game scripts propagate unwrapped.
		internal static object Invoke(MethodInfo m, object target, params object[] args)
		{
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}
	}
}
