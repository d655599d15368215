/*
 * Defines events that can be played forward and undone. DelegateOccurrence keeps the value
 * returned by its forward delegate and passes it to its backward delegate, so Backward should
 * follow a Forward call. ForwardDelegateOccurrence runs only forward; its Backward logs a warning
 * and changes nothing. Both classes are internal, so other code uses them as Occurrence.
 */
using UnityEngine;

namespace Chronos
{
	/// <summary>
	/// 	An occurrence is a way to keep track of one-time occurring events.
	/// </summary>
	public abstract class Occurrence
    {
		/// <summary>
		/// The time and repeatable setters are internal, so only this assembly can set them.
		/// </summary>
		public float time { get; internal set; }
		public bool repeatable { get; internal set; }

        public abstract void Forward();

        public abstract void Backward();
    }

    internal sealed class DelegateOccurrence : Occurrence
    {
		private ForwardAction forward { get; set; }
		private BackwardAction backward { get; set; }
		/// <summary>
		/// Holds the latest result of forward; before any Forward call it is null.
		/// </summary>
		private object transfer { get; set; }

        public DelegateOccurrence(ForwardAction forward, BackwardAction backward)
        {
            this.forward = forward;
            this.backward = backward;
        }

        public override void Forward()
        {
            // Each Forward overwrites transfer, so Backward always receives the value from the
            // latest Forward.
            this.transfer = this.forward();
        }

        public override void Backward()
        {
            this.backward(this.transfer);
        }
    }

    internal sealed class ForwardDelegateOccurrence : Occurrence
    {
		private ForwardOnlyAction forward { get; set; }

        public ForwardDelegateOccurrence(ForwardOnlyAction forward)
        {
            this.forward = forward;
        }

        public override void Forward()
        {
            this.forward();
        }

        /// <summary>
        /// Cannot revert to previous state, this operation cannot be performed.
        /// </summary>
        public override void Backward()
        {
            Debug.LogWarning("Trying to revert a forward-only occurrence.");
        }
    }
}
