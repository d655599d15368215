// Stand-in for the Unity engine's coroutines and yield instructions: WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// A scene load asked through Application; while allowSceneActivation is false it waits at progress 0.9.
	public class AsyncOperation : YieldInstruction
	{
		internal readonly string scene;
		internal readonly bool additive;

		internal AsyncOperation(string scene, bool additive)
		{
			this.scene = scene;
			this.additive = additive;
		}

		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> all = new List<Coroutine>();
		readonly MonoBehaviour owner;
		readonly IEnumerator root;
		internal string method;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		float until;
		int frame;
		bool done;

		Coroutine(MonoBehaviour owner, IEnumerator root)
		{
			this.owner = owner;
			this.root = root;
			stack.Push(root);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(owner, routine);
			all.Add(c);
			c.Resume();
			return c;
		}

		// With a method name, stops what StartCoroutine(string) began under it, as the engine's string form does.
		internal static void Stop(MonoBehaviour owner, IEnumerator routine, string method = null)
		{
			foreach (Coroutine c in all)
				if (ReferenceEquals(c.owner, owner) && (method != null ? c.method == method : routine == null || c.root == routine))
					c.done = true;
		}

		// Resumes what waits on null, WaitForSeconds, a finished Coroutine or AsyncOperation (after Update),
		// or on WaitForEndOfFrame (at the end of the frame).
		internal static void Tick(bool endOfFrame)
		{
			foreach (Coroutine c in all.ToArray())
				if (!c.done && c.Ready(endOfFrame))
					c.Resume();
			all.RemoveAll(c => c.done);
		}

		bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || frame == Time.frameCount)
				return false;
			if (wait is WaitForSeconds)
				return Time.time >= until;
			if (wait is Coroutine c)
				return c.done;
			return !(wait is AsyncOperation op) || op.isDone;
		}

		// Runs to the next yield; a yielded IEnumerator runs nested at once.
		void Resume()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator e = stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception x)
				{
					Engine.Report(x);
					break;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				wait = e.Current;
				frame = Time.frameCount;
				if (wait is IEnumerator inner)
				{
					stack.Push(inner);
					continue;
				}
				if (wait is WaitForSeconds w)
					until = Time.time + w.seconds;
				return;
			}
			done = true;
		}
	}
}
