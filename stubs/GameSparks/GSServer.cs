// Stand-in for the game's GameSparks backend: a plain in-process server that answers from a JSON data file on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameSparks.Api.Messages;
using UnityEngine;

namespace GameSparks.Core
{
	public static class GSServer
	{
		static Dictionary<string, object> db = new Dictionary<string, object>();
		static readonly Dictionary<string, int> turns = new Dictionary<string, int>();
		static List<KeyValuePair<string, Action<GSObject>>> queue = new List<KeyValuePair<string, Action<GSObject>>>();
		static List<string> pushes = new List<string>();
		static Dictionary<string, object> user;

		public static void Load(string file) => LoadJson(File.ReadAllText(file));

		public static void LoadJson(string json)
		{
			db = (Dictionary<string, object>)GSJson.Parse(json);
			turns.Clear();
			queue.Clear();
			pushes.Clear();
			user = null;
			GS.Authenticated = false;
			GS.Available = !(Get(db, "available") is false);
		}

		public static void SetAvailable(bool available) => GS.Available = available;

		public static void SetEvent(string key, string answerJson)
		{
			Section("events")[key] = GSJson.Parse(answerJson);
			turns.Remove(key);
		}

		public static void Push(string json)
		{
			pushes.Add(json);
			Hook();
		}

		internal static void Queue(string json, Action<GSObject> done)
		{
			queue.Add(new KeyValuePair<string, Action<GSObject>>(json, done));
			Hook();
		}

		static void Hook()
		{
			Engine.FrameStarted -= Frame;
			Engine.FrameStarted += Frame;
		}

		static void Frame()
		{
			var requests = queue;
			var messages = pushes;
			queue = new List<KeyValuePair<string, Action<GSObject>>>();
			pushes = new List<string>();
			foreach (var r in requests)
			{
				Trace("GS> ", r.Key);
				string answer = GSJson.Write(GS.Available ? Answer((Dictionary<string, object>)GSJson.Parse(r.Key)) : Error("error", "timeout", "ClientError"));
				Trace("GS< ", answer);
				Call(() => r.Value(new GSObject((Dictionary<string, object>)GSJson.Parse(answer))));
			}
			foreach (string m in messages)
			{
				Trace("GS< ", m);
				Call(() => GSMessageHandler._AllMessages?.Invoke(new GSMessage(new GSData((Dictionary<string, object>)GSJson.Parse(m)))));
			}
		}

		// As in the engine, a callback's exception is logged and the other answers still go out.
		static void Call(Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
		}

		static void Trace(string prefix, string json)
		{
			if (GS.TraceMessages)
				Console.WriteLine(prefix + json);
		}

		static Dictionary<string, object> Answer(Dictionary<string, object> req)
		{
			string type = ((string)req["@class"]).Substring(1);
			Dictionary<string, object> a;
			if (type == "LogEventRequest" || type == "LogChallengeEventRequest")
				a = EventAnswer(req);
			else if (type == "AuthenticationRequest")
			{
				var u = FindUser(Get(req, "userName") as string);
				a = u != null && Equals(Get(u, "password"), Get(req, "password")) ? LogIn(u) : Error("DETAILS", "UNRECOGNISED");
			}
			else if (type == "DeviceAuthenticationRequest")
				a = LogIn(Get(db, "device") as Dictionary<string, object> ?? new Dictionary<string, object>());
			else
			{
				// Every other request, RegistrationRequest included, gets only its stored answer
				// or an empty one; unlike the GameSparks backend, no player account is created
				// here.
				a = Stored(Section("requests"), type) ?? new Dictionary<string, object>();
				if (type == "ChangeUserDetailsRequest" && user != null && req.ContainsKey("displayName") && !a.ContainsKey("error"))
					user["displayName"] = req["displayName"];
			}
			a.TryAdd("@class", "." + type.Replace("Request", "Response"));
			return a;
		}

		// The stored answer under the eventKey (events need a signed-in player, as on the real backend); it also records the account that an answer names for the request's password.
		static Dictionary<string, object> EventAnswer(Dictionary<string, object> req)
		{
			if (user == null)
				return Error("authentication", "NOTAUTHORIZED");
			var a = Stored(Section("events"), Get(req, "eventKey") as string) ?? Error("eventKey", "NOT_FOUND");
			if (Get(req, "SC_REQ_DATA") is Dictionary<string, object> data && Get(data, "Password") is string password
				&& Get(a, "scriptData") is Dictionary<string, object> scriptData && Get(scriptData, "UserName") is string name)
			{
				var u = FindUser(name);
				if (u == null)
					Users().Add(u = new Dictionary<string, object> { ["userName"] = name, ["displayName"] = "", ["userId"] = name });
				u["password"] = password;
			}
			return a;
		}

		static Dictionary<string, object> LogIn(Dictionary<string, object> u)
		{
			user = u;
			GS.Authenticated = true;
			return new Dictionary<string, object> { ["displayName"] = Get(u, "displayName"), ["userId"] = Get(u, "userId") };
		}

		// A list entry is a sequence: each request takes the next answer, the last one repeats.
		static Dictionary<string, object> Stored(Dictionary<string, object> section, string key)
		{
			object v = Get(section, key);
			if (v is List<object> list && list.Count > 0)
			{
				turns.TryGetValue(key, out int i);
				turns[key] = i + 1;
				v = list[Math.Min(i, list.Count - 1)];
			}
			return v == null ? null : (Dictionary<string, object>)GSJson.Parse(GSJson.Write(v));
		}

		static Dictionary<string, object> Error(string key, string value, string classname = null)
		{
			var a = new Dictionary<string, object> { ["error"] = new Dictionary<string, object> { [key] = value } };
			if (classname != null)
				a["@class"] = classname;
			return a;
		}

		static List<object> Users()
		{
			if (!(Get(db, "users") is List<object> users))
				db["users"] = users = new List<object>();
			return users;
		}

		static Dictionary<string, object> FindUser(string name) => Users().OfType<Dictionary<string, object>>().FirstOrDefault(u => name != null && Equals(Get(u, "userName"), name));

		static Dictionary<string, object> Section(string name)
		{
			if (!(Get(db, name) is Dictionary<string, object> s))
				db[name] = s = new Dictionary<string, object>();
			return s;
		}

		static object Get(Dictionary<string, object> d, string key) => key != null && d.TryGetValue(key, out object v) ? v : null;
	}
}
