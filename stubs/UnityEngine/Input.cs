// Stand-in for the Unity engine's Input: keys, mouse buttons and mouse position that the host sets between frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		const int Mouse0 = 323;
		static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKey(string name) { return Enum.TryParse(name.Replace(" ", ""), true, out KeyCode key) && GetKey(key); }
		public static bool GetKeyDown(KeyCode key) { return held.TryGetValue(key, out int frame) && frame == Time.frameCount; }
		public static bool GetMouseButton(int button) { return GetKey((KeyCode)(Mouse0 + button)); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown((KeyCode)(Mouse0 + button)); }

		// Down counts for GetKeyDown in the frame that runs next (or the current one, when called during a frame).
		public static void SetKey(KeyCode key, bool down)
		{
			if (!down)
				held.Remove(key);
			else if (!held.ContainsKey(key))
				held[key] = Time.frameCount;
		}

		public static void SetMouseButton(int button, bool down) { SetKey((KeyCode)(Mouse0 + button), down); }

		internal static void Reset()
		{
			held.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
