// Stand-in for the Unity engine's Resources and TextAsset: text files under Resources.Root, prefabs the host registers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void RegisterPrefab(string path, GameObject prefab) { prefabs[path] = prefab; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// A registered prefab, else Root/<path>.txt as a TextAsset; null when missing.
		public static Object Load(string path, Type type)
		{
			if (prefabs.TryGetValue(path, out GameObject g) && type.IsInstanceOfType(g))
				return g;
			// Only .txt files load here; Unity also loads TextAssets from extensions such as .json
			// or .bytes.
			string file = Path.Combine(Root, path + ".txt");
			return type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file) ? Text(file) : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
				return new T[0];
			return Directory.GetFiles(dir, "*.txt").OrderBy(f => f, StringComparer.Ordinal).Select(Text).OfType<T>().ToArray();
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Engine.Scan(typeof(T), true).Cast<T>().ToArray(); }

		static TextAsset Text(string file) { return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) }; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}
}
