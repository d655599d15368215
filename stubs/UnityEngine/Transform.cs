// Stand-in for the Unity engine's Transform: a parent/children tree with local position, scale and Euler rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 euler;

		Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get { return Wrap(euler); } set { euler = value; } }
		public Vector3 eulerAngles { get { return Wrap(WorldEuler); } set { euler = (object)par == null ? value : value - par.WorldEuler; } }
		/// <summary>
		/// Parent and child Euler angles are added here, which matches Unity's quaternion
		/// composition only when the rotations share one axis.
		/// </summary>
		Vector3 WorldEuler { get { return (object)par == null ? euler : par.WorldEuler + euler; } }
		public Vector3 lossyScale { get { return (object)par == null ? localScale : Vector3.Scale(par.lossyScale, localScale); } }
		public Vector3 up { get { return Rotate(WorldEuler, new Vector3(0, 1, 0)); } }
		public Transform parent { get { return par; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return (object)par == null ? localPosition : par.Point(localPosition); }
			set { localPosition = (object)par == null ? value : par.InversePoint(value); }
		}

		// Unity's Euler order: z, then x, then y.
		public Quaternion rotation
		{
			// Write-only here; in Unity the rotation can also be read.
			set
			{
				Quaternion q = value;
				eulerAngles = new Vector3(Deg(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
					Deg(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
					Deg(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
			}
		}

		// Keeps the world position, rotation and scale, as Unity does.
		public void SetParent(Transform parent)
		{
			Vector3 p = position, e = WorldEuler, s = lossyScale;
			bool was = go.Live;
			Attach(parent);
			euler = (object)parent == null ? e : e - parent.WorldEuler;
			localScale = (object)parent == null ? s : Div(s, parent.lossyScale);
			position = p;
			go.Changed(was);
		}

		internal void Attach(Transform parent)
		{
			par?.children.Remove(this);
			par = parent;
			parent?.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
		public Transform FindChild(string name) { return Find(name); }

		// Children by name, inactive ones too; "a/b" walks down.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null)
					return null;
			return t;
		}

		public void Translate(Vector3 translation) { position += Rotate(WorldEuler, translation); }

		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray())
				c.SetParent(null);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		Vector3 Point(Vector3 p)
		{
			Vector3 v = localPosition + Rotate(euler, Vector3.Scale(localScale, p));
			return (object)par == null ? v : par.Point(v);
		}

		Vector3 InversePoint(Vector3 w)
		{
			if ((object)par != null)
				w = par.InversePoint(w);
			return Div(Turn(Turn(Turn(w - localPosition, 1, -euler.y), 0, -euler.x), 2, -euler.z), localScale);
		}

		static Vector3 Rotate(Vector3 e, Vector3 v) { return Turn(Turn(Turn(v, 2, e.z), 0, e.x), 1, e.y); }

		static Vector3 Turn(Vector3 v, int axis, float degrees)
		{
			if (degrees == 0)
				return v;
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return axis == 0 ? new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c)
				: axis == 1 ? new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s)
				: new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
		static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
		static float Wrap(float a) { return (a %= 360) < 0 ? a + 360 : a; }
		static float Deg(double radians) { return (float)(radians * 180 / Math.PI); }
	}
}
