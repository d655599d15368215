// Stand-in for the Chronos kit's types that src/Chronos uses but does not hold: Clock, Timeline,
// IComponentTimeline and the occurrence delegates.
using UnityEngine;

namespace Chronos
{
	public abstract class Clock : MonoBehaviour
	{
		protected virtual void Awake() {}
	}

	public class Timeline : MonoBehaviour {}

	public interface IComponentTimeline
	{
		Component component { get; }
	}

	public delegate object ForwardAction();
	public delegate void BackwardAction(object transfer);
	public delegate void ForwardOnlyAction();
}
