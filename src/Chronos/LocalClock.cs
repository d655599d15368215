/*
 * Clock that needs a Timeline on the same GameObject. Awake calls CacheComponents, which stores
 * that Timeline and throws ChronosException if it is missing.
 */
using UnityEngine;

namespace Chronos
{
	/// <summary>
	/// 	Defines a clock for a timeline.
	/// </summary>
	[HelpURL("http://ludiq.io/chronos/documentation#LocalClock")]
	[DisallowMultipleComponent]
	[AddComponentMenu("Time/Local Clock")]
	public class LocalClock : Clock
	{
		protected Timeline timeline;

		protected override void Awake()
		{
			base.Awake();
			CacheComponents();
		}

		/// <summary>
		/// Public and virtual, so it can be called again or extended to refresh the cached
		/// Timeline.
		/// </summary>
		public virtual void CacheComponents()
		{
			timeline = GetComponent<Timeline>();

			if (timeline == null)
			{
				throw new ChronosException(string.Format("Missing timeline for local clock."));
			}
		}
	}
}
