using UnityEngine;

/// <summary>
/// Screen helpers for web views; sizes come straight from Unity's Screen.
/// </summary>
public class UniWebViewHelper
{
	public static int screenHeight { get { return Screen.height; } }
	public static int screenWidth { get { return Screen.width; } }
	/// <summary>
	/// Gets the screen scale for the current screen. It always returns 1.
	/// </summary>
	/// <value>The screen scale.</value>
	public static int screenScale { get { return 1; } }

    public static string streamingAssetURLForPath(string path)
	{
		// Android serves streaming assets from inside the APK under this file URL prefix.
		return "file:///android_asset/" + path;
	}
}
