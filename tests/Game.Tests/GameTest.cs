using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Reflection;
using GameSparks.Core;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// One game run per test: a fresh data folder, the sample server (changed per case), the game's statics as at start.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		protected Session S;
		protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		protected static readonly string Root = FindRoot();
		protected static readonly string SampleServer = File.ReadAllText(Path.Combine(Root, "stubs", "GameSparks", "server.json"));

		protected Session Start(string scene = "Splash", string server = null)
		{
			S?.Dispose();
			ResetStatics();
			S = Session.Start(server ?? SampleServer, Data, scene);
			return S;
		}

		/// <summary>Runs host commands, one a line, and returns what they printed.</summary>
		protected string Do(params string[] commands)
		{
			return string.Concat(commands.Select(c => S.Do(c)));
		}

		protected T Get<T>(string path) where T : Component
		{
			GameObject go = S.Find(path);
			Assert.True(go != null, "no object at " + path);
			return go.GetComponent<T>();
		}

		protected string Panels()
		{
			return Do("show").Split('\n').First(l => l.StartsWith("panels"));
		}

		/// <summary>The sample server with one account; the prefs hold it once the session starts.</summary>
		protected static string WithUser(string name, string password, string displayName)
		{
			return SampleServer.Replace("\"users\": []", "\"users\": [{\"userName\": \"" + name + "\", \"password\": \"" + password
				+ "\", \"displayName\": \"" + displayName + "\"}]");
		}

		/// <summary>Starts the Start scene with the prefs holding the account ann (the server must know it: WithUser).</summary>
		protected void StartAs(string server, string password = "pw")
		{
			Start("Start", server);
			PlayerPrefs.SetString("UserName", "ann");
			PlayerPrefs.SetString("Password", password);
		}

		/// <summary>Signs in on the Start scene with the sample server and waits for the ready panel.</summary>
		protected void BootToTitle(string server = null)
		{
			Start("Start", server);
			Do("wait 3");
		}

		public void Dispose()
		{
			S?.Dispose();
			if (Directory.Exists(Data))
				Directory.Delete(Data, true);
		}

		static string FindRoot()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.sln")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		// A new process would start the game's static fields afresh; tests share one process, so the first
		// test takes their starting values and every test puts fresh copies of them back.
		static Dictionary<FieldInfo, object> initial;

		static void ResetStatics()
		{
			if (initial == null)
			{
				initial = new Dictionary<FieldInfo, object>();
				// The ad and billing stand-ins keep the game's handlers and the test's purchases in statics too.
				foreach (Type t in typeof(TitleUIState).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).Append(typeof(AdColony.Ads)).Append(typeof(Prime31.IAP)))
				{
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (!f.IsLiteral && !f.IsInitOnly)
							initial[f] = Copy(f.GetValue(null));
					}
				}
			}
			foreach (KeyValuePair<FieldInfo, object> p in initial)
				p.Key.SetValue(null, Copy(p.Value));
		}

		static object Copy(object value)
		{
			if (value is Array a)
				return a.Clone();
			if (value is IDictionary d)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in d)
					copy.Add(e.Key, e.Value);
				return copy;
			}
			if (value is IList l)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in l)
					copy.Add(o);
				return copy;
			}
			return value;
		}
	}
}
