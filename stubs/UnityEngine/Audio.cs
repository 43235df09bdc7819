// Stand-in of Unity's engine: audio clips and sources, which keep what would be played and play nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		// The clip last given to PlayOneShot.
		internal AudioClip oneShot;
		[SerializeField] float m_Volume = 1f;
		bool playing;

		public float volume
		{
			get => m_Volume;
			set => m_Volume = Mathf.Clamp01(value);
		}

		public bool isPlaying => playing;

		public void Play() => playing = true;

		public void Stop() => playing = false;

		public void Pause() => playing = false;

		public void PlayOneShot(AudioClip clip) => oneShot = clip;
	}
}
