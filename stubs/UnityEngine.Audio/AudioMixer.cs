// Stand-in of Unity's audio mixer (UnityEngine.Audio): empty, so that the namespace exists.
namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
	}
}
