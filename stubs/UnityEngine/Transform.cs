// Stand-in for UnityEngine's Transform: hierarchy, local and world position, rotation, scale (Unity can't be had here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 pos, scale = Vector3.one;
		Quaternion rot = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get => pos; set => pos = value; }
		public Quaternion localRotation { get => rot; set => rot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		public Vector3 localEulerAngles { get => rot.eulerAngles; set => rot = Quaternion.Euler(value); }
		public Vector3 position
		{
			get { return par == null ? pos : par.TransformPoint(pos); }
			set { pos = par == null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return par == null ? rot : par.rotation * rot; }
			set { rot = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => par == null ? scale : Vector3.Scale(par.lossyScale, scale);
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		// A zero scale (a collapsed parent) maps to 0 rather than to infinity.
		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = pos + rot * Vector3.Scale(scale, position);
			return par == null ? p : par.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = (par == null ? position : par.InverseTransformPoint(position)) - pos;
			p = Quaternion.Inverse(rot) * p;
			return Divide(p, scale);
		}
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

		public Transform parent { get => par; set => SetParent(value, true); }
		public Transform root => par == null ? this : par.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public int GetSiblingIndex() => par == null ? Engine.objects.FindAll(g => g.tr.par == null).IndexOf(go) : par.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			// On a root this does nothing here, while Unity reorders the object among the scene's
			// roots.
			if (par == null) return;
			par.children.Remove(this);
			par.children.Insert(Mathf.Clamp(index, 0, par.children.Count), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform parent) => SetParent(parent, true);
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == par) return;
			for (Transform t = parent; t != null; t = t.par)
				if (t == this) { Debug.LogError("Cannot set a Transform as a child of itself or its children."); return; }
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			bool was = go.activeInHierarchy;
			par?.children.Remove(this);
			par = parent;
			par?.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				Vector3 ps = par == null ? Vector3.one : par.lossyScale;
				// Scale is divided axis by axis, ignoring rotation between the two, so under a
				// rotated, unevenly scaled parent it can differ from Unity.
				scale = Divide(s, ps);
			}
			if (was != go.activeInHierarchy) Engine.ActiveChanged(go, !was);
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string n) => Find(n);
	}
}
