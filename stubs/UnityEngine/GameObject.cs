// Stand-in for the Unity engine (GameObject); not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isPrefab;
		internal bool building;
		internal bool dontDestroy;
		Transform trans;

		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			Engine.all.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }

		// Unity 4: active in the hierarchy.
		public bool active { get { return activeInHierarchy; } }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (trans.parentT == null || trans.parentT.go.activeInHierarchy); }
		}

		internal GameObject root
		{
			get { Transform t = trans; while (t.parentT != null) t = t.parentT; return t.go; }
		}

		// In the running scene (not a prefab asset, not being built) and active.
		internal bool Live
		{
			get { if (destroyed || !activeInHierarchy) return false; GameObject r = root; return !r.isPrefab && !r.building; }
		}

		internal List<GameObject> Subtree()
		{
			var list = new List<GameObject>();
			AddSubtree(list);
			return list;
		}

		void AddSubtree(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform c in trans.children) c.go.AddSubtree(list);
		}

		// Runs a change and sends Awake/OnEnable/OnDisable to the objects whose liveness changed.
		internal void ChangeLive(Action change)
		{
			List<GameObject> nodes = Subtree();
			var was = new bool[nodes.Count];
			for (int i = 0; i < nodes.Count; i++) was[i] = nodes[i].Live;
			change();
			for (int i = 0; i < nodes.Count; i++)
			{
				bool now = nodes[i].Live;
				if (was[i] && !now) Engine.Deactivated(nodes[i]);
				else if (!was[i] && now) Engine.Activated(nodes[i]);
			}
		}

		public void SetActive(bool value)
		{
			ChangeLive(() => activeSelf = value);
		}

		public void SetActiveRecursively(bool value)
		{
			ChangeLive(() => { foreach (GameObject g in Subtree()) g.activeSelf = value; });
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = Attach(type);
			if (c is MonoBehaviour mb && Live) Engine.Wake(mb);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (GameObject g in Subtree())
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
					if (c is T t) list.Add(t);
			}
			return list.ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.FindMessage(c.GetType(), methodName, 0);
				if (m == null || c.destroyed) continue;
				received = true;
				Engine.Invoke(m, c);
			}
			// A missing receiver throws here; Unity only logs an error and goes on.
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new Exception("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}
