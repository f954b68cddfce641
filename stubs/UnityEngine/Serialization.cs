// Stand-in for Unity's serializer as Instantiate uses it: copies a hierarchy with its serialized fields (Unity can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Serialization
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly stubs = typeof(Object).Assembly;

		internal static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var copies = new List<(Component, Component)>();
			GameObject copy = Copy(src, null, map, copies);
			foreach (var (s, d) in copies)
			{
				for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					CopyFields(t, s, d, map);
				if (s is Behaviour b) ((Behaviour)d).en = b.en;
			}
			return copy;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> copies)
		{
			var g = new GameObject(src.name) { self = src.self, tag = src.tag, layer = src.layer };
			Transform s = src.tr, t = g.tr;
			map[src] = g;
			map[s] = t;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (parent != null) { t.par = parent; parent.children.Add(t); }
			foreach (Component c in src.comps)
				if (c != s)
				{
					Component d = Engine.Attach(g, c.GetType());
					map[c] = d;
					copies.Add((c, d));
				}
			foreach (Transform ch in s.children) Copy(ch.go, t, map, copies);
			return g;
		}

		static void CopyFields(Type t, object s, object d, Dictionary<Object, Object> map)
		{
			// Fields of stub assembly types are copied whether public or private, so built-in
			// components keep their whole state; other types copy only public or SerializeField
			// fields, as Unity does.
			bool all = t.Assembly == stubs;
			foreach (FieldInfo f in t.GetFields(Fields))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType) && (all || f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
					f.SetValue(d, CopyValue(f.GetValue(s), map));
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v == null || v is string) return v;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t.IsValueType && t.Assembly == stubs) return v;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l)
			{
				var r = (IList)Activator.CreateInstance(t);
				foreach (object e in l) r.Add(CopyValue(e, map));
				return r;
			}
			object c = t.IsValueType || t.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType) CopyFields(b, v, c, map);
			return c;
		}
	}
}
