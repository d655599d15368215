// Stand-in for the Unity engine's MonoBehaviour: life-cycle state, coroutines and Invoke/InvokeRepeating.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		class Pending
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, repeat;
		}

		static readonly List<Pending> invokes = new List<Pending>();
		internal bool awoken, started, onEnabled;

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Message(this, "Awake");
			}
			if (on && !onEnabled && !destroyed && go.Live)
			{
				onEnabled = true;
				Engine.Message(this, "OnEnable");
			}
		}

		internal void Disable()
		{
			if (onEnabled)
			{
				onEnabled = false;
				Engine.Message(this, "OnDisable");
			}
		}

		internal void Sleep()
		{
			Disable();
			Coroutine.Stop(this, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine c = StartCoroutine(Engine.Send(this, methodName) as IEnumerator);
			if (c != null) c.method = methodName;
			return c;
		}
		public void StopCoroutine(IEnumerator routine) { Coroutine.Stop(this, routine); }
		public void StopCoroutine(string methodName) { Coroutine.Stop(this, null, methodName); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Pending { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName) { invokes.RemoveAll(p => ReferenceEquals(p.owner, this) && p.method == methodName); }
		public static void print(object message) { Debug.Log(message); }

		internal static void RunInvokes()
		{
			foreach (Pending p in invokes.ToArray())
			{
				if (!invokes.Contains(p) || Time.time < p.at)
					continue;
				if (p.repeat > 0 && !p.owner.destroyed)
					p.at += p.repeat;
				else
					invokes.Remove(p);
				// A name that matches no method is skipped without a word, while Unity logs an
				// error for an Invoke it cannot call.
				if (!p.owner.destroyed)
					Engine.Message(p.owner, p.method);
			}
		}

		internal static void ClearInvokes() { invokes.Clear(); }
	}
}
