/*
 * Clock identified by a string key that keeps sets of the timelines and clocks registered with it.
 * Register and Unregister throw ArgumentNullException on null. Because HashSet is used,
 * registering an item twice keeps one entry and removing an absent one does nothing. The sets are
 * created in the constructor and only changed by these internal virtual methods, which subclasses
 * can override.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Chronos
{
	/// <summary>
	/// 	Manages a named global clock, allowing timelines to interact with each other.
	/// </summary>
	[AddComponentMenu("Time/Global Clock")]
	[HelpURL("http://ludiq.io/chronos/documentation#GlobalClock")]
	public class GlobalClock : Clock
	{
		[SerializeField]
		private string _key;

		public string key
		{
			get { return _key; }
			// Only code in the same assembly can change the key.
			internal set { _key = value; }
		}

		protected HashSet<Clock> clocks;

		protected HashSet<Timeline> timelines;

		public GlobalClock()
		{
			clocks = new HashSet<Clock>();
			timelines = new HashSet<Timeline>();
		}

		internal virtual void Register(Timeline timeline)
		{
			if (timeline == null)
			{
				throw new ArgumentNullException("timeline");
			}

			timelines.Add(timeline);
		}

		internal virtual void Unregister(Timeline timeline)
		{
			if (timeline == null)
			{
				throw new ArgumentNullException("timeline");
			}

			timelines.Remove(timeline);
		}

		internal virtual void Register(Clock clock)
		{
			if (clock == null)
			{
				throw new ArgumentNullException("clock");
			}

			clocks.Add(clock);
		}

		internal virtual void Unregister(Clock clock)
		{
			if (clock == null)
			{
				throw new ArgumentNullException("clock");
			}

			clocks.Remove(clock);
		}
	}
}
