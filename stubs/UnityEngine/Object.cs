// Stand-in for the Unity engine's Object: identity, Unity's null rules, Instantiate (deep clone), Destroy and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		static readonly Type[] engineBases = { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
		int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>
		/// Two different destroyed objects compare equal here. Unity compares two non-null
		/// references by instance ID, so there they are unequal.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !Alive(a) && !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public static Object Instantiate(Object original) { return Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }

		public static void Destroy(Object obj)
		{
			if (Alive(obj))
				Engine.doomed.Add(obj);
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DestroyImmediate(Object obj)
		{
			// A Transform is skipped silently here, where Unity logs an error that the transform
			// component cannot be destroyed.
			if (!Alive(obj) || obj is Transform)
				return;
			if (obj is GameObject g)
			{
				g.Deactivate();
				g.Kill();
				g.transform.Attach(null);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					b.Sleep();
					if (b.awoken)
						Engine.Message(b, "OnDestroy");
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null)
				g.keep = true;
		}

		public static Object FindObjectOfType(Type type) { return Engine.Scan(type, false).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Scan(typeof(T), false).Cast<T>().ToArray(); }

		static Object Clone(Object original)
		{
			if (!Alive(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)source == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.id = ++lastId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component c && !(c is Transform))
				{
					CopyFields(c, p.Value, map, 0);
					if (c is Behaviour b)
						((Behaviour)p.Value).on = b.on;
				}
			root.name = source.name + "(Clone)";
			root.prefab = false;
			root.Changed(false);
			return map[original];
		}

		// The copy is built as a prefab (no messages) and joins the scene once its fields are in place.
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name, (object)parent == null) { tag = source.tag, layer = source.layer, self = source.self };
			Transform t = g.transform, s = source.transform;
			t.Attach(parent);
			t.localPosition = s.localPosition;
			t.localScale = s.localScale;
			t.euler = s.euler;
			map[source] = g;
			map[s] = t;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = g.Attach(c.GetType());
			foreach (Transform child in s.children)
				CloneTree(child.gameObject, t, map);
			return g;
		}

		// Serialized fields: public or [SerializeField], not readonly or [NonSerialized]; the stand-ins' auto-properties too.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType) && (f.IsPublic || f.IsDefined(typeof(SerializeField))
						|| t.Assembly == typeof(Object).Assembly && f.IsDefined(typeof(CompilerGeneratedAttribute))))
						f.SetValue(to, Copy(f.GetValue(from), map, depth));
		}

		static bool Serializable(Type t)
		{
			// Nested arrays and lists such as int[][] or List<int[]> pass this check here, while
			// Unity's serializer skips them.
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsClass && !t.IsAbstract && !t.IsGenericType
				&& !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Object references inside the cloned tree point to the clones; lists, arrays and [Serializable] values are copied.
		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (v is Object o)
				return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					r.SetValue(Copy(a.GetValue(i), map, depth), i);
				return r;
			}
			if (v is IList l)
			{
				var r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l)
					r.Add(Copy(e, map, depth));
				return r;
			}
			if (depth > 7)
				return null;
			Type t = v.GetType();
			object c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, c, map, depth + 1);
			return c;
		}
	}
}
