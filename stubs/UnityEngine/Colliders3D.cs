// Stand-in for the Unity engine's 3D Collider and BoxCollider: settings only (the level editor's click boxes).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}
}
