// Stand-in for the Unity engine's UnityEvent and UnityAction: listeners added at run time (not serialized, so clones start empty).
using System;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void RemoveListener(UnityAction call) { calls -= call; }
		public void Invoke() { calls?.Invoke(); }
	}
}
