// Stand-in for the Unity engine (host, not rebuilt): Resources.Load gives what the host registered, else a blank placeholder per path and type
// (a Sprite, or a GameObject as an empty prefab).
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
		internal static void Clear() { registered.Clear(); placeholders.Clear(); }

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (registered.TryGetValue(path, out Object obj)) return systemTypeInstance.IsInstanceOfType(obj) ? obj : null;
			if (!placeholders.TryGetValue((path, systemTypeInstance), out obj))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				obj = systemTypeInstance == typeof(GameObject) ? Stubs.Engine.Prefab(name) : (Object)Activator.CreateInstance(systemTypeInstance);
				obj.name = name;
				placeholders[(path, systemTypeInstance)] = obj;
			}
			return obj;
		}
	}
}
