// Stand-in of the CameraFade screen fade: FadeOut raises `alpha` from 0 to 1 over the given scaled seconds.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public float alpha;
	private float fadeSeconds;
	private bool fading;

	public void FadeOut(float seconds)
	{
		alpha = 0f;
		fadeSeconds = seconds;
		fading = true;
	}

	void Update()
	{
		if (!fading)
			return;
		alpha = fadeSeconds > 0f ? Mathf.Min(1f, alpha + Time.deltaTime / fadeSeconds) : 1f;
		fading = alpha < 1f;
	}
}
