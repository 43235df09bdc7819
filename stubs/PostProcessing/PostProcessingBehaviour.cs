// Stand-in of Unity's Post Processing Stack (UnityEngine.PostProcessing): a profile whose effects only hold `enabled`.
using System;

namespace UnityEngine.PostProcessing
{
	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile = new PostProcessingProfile();
	}

	[Serializable]
	public class PostProcessingProfile
	{
		public PostProcessingModel antialiasing = new PostProcessingModel();
		public PostProcessingModel ambientOcclusion = new PostProcessingModel();
		public PostProcessingModel motionBlur = new PostProcessingModel();
		public PostProcessingModel screenSpaceReflection = new PostProcessingModel();
	}

	[Serializable]
	public class PostProcessingModel
	{
		public bool enabled;
	}
}
