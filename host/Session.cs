/*
 * Runs the game in this process and drives it with one-line text commands. Start clears the
 * engine, loads the server data, installs SceneLoader.Build and the SoundManager prefab, then
 * loads the first scene. Do runs one command and returns what it printed. Run passes engine, input
 * and server verbs straight on; for tap, drag, call, type and get it first resolves an object path
 * with Find. Session has no fields of its own, so every command acts on the static Engine,
 * GSServer and Input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using GameSparks.Core;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// One run of the game in this process, driven by the host's text commands.
	/// </summary>
	public class Session : IDisposable
	{
		static readonly FieldInfo stackField = typeof(PanelStack).GetField("stack", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// server: a server data file, or its JSON text.
		/// </summary>
		public static Session Start(string server, string dataDir = ".data", string scene = "Splash", bool log = false)
		{
			Engine.Reset();
			// Text whose first non-space character is an opening brace, such as "  { ... }", is
			// taken as JSON; anything else is taken as a file path.
			if (server.TrimStart().StartsWith("{"))
				GSServer.LoadJson(server);
			else
				GSServer.Load(server);
			Engine.SetDataPath(dataDir);
			// With log set, Debug output goes to standard error, which Do does not capture, so it
			// never mixes with a command's printed result.
			Debug.Output = log ? Console.Error : null;
			Engine.SceneBuilder = SceneLoader.Build;
			Resources.RegisterPrefab("SoundManager", Scenes.SoundManager());
			Engine.LoadScene(scene);
			return new Session();
		}

		/// <summary>
		/// Runs one command and returns what it printed.
		/// </summary>
		public string Do(string command)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			// Console.Out is swapped for a buffer and restored in finally, so even a failing
			// command leaves the host's console as it was.
			Console.SetOut(output);
			try
			{
				Run(command.Trim());
			}
			catch (Exception e)
			{
				// Invoke in Call wraps a method's own exception in TargetInvocationException, and
				// one level is unwrapped here so the message names the real error. A failing
				// command therefore returns text instead of throwing.
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
				Debug.LogError(inner.ToString());
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		/// <summary>
		/// The scene object at a path of names joined by '/', active or not; null when there is none.
		/// </summary>
		public GameObject Find(string path)
		{
			// Several roots may share the first name. Each is walked in turn, and the first one
			// that reaches the whole path wins; for example, "GameGui/AlertPanel/Ok" starts at a
			// root named GameGui.
			string[] names = path.Split('/');
			return Engine.Roots().Where(root => root.name == names[0]).Select(root => Walk(root.transform, names, 0)).FirstOrDefault(go => go != null);
		}

		public void Dispose()
		{
			Engine.Reset();
			Debug.Output = null;
		}

		// A name written "name#N" is the N-th child of that name (from 1).
		static GameObject Walk(Transform t, string[] names, int i)
		{
			if (i == names.Length - 1)
				return t.gameObject;
			string[] part = names[i + 1].Split('#');
			// With "Panel#2", n is 2 and only the second child named Panel is walked. Without a #,
			// or with #0, every child of that name is tried in order until one reaches the end of
			// the path. A suffix that is not a number throws FormatException, which Do prints.
			int n = part.Length > 1 ? int.Parse(part[1]) : 0, seen = 0;
			foreach (Transform child in t)
			{
				if (child.name != part[0] || (n > 0 && ++seen != n))
					continue;
				GameObject go = Walk(child, names, i + 1);
				if (go != null)
					return go;
			}
			return null;
		}

		void Run(string command)
		{
			// Splits the line into the verb and the rest. An empty command leaves no words, so
			// words[0] throws and Do prints the error.
			string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "show":
					Show();
					return;
				case "prefs":
					Prefs();
					return;
				case "wait":
					Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
					return;
				case "message":
					GSServer.Push(rest);
					return;
				case "net":
					if (rest == "on" || rest == "off")
						GSServer.SetAvailable(rest == "on");
					else
						Console.WriteLine("error: net takes on or off");
					return;
				case "mouse":
					string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0));
					return;
				case "key":
				case "button":
					string[] kd = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (words[0] == "button")
						Input.SetMouseButton(kd[0] == "right" ? 1 : 0, kd[1] == "down");
					else
						Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), kd[0]), kd[1] == "down");
					return;
				case "tap":
				case "drag":
				case "call":
				case "type":
				case "get":
					// These verbs share the path lookup below. The path is the first word, so it
					// cannot contain spaces, and "type" ends in the last branch, which sets the
					// UIInput's value.
					break;
				default:
					Console.WriteLine("error: unknown command: " + command);
					return;
			}
			string[] args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			GameObject go = args.Length > 0 ? Find(args[0]) : null;
			string more = args.Length > 1 ? args[1].Trim() : "";
			if (go == null)
				Console.WriteLine("error: no object at " + (args.Length > 0 ? args[0] : "(no path)"));
			else if (words[0] == "tap")
				Tap(go, args[0]);
			else if (words[0] == "drag")
				Drag(go.GetComponent<UIScrollView>(), more.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			else if (words[0] == "call")
				Call(go, more.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			else if (words[0] == "get")
				Get(go, more);
			else if (go.GetComponent<UIInput>() == null)
				Console.WriteLine("error: no UIInput at " + args[0]);
			else
				go.GetComponent<UIInput>().value = more;
		}

		// As NGUI does for a mouse: the object under the pointer gets OnHover(true), then OnClick (a UIButton runs its delegates).
		static void Tap(GameObject go, string path)
		{
			// A hidden object, or one whose UIButton is disabled, gets no messages, and the reason
			// is printed instead.
			UIButton button = go.GetComponent<UIButton>();
			if (!go.activeInHierarchy)
				Console.WriteLine(path + " is not shown");
			else if (button != null && !button.isEnabled)
				Console.WriteLine(path + " is disabled");
			else
			{
				go.SendMessage("OnHover", true);
				go.SendMessage("OnClick");
			}
		}

		// The player drags the scroll view by (dx, dy) and lets go.
		static void Drag(UIScrollView view, string[] d)
		{
			view.MoveRelative(new Vector3(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture), 0f));
			if (view.onDragFinished != null)
				view.onDragFinished();
		}

		/// <summary>
		/// Calls the method on the first component that has one with as many parameters as args.
		/// </summary>
		static void Call(GameObject go, string[] words)
		{
			if (words.Length == 0)
			{
				Console.WriteLine("error: call needs a method name");
				return;
			}
			string[] args = words.Skip(1).ToArray();
			// Each component's class chain is searched from the most derived class down with
			// DeclaredOnly, so a class's own method is found before one in a base class. For
			// example, PushPanel HomeUIState on the GameGui object matches
			// GameGui.PushPanel(string) first. Each argument goes through Convert.ChangeType,
			// which throws for a type it cannot convert to.
			foreach (Component c in go.GetComponents<Component>())
			{
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == words[0] && x.GetParameters().Length == args.Length);
					if (m == null)
						continue;
					object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
					object result = m.Invoke(c, values);
					if (m.ReturnType != typeof(void))
						Console.WriteLine("= " + result);
					return;
				}
			}
			Console.WriteLine("error: no method " + words[0] + " with " + args.Length + " arguments on " + go.name);
		}

		/// <summary>
		/// Prints a field or property of the first component that has one of that name.
		/// </summary>
		static void Get(GameObject go, string name)
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				// Public members include inherited ones, but GetMember does not return a base
				// class's private fields, so those cannot be read this way.
				MemberInfo m = c.GetType().GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x is FieldInfo || x is PropertyInfo);
				if (m != null)
				{
					Console.WriteLine("= " + (m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
					return;
				}
			}
			Console.WriteLine("error: no field " + name + " on " + go.name);
		}

		static void Show()
		{
			Console.WriteLine("scene: " + Engine.LoadedScene);
			GameGui gui = GameGui.instance;
			if (gui != null)
			{
				// The * marks a panel whose object is active, and a panel's own stack is listed in
				// braces, as in "TitleUIState HomeUIState* {NewsUIState*}".
				Console.WriteLine("panels (* shown): " + Stack(gui));
				IEnumerable<PanelController> stack = (List<PanelController>)stackField.GetValue(gui);
				foreach (PanelController p in gui.panels.Where(p => p != null && p.gameObject.activeInHierarchy && !stack.Contains(p)))
					Console.WriteLine("over the stack: " + p.name);
			}
			foreach (GameObject root in Engine.Roots())
				Labels(root.transform, root.name);
		}

		static string Stack(PanelStack s)
		{
			return string.Join(" ", ((List<PanelController>)stackField.GetValue(s)).Where(p => p != null).Select(p =>
			{
				string sub = Stack(p);
				return p.name + (p.gameObject.activeInHierarchy ? "*" : "") + (sub.Length > 0 ? " {" + sub + "}" : "");
			}));
		}

		static void Labels(Transform t, string path)
		{
			// An inactive object hides its whole subtree, so nothing below it is printed. Newlines
			// in a label print as \n to keep one line per label.
			if (!t.gameObject.activeInHierarchy)
				return;
			UILabel label = t.GetComponent<UILabel>();
			if (label != null && !string.IsNullOrEmpty(label.text))
				Console.WriteLine(path + ": " + label.text.Replace("\n", "\\n"));
			foreach (Transform child in t)
				Labels(child, path + "/" + child.name);
		}

		static void Prefs()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (!File.Exists(file))
			{
				Console.WriteLine("no PlayerPrefs saved");
				return;
			}
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				// Each key maps to an object whose first property gives a type name and the value,
				// so {"NewsID":{"String":"7"}} prints NewsID (String) = "7". Keys are sorted
				// ordinally, so the output order is stable.
				foreach (JsonProperty p in doc.RootElement.EnumerateObject().OrderBy(p => p.Name, StringComparer.Ordinal))
				{
					JsonProperty v = p.Value.EnumerateObject().First();
					Console.WriteLine(p.Name + " (" + v.Name + ") = " + v.Value.GetRawText());
				}
			}
		}
	}
}
