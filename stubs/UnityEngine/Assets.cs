// Stand-in for the Unity engine's assets: ScriptableObject, and blank art (Sprite, Texture, AudioClip, Material) known by name.
namespace UnityEngine
{
	public class ScriptableObject : Object { }

	public class Sprite : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;

		public bool SetPass(int pass) { return true; }

		public void SetInt(string name, int value) { }
	}
}
