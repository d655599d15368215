// Stand-in for the Unity engine's Debug: log lines go to Debug.Output when it is set (quiet by default).
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static TextWriter Output;

		public static void Log(object message) { Output?.WriteLine(message); }
		public static void LogWarning(object message) { Output?.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Output?.WriteLine("Error: " + message); }

		// Pauses the editor in Unity; nothing to pause here.
		public static void Break() { }
	}
}
