// Stand-in for the Unity engine's GameObject: components, activation with Awake/OnEnable/OnDisable, tags and the Find calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, prefab, keep;
		internal readonly string scene = Engine.LoadedScene;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			transform = (Transform)Attach(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && ((object)transform.par == null || transform.par.go.activeInHierarchy); } }
		internal bool IsPrefab { get { return (object)transform.par == null ? prefab : transform.par.go.IsPrefab; } }
		internal bool Live { get { return !destroyed && activeInHierarchy && !IsPrefab; } }

		public void SetActive(bool value)
		{
			bool was = Live;
			self = value;
			Changed(was);
		}

		internal void Changed(bool was)
		{
			if (Live == was)
				return;
			if (was)
				Deactivate();
			else
				Activate();
		}

		void Activate()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && Live)
					b.Wake();
			foreach (Transform t in transform.children.ToArray())
				if (t.go.self && Live)
					t.go.Activate();
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
				(c as MonoBehaviour)?.Sleep();
			foreach (Transform t in transform.children.ToArray())
				if (t.go.self)
					t.go.Deactivate();
		}

		// OnDestroy on the whole tree first, then every object of it counts as destroyed.
		internal void Kill()
		{
			GameObject[] tree = Tree(true).ToArray();
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour b && b.awoken)
						Engine.Message(b, "OnDestroy");
			foreach (GameObject g in tree)
				g.MarkDestroyed();
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in r.types)
					if (GetComponent(t) == null)
						AddComponent(t);
			Component c = Attach(type);
			if (c is MonoBehaviour b && Live)
				b.Wake();
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.behaviours.Add(b);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return Tree(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; (object)t != null; t = t.par)
				foreach (Component c in t.go.components)
					if (c is T found)
						return found;
			return default(T);
		}

		/// <summary>
		/// This collects from every ancestor, active or not, while Unity's GetComponentsInParent
		/// without includeInactive skips inactive objects.
		/// </summary>
		public T[] GetComponentsInParent<T>()
		{
			var found = new List<T>();
			for (Transform t = transform; (object)t != null; t = t.par)
				found.AddRange(t.go.components.OfType<T>());
			return found.ToArray();
		}

		IEnumerable<GameObject> Tree(bool inactive)
		{
			return new[] { this }.Concat(transform.children.Where(t => inactive || t.go.self).SelectMany(t => t.go.Tree(inactive)));
		}

		// Calls the method (0 or 1 parameter, any access) on every MonoBehaviour of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Message(b, methodName, value);
		}

		// "a/b/c" matches c under b under a; a leading '/' asks for a root. Active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			return Engine.Scene(false).FirstOrDefault(g => Matches(g.transform, parts, parts.Length - 1, name.StartsWith("/")));
		}

		static bool Matches(Transform t, string[] parts, int i, bool rooted)
		{
			if ((object)t == null || t.name != parts[i])
				return false;
			return i == 0 ? !rooted || (object)t.par == null : Matches(t.par, parts, i - 1, rooted);
		}

		/// <summary>
		/// An unknown tag gives an empty array here, while Unity throws for a tag not defined in
		/// the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Scene(false).Where(g => g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}
}
