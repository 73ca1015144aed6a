// Stand-in for the Unity engine (host, not rebuilt): GameObject — components, tag, active state, Find.
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal int where = Engine.InScene;
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform => tr;
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity rejects a tag that is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (tr.par == null || tr.par.go.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(tr is RectTransform)) tr.Replace(new RectTransform());
				return tr;
			}
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			comps.Add(c);
			Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps) if (c is T t) return t;
			return default;
		}

		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		// Depth first, this object first; without includeInactive inactive objects (and everything under them) are skipped.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
		{
			list.AddRange(g.comps.OfType<T>());
			foreach (Transform k in g.tr.kids)
				if (includeInactive || k.go.active) Collect(k.go, includeInactive, list);
		}

		public T GetComponentInParent<T>(bool includeInactive = false)
		{
			for (Transform t = tr; t != null; t = t.par)
				if (includeInactive || t.go.activeInHierarchy)
					foreach (Component c in t.go.comps) if (c is T found) return found;
			return default;
		}

		// Active scene objects only; a name with '/' is a path ("/" first: from a root).
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string[] path = name.TrimStart('/').Split('/', 2);
			foreach (GameObject g in Engine.SceneObjects)
			{
				if (g.name != path[0] || !g.activeInHierarchy || (name[0] == '/' && g.tr.par != null)) continue;
				Transform t = path.Length == 1 ? g.tr : g.tr.Find(path[1]);
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.SceneObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}
}
