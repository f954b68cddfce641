// Stand-in for UnityEngine's GameObject (Unity can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly Transform tr;
		internal bool self = true, keep, asset, asleep;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			asset = Engine.building > 0;
			asleep = Engine.loading;
			tr = new Transform { go = this };
			comps.Add(tr);
			if (!asset) Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		internal bool Sleeping => asset || asleep;
		public Transform transform => destroyed ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.") : tr;
		public GameObject gameObject => this;
		/// <summary>
		/// Any integer is stored as the layer, whereas Unity accepts only layers 0 to 31 and
		/// reports an error for others.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is stored as the tag, whereas Unity throws for a tag that is not defined in
		/// the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) => this.tag == tag;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (tr.par == null || tr.par.go.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type q in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (q != null && GetComponent(q) == null) AddComponent(q);
			Component c = Engine.Attach(this, componentType);
			if (!Sleeping && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => Down(includeInactive).OfType<T>().FirstOrDefault();
		public Component GetComponentInChildren(Type type, bool includeInactive = false) => Down(includeInactive).FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Down(includeInactive).OfType<T>().ToArray();
		public T GetComponentInParent<T>(bool includeInactive = false) => Up(includeInactive).OfType<T>().FirstOrDefault();

		IEnumerable<Component> Down(bool inactive)
		{
			if (!inactive && !activeInHierarchy) return Enumerable.Empty<Component>();
			return comps.Concat(tr.children.ToArray().SelectMany(c => c.go.Down(inactive)));
		}
		internal IEnumerable<Component> Up(bool inactive)
		{
			for (Transform t = tr; t != null; t = t.par)
				if (inactive || t.go.activeInHierarchy)
					foreach (Component c in t.go.comps) yield return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (MonoBehaviour m in comps.OfType<MonoBehaviour>().ToArray())
				any |= Engine.Send(m, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public static GameObject Find(string name)
		{
			if (!name.Contains('/')) return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			string[] p = name.TrimStart('/').Split('/', 2);
			foreach (GameObject g in Engine.objects.Where(g => g.tr.par == null && g.name == p[0]))
			{
				Transform t = p.Length > 1 ? g.tr.Find(p[1]) : g.tr;
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}
}
