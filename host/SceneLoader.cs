/*
 * Builds a named scene from a builder registered in Scenes.All. The builder creates inactive roots
 * through Root, Roots and Gui, and creates children through Child, Panel and Button. Build then
 * walks every root's tree: Fill gives each null serialized field a value chosen by Empty, which
 * may create child objects, prefabs, assets or plain objects and fill them in turn, up to
 * MaxDepth. Only after that are the roots activated. Set writes a single named field by
 * reflection, searching base classes as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>
	/// Builds a scene as Unity's loader does: the objects are made inactive, their empty serialized
	/// fields are filled, then the roots are activated (Awake and OnEnable run then).
	/// </summary>
	public class SceneLoader
	{
		/// <summary>
		/// Caps Empty's recursion. A scene component fills at depth 0, and each object Empty
		/// creates fills its own fields at depth + 1. From depth 4 on, references and plain objects
		/// stay null, while strings, arrays and lists are still given.
		/// </summary>
		const int MaxDepth = 4;
		/// <summary>
		/// DeclaredOnly makes each pass of the BaseType walks in Set and Fill see only that type's
		/// own fields, private ones included.
		/// </summary>
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		/// <summary>
		/// Gui looks up panel classes here by name. A name with no matching type in this assembly
		/// yields null, and that panel gets a plain PanelController.
		/// </summary>
		static readonly Assembly game = typeof(Game).Assembly;
		/// <summary>
		/// Build fills and activates only these objects; their descendants are reached through
		/// FillTree.
		/// </summary>
		readonly List<GameObject> roots = new List<GameObject>();

		public static void Build(string scene)
		{
			Action<SceneLoader> make;
			// An unknown name is logged and nothing is built.
			if (!Scenes.All.TryGetValue(scene, out make))
			{
				Console.WriteLine("error: no scene named " + scene);
				return;
			}
			SceneLoader s = new SceneLoader();
			make(s);
			// Every tree is filled before any root is activated, so no Awake or OnEnable sees a
			// null field in another root.
			foreach (GameObject root in s.roots)
				FillTree(root.transform);
			foreach (GameObject root in s.roots)
				root.SetActive(true);
		}

		public GameObject Root(string name, params Type[] types)
		{
			GameObject go = new GameObject(name);
			// The object is deactivated before its components are added, so their Awake waits for
			// Build's activation pass.
			go.SetActive(false);
			roots.Add(go);
			return Add(go, types);
		}

		/// <summary>
		/// One root per type, named after it.
		/// </summary>
		public void Roots(params Type[] types)
		{
			foreach (Type t in types)
				Root(t.Name, t);
		}

		public static GameObject Child(GameObject parent, string name, bool active, params Type[] types)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			// The active flag is set after parenting. A child of a still-inactive root stays
			// inactive in the hierarchy until that root is activated.
			go.SetActive(active);
			return Add(go, types);
		}

		static GameObject Add(GameObject go, Type[] types)
		{
			foreach (Type t in types)
				go.AddComponent(t);
			return go;
		}

		/// <summary>
		/// A GameGui root holding an inactive panel per name, with the game's class of that name
		/// when there is one.
		/// </summary>
		public T Gui<T>(string name, params string[] panels) where T : GameGui
		{
			T gui = Root(name, typeof(T)).GetComponent<T>();
			foreach (string p in panels)
				Panel(gui, p, game.GetType(p));
			return gui;
		}

		public static PanelController Panel(GameGui gui, string name, Type type)
		{
			GameObject go = Child(gui.gameObject, name, false, typeof(UIPanel));
			if (type != null)
				go.AddComponent(type);
			// If type already derives from PanelController it is reused. Otherwise, including when
			// type is null, a plain PanelController is added.
			PanelController panel = go.GetComponent<PanelController>();
			if (panel == null)
				panel = go.AddComponent<PanelController>();
			gui.panels.Add(panel);
			return panel;
		}

		public static UIButton Button(GameObject parent, string name, EventDelegate.Callback onClick)
		{
			UIButton button = Child(parent, name, true, typeof(UIButton)).GetComponent<UIButton>();
			EventDelegate.Add(button.onClick, onClick);
			return button;
		}

		/// <summary>
		/// Sets a field, private or inherited, as the scene's inspector would.
		/// </summary>
		public static void Set(object o, string field, object value)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, Declared);
				if (f != null)
				{
					f.SetValue(o, value);
					return;
				}
			}
			throw new MissingFieldException(o.GetType().Name, field);
		}

		static void FillTree(Transform t)
		{
			// The children are copied before filling. Fill may add new children to t, and those
			// are already filled by Empty at a deeper depth.
			List<Transform> children = t.Cast<Transform>().ToList();
			foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
				Fill(b, t, 0);
			foreach (Transform c in children)
				FillTree(c);
		}

		/// <summary>
		/// Gives each serialized field still null its empty value; references get blank children
		/// (blank prefabs for fields named as prefabs).
		/// </summary>
		public static void Fill(object o, Transform owner, int depth)
		{
			// The walk stops at MonoBehaviour, so Unity's own fields are left alone. Plain objects
			// stop at object.
			for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					// Only public or [SerializeField] fields that are writable, not
					// [NonSerialized] and still null are set. A boxed value type is never null, so
					// value-type fields are never changed.
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized && f.GetValue(o) == null)
						f.SetValue(o, Empty(f.FieldType, f.Name, owner, depth));
				}
			}
		}

		static object Empty(Type t, string name, Transform owner, int depth)
		{
			if (t == typeof(string))
				return "";
			// Strings, arrays and lists are handled before the depth check, so they are given at
			// any depth.
			if (t.IsArray)
				return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(t);
			if (depth >= MaxDepth || t.IsAbstract)
				return null;
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				// A name containing "prefab" in any case, such as "bulletPrefab", gets a new
				// prefab; any other name gets an active child under owner.
				GameObject go = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? Engine.NewPrefab(name) : Child(owner.gameObject, name, true);
				if (t == typeof(GameObject))
					return go;
				// A Transform cannot be added, so the object's own transform is used.
				Component c = t == typeof(Transform) ? go.transform : go.AddComponent(t);
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
					Fill(b, go.transform, depth + 1);
				return c;
			}
			// A type with no parameterless constructor stays null.
			if (t.GetConstructor(Type.EmptyTypes) == null)
				return null;
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object asset = (Object)Activator.CreateInstance(t);
				asset.name = name;
				return asset;
			}
			// Only classes that are [Serializable] or in UnityEngine.Events, such as a UnityEvent
			// field, are created here. Delegates and System types are excluded.
			if (!t.IsClass || !(t.IsSerializable || t.Namespace == "UnityEngine.Events") || typeof(Delegate).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System"))
				return null;
			object value = Activator.CreateInstance(t);
			// The object keeps the same owner, so component references inside it become children
			// of that owner.
			Fill(value, owner, depth + 1);
			return value;
		}
	}
}
