// Stand-ins of Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): renderers, so each only holds `enabled`.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour { }
	public class SunShafts : MonoBehaviour { }
	public class GlobalFog : MonoBehaviour { }
	public class CameraMotionBlur : MonoBehaviour { }
	public class ScreenSpaceAmbientOcclusion : MonoBehaviour { }
	public class Antialiasing : MonoBehaviour { }
	public class ColorCorrectionCurves : MonoBehaviour { }
	public class Bloom : MonoBehaviour { }
	public class Tonemapping : MonoBehaviour { }
}
