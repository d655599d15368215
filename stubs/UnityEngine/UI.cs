// Stand-in for Unity's uGUI Text (a field type only) and the Unity Ads ShowResult enum.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }
}
