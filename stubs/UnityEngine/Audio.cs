// Stand-in for the Unity engine's AudioSource and AudioListener: they keep clip, volume and play state; no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		bool paused;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; paused = false; }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { paused = isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}
}
