// Stand-in for Unity's audio (engine stand-in): sources keep their play state and volume, nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play() { isPlaying = true; paused = false; }
		public void Pause() { paused |= isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
		public void Stop() { isPlaying = false; paused = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { isPlaying = true; }

		// as Unity does: a temporary object holding a source that plays the clip, removed after the clip's length
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip;
			s.volume = volume;
			s.Play();
			Destroy(go, (clip != null ? clip.length : 0) * Mathf.Max(Time.timeScale, 0.01f));
		}
	}
}
