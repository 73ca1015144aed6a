// Stand-in for the Unity engine (host, not rebuilt): Component and Behaviour (enabled, with OnEnable/OnDisable).
using System;
using Stubs;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;
		public Transform transform => go.tr;
		public string tag => go.tag;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		internal bool on = true, live;

		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; Engine.Wake(this); }
		}
	}
}
