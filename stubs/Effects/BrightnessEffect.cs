// Stand-in of the BrightnessEffect image effect: a renderer, so it only keeps the brightness it is given.
using UnityEngine;

public class BrightnessEffect : MonoBehaviour
{
	public float brightness = 1f;

	public void SetBrightness(float value)
	{
		brightness = value;
	}
}
