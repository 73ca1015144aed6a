// Stand-in for the Unity engine (host, not rebuilt): Resources.Load gives what the host registered, else a blank placeholder per path and type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

		internal static void Register(string path, Object obj) => registered[path] = obj;

		// Called by Stubs.Engine.Reset.
		public static void Clear() { registered.Clear(); placeholders.Clear(); }

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (registered.TryGetValue(path, out Object obj))
			{
				if (systemTypeInstance.IsInstanceOfType(obj)) return obj;
				return obj is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
			}
			if (systemTypeInstance == typeof(Object))
			{
				foreach (var kv in placeholders) if (kv.Key.Item1 == path) return kv.Value;
				systemTypeInstance = typeof(GameObject);
			}
			if (!placeholders.TryGetValue((path, systemTypeInstance), out obj))
				placeholders[(path, systemTypeInstance)] = obj = Placeholder(path.Substring(path.LastIndexOf('/') + 1), systemTypeInstance);
			return obj;
		}

		// Blank asset of the asked type; a GameObject (or a component of one) is an empty prefab.
		static Object Placeholder(string name, Type type)
		{
			if (type == typeof(GameObject)) return Stubs.Engine.Prefab(name);
			if (typeof(Component).IsAssignableFrom(type)) return Stubs.Engine.Prefab(name).AddComponent(type);
			Object obj = type == typeof(Texture2D) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
			obj.name = name;
			return obj;
		}
	}
}
