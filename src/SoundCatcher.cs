/*
 * Holds one Outputtext at a time and passes pause and resume on to it. ChangeActiveText stops and
 * deactivates the previous text before taking the new one, and every method does nothing to the
 * text when none is set.
 */
using UnityEngine;

public class SoundCatcher : MonoBehaviour {

	public Outputtext activeText; //Text that can be turned off/on

	public void SoundPause()
	{
		if (activeText != null) {
			activeText.PauseText ();
		}
	}

	public void SoundPlay()
	{
		if (activeText != null) {
			activeText.ResumeText ();
		}
	}

	public void ClearSoundCatcher()
	{
		if (activeText != null) {
			activeText.enabled = false;
			activeText.StopShowing ();
		}
		activeText = null; //Clear text;
	}

	public void ChangeActiveText(Outputtext text)
	{
		if (activeText != null) {
			activeText.StopShowing ();
			activeText.gameObject.SetActive (false);
		}
		activeText = text;
	}
}
