// Stand-in for UnityEngine's Object: Unity's null semantics, Destroy, Find, Instantiate (Unity can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objName = "";
		[NonSerialized] int id = ++lastId;

		public string name
		{
			get { return this is Component c ? c.go.objName : objName; }
			set { if (this is Component c) c.go.objName = value; else objName = value; }
		}

		static bool Same(Object a, Object b) => a is null ? !b : b is null ? !a : ReferenceEquals(a, b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Same(a, b);
		public static bool operator !=(Object a, Object b) => !Same(a, b);
		public override bool Equals(object other) => (other is null || other is Object) && Same(this, other as Object);
		public override int GetHashCode() => id;
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (obj) Engine.doomed.Add((obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			if (g == null) return;
			if (g.tr.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else g.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			var all = Engine.objects.Where(g => g.activeInHierarchy);
			return (type.IsAssignableFrom(typeof(GameObject)) ? all.Cast<Object>() : all.SelectMany(g => g.comps)).Where(type.IsInstanceOfType).ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object => Clone(original, null, false, null, default);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, null, default);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => Clone(original, parent, worldPositionStays, null, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, false, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Clone(original, parent, false, position, rotation);

		static T Clone<T>(T original, Transform parent, bool world, Vector3? position, Quaternion rotation) where T : Object
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null)
			{
				var o = (T)original.MemberwiseClone();
				o.id = ++lastId;
				return o;
			}
			var map = new Dictionary<Object, Object>();
			GameObject copy = Serialization.CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			Transform t = copy.tr, s = src.tr;
			if (position != null) { t.SetParent(parent, false); t.position = position.Value; t.rotation = rotation; }
			else
			{
				if (parent == null || world) { t.localPosition = s.position; t.localRotation = s.rotation; }
				t.SetParent(parent, world);
			}
			Engine.Wake(copy);
			return (T)map[original];
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
