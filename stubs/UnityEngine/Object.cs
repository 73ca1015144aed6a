// Stand-in for the Unity engine (host, not rebuilt): UnityEngine.Object — null semantics of destroyed objects,
// Instantiate (a deep copy by Unity's serialisation rules, references inside the copy remapped), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Stubs;

namespace UnityEngine
{
	public class Object
	{
		string nm = "";
		internal bool destroyed, dying;

		public Object() { }

		public string name
		{
			get => this is Component c && c.go != null ? c.go.nm : nm;
			set { if (this is Component c && c.go != null) c.go.nm = value; else nm = value; }
		}

		public override int GetHashCode() => base.GetHashCode();
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object exists) => Alive(exists);
		public static bool operator ==(Object x, Object y) =>
			ReferenceEquals(x, null) || ReferenceEquals(y, null) ? !Alive(x) && !Alive(y) : ReferenceEquals(x, y);
		public static bool operator !=(Object x, Object y) => !(x == y);

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, (position, rotation));

		public static void Destroy(Object obj, float t = 0) { if (obj) Engine.Destroy(obj, t); }
		/// <summary>
		/// This stub ignores allowDestroyingAssets; Unity refuses to destroy an asset unless this
		/// argument is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) => Engine.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			if (!g) return;
			if (g.tr.par != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else if (g.where == Engine.InScene) Engine.SetWhere(g, Engine.Kept);
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Cast<Object>().Prepend(g)).OfType<T>().ToArray();

		// ---- Instantiate ----

		// Copies the whole object (a component's: its object), placed at the pose or where the original is; returns original's copy.
		static Object Clone(Object original, (Vector3 pos, Quaternion rot)? pose)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject root = CopyTree(src, map, pairs);
			foreach (var (from, to) in pairs) CopyFields(from, to, map, 0);
			root.name = src.name + "(Clone)";
			root.tr.lp = pose?.pos ?? src.tr.position;
			root.tr.lr = pose?.rot ?? src.tr.rotation;
			Engine.Refresh(root);
			return map[original];
		}

		// New objects and components (constructed, field initialisers run, no messages yet), mapped from the originals.
		static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var g = new GameObject(s.name) { tag = s.tag, active = s.active };
			if (s.tr is RectTransform sr) g.tr.Replace(new RectTransform { sizeDelta = sr.sizeDelta });
			g.tr.lp = s.tr.lp; g.tr.lr = s.tr.lr; g.tr.ls = s.tr.ls;
			map[s] = g;
			map[s.tr] = g.tr;
			foreach (Component c in s.comps)
			{
				if (c is Transform) continue;
				Component n = (Component)Create(c.GetType());
				n.go = g;
				g.comps.Add(n);
				if (c is Behaviour b) ((Behaviour)n).on = b.on;
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform k in s.tr.kids)
			{
				GameObject kg = CopyTree(k.go, map, pairs);
				kg.tr.par = g.tr;
				g.tr.kids.Add(kg.tr);
			}
			return g;
		}

		static object Create(Type t)
		{
			try { return Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
		}

		// Unity's own types (UnityEngine namespaces) keep all their state; script fields follow the serialisation rules.
		static bool Builtin(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly object Skip = new object();

		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] fields)) return fields;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (Builtin(f.DeclaringType) || (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Storable(f.FieldType, false))))
						list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		static bool Storable(Type t, bool element)
		{
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsArray) return !element && t.GetArrayRank() == 1 && Storable(t.GetElementType(), true);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return !element && Storable(t.GetGenericArguments()[0], true);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Builtin(t)) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("System");
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object v = CopyValue(f.GetValue(from), map, depth);
				if (v != Skip) f.SetValue(to, v);
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string _: return v;
				case Delegate d:
					Delegate r = null;
					foreach (Delegate x in d.GetInvocationList())
						r = Delegate.Combine(r, x.Target is Object t && map.TryGetValue(t, out Object nt) ? Delegate.CreateDelegate(d.GetType(), nt, x.Method) : x);
					return r;
				case Array a:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, depth); na.SetValue(e == Skip ? null : e, i); }
					return na;
			}
			Type type = v.GetType();
			if (type.IsPrimitive || type.IsEnum || (type.IsValueType && Builtin(type))) return v;
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v) { object c = CopyValue(e, map, depth); nl.Add(c == Skip ? null : c); }
				return nl;
			}
			if (depth >= 10 || (type.Namespace ?? "").StartsWith("System")) return Skip;
			object n = type.IsValueType ? RuntimeHelpers.GetUninitializedObject(type) : Create(type);
			CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
