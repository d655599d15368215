// Stand-in for the Unity engine's Rect, Bounds, Plane and GeometryUtility (orthographic 2D views).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -(normal.x * inPoint.x + normal.y * inPoint.y + normal.z * inPoint.z);
		}
	}

	public static class GeometryUtility
	{
		// The four sides of the camera's orthographic view, normals pointing inwards.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 c = camera.transform.position;
			float h = camera.orthographicSize, w = h * camera.pixelWidth / camera.pixelHeight;
			// Unity returns six planes, adding near and far, while this stub gives four and
			// ignores the camera's rotation.
			return new[]
			{
				new Plane(new Vector3(1, 0, 0), c - new Vector3(w, 0, 0)), new Plane(new Vector3(-1, 0, 0), c + new Vector3(w, 0, 0)),
				new Plane(new Vector3(0, 1, 0), c - new Vector3(0, h, 0)), new Plane(new Vector3(0, -1, 0), c + new Vector3(0, h, 0))
			};
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 c = bounds.center, e = bounds.extents;
			foreach (Plane p in planes)
			{
				Vector3 n = p.normal;
				if (n.x * c.x + n.y * c.y + n.z * c.z + p.distance + Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z < 0)
					return false;
			}
			return true;
		}
	}
}
