// Stand-in for the Unity engine's rendering side: renderers, camera, screen, particles and animators keep their
// settings and do the 2D view arithmetic; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		static HashSet<Renderer> seen = new HashSet<Renderer>();

		// After LateUpdate: a renderer that comes into or goes out of the main camera's view tells its object's scripts.
		internal static void CheckVisibility()
		{
			// Only the main camera counts here; Unity sends these messages for visibility in any
			// camera.
			Camera cam = Camera.main;
			HashSet<Renderer> now = new HashSet<Renderer>();
			if (cam != null)
				foreach (Renderer r in FindObjectsOfType<Renderer>())
					if (r.enabled && cam.Sees(r.bounds))
						now.Add(r);
			foreach (Renderer r in now)
				if (!seen.Contains(r))
					r.gameObject.SendMessage("OnBecameVisible");
			foreach (Renderer r in seen)
				if (!now.Contains(r) && r != null && r.gameObject.activeInHierarchy)
					r.gameObject.SendMessage("OnBecameInvisible");
			seen = now;
		}

		// A unit quad under the transform's scale.
		public Bounds bounds
		{
			get
			{
				// Rotation and sprite size are ignored here; Unity's bounds enclose the sprite as
				// rotated.
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first active, enabled camera tagged MainCamera, else any active, enabled camera.
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.isActiveAndEnabled)
					{
						if (c.CompareTag("MainCamera"))
							return c;
						// Unity gives null when no enabled camera is tagged MainCamera; this stub
						// falls back to any active camera.
						any = any ?? c;
					}
				return any;
			}
		}

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }

		float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		internal bool Sees(Bounds b)
		{
			Vector3 c = transform.position;
			return Math.Abs(b.center.x - c.x) <= HalfWidth + b.extents.x && Math.Abs(b.center.y - c.y) <= orthographicSize + b.extents.y;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + ((position.x - rect.x * Screen.width) / pixelWidth * 2 - 1) * HalfWidth,
				c.y + ((position.y - rect.y * Screen.height) / pixelHeight * 2 - 1) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(rect.x * Screen.width + ((position.x - c.x) / HalfWidth + 1) / 2 * pixelWidth,
				rect.y * Screen.height + ((position.y - c.y) / orthographicSize + 1) / 2 * pixelHeight, position.z - c.z);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public static class GL
	{
		public const int LINES = 1;

		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class Gizmos
	{
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// Only prints the path and reports success; no movie plays.
			Console.Out.WriteLine("PlayFullScreenMovie: " + path);
			return true;
		}
	}

	public class ParticleSystem : Component
	{
		public struct Particle { }

		public bool loop = true;
		public float startLifetime = 5;
		public float emissionRate = 10;

		// Plays from the start, as a system set to play on awake does.
		public bool isPlaying { get; private set; } = true;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }

		// No particles are simulated.
		public int GetParticles(Particle[] particles) { return 0; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;

		/// <summary>
		/// Values and state are only stored; no state machine runs, so triggers are never consumed.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void Play(string stateName) { state = stateName; }
	}

	public class Animation : Behaviour { }
}
