// Stand-in for the Unity engine (UnityEngine.Object and its helpers); not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }
		public HideFlags hideFlags { get; set; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Cloner.Clone(go);
			if (original is Component c)
			{
				var map = new Dictionary<Object, Object>();
				Cloner.Clone(c.gameObject, map);
				return map[c];
			}
			return (Object)original.MemberwiseClone();
		}

		public static void Destroy(Object obj)
		{
			if ((object)obj != null) Engine.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			// Engine.Objects keeps inactive objects, so a component on an inactive GameObject can
			// be returned, unlike Unity, which skips inactive objects.
			foreach (GameObject go in Engine.Objects)
			{
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.dontDestroy = true;
		}
	}

	// Deep copy of a GameObject hierarchy for Instantiate.
	static class Cloner
	{
		public static GameObject Clone(GameObject original)
		{
			return Clone(original, new Dictionary<Object, Object>());
		}

		public static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(original, null, map, pairs);
			root.name = original.name + "(Clone)";
			root.transform.localPosition = original.transform.position;
			root.transform.localRotation = original.transform.rotation;
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			// Awake/OnEnable for the new objects, top down.
			root.ChangeLive(() => root.building = false);
			return root;
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.name);
			go.building = parent == null;
			go.activeSelf = src.activeSelf;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null)
			{
				go.transform.parentT = parent.transform;
				parent.transform.children.Add(go.transform);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = go.Attach(c.GetType());
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, go, map, pairs);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				// Every instance field, private ones too, is copied, while Unity's Instantiate
				// copies only serialized fields (public or marked SerializeField).
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					object v = f.GetValue(src);
					// Like the engine, which does not save them with an object, dictionaries, sets and
					// delegates keep the clone's own initial value instead of sharing the original's.
					if (v is Delegate || v is IDictionary || (v != null && v.GetType().Namespace == "System.Collections.Generic" && !(v is IList))) continue;
					f.SetValue(dst, CopyValue(v, map));
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			// Any other reference-type value is shared with the original, so a plain serializable
			// class instance is not duplicated, unlike Unity, which gives the clone its own copy.
			return v;
		}
	}
}
