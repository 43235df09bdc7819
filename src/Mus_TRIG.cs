/*
 * Drives the Music component on Source. Entering stops the source, loads SoundToChange at zero
 * volume and starts a fade-up to volume scaled by the player's music setting. Leaving starts the
 * Music fade-down.
 */
using UnityEngine;

public class Mus_TRIG : MonoBehaviour {

	public float volume;
	public AudioClip SoundToChange;
	public GameObject Source;
	GameObject FPS;
	// Use this for initialization
	void Start () {
		FPS = GameObject.FindGameObjectWithTag ("Player");
	}

	void OnTriggerEnter(Collider col)
	{

		if (col.name == "First Person Controller" && SoundToChange != null) {
			Source.GetComponent<AudioSource>().Stop();
			Source.GetComponent<Music>().is_upper = true;
			Source.GetComponent<Music>().is_down = false;
			Source.GetComponent<Music>().lerp = 0f;
			Source.GetComponent<Music>().start = volume*FPS.GetComponent<No_mouse>().music;
			Source.GetComponent<AudioSource> ().volume = 0f;
			Source.GetComponent<AudioSource> ().clip = SoundToChange;
			// The clip is assigned even when Source is inactive, but it plays only if Source is
			// active.
			if (Source.activeSelf) {
				Source.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.name == "First Person Controller" && SoundToChange != null) {
			Source.GetComponent<Music>().is_down = true;
			Source.GetComponent<Music>().is_upper = false;
			Source.GetComponent<Music>().lerp = 0f;
		}
	}


}
