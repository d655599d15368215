// Stand-in for the Unity engine's enums that the scripts name (and the language the stand-in reports).
namespace UnityEngine
{
	public enum KeyCode { Escape = 27, Space = 32 }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { English, Japanese }

	public enum ScreenOrientation { LandscapeLeft }

	public enum FullScreenMovieControlMode { CancelOnInput }

	public enum FullScreenMovieScalingMode { AspectFit }
}
