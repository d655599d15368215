// Stand-in for the Unity engine's Application: data paths, an Android platform, level loading through Engine, OpenURL printed.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get; internal set; } = Path.GetFullPath(".data");
		public static string persistentDataPath { get; internal set; } = dataPath;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get { return Engine.LoadedIndex; } }
		public static string loadedLevelName { get { return Engine.LoadedScene; } }

		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }

		// Loads happen at the end of the frame (Engine.Step).
		public static void LoadLevel(string name) { Engine.Ask(name, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Ask(name, false); }
	}
}
