// Stand-in for the Unity engine's uGUI EventSystem: there are no uGUI objects, so the pointer is never over one.
namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		public bool IsPointerOverGameObject() { return false; }
	}
}
