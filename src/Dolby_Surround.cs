/*
 * Fades a shared AudioSource up or down while the collider named First Person Controller is inside
 * this trigger zone. Start fixes two targets, start for fading up and stop for fading down. The
 * trigger callbacks set is_upper or is_down, and Update steps whichever is set once per frame
 * through Upper or Down. low_volume dims the source to a third on entry and restores it on exit,
 * and up_volume triples it on entry and restores it on exit. With neither flag but a SoundToChange
 * clip, the source begins silent and the clip fades in, scaled by the player's music setting.
 */
using UnityEngine;

public class Dolby_Surround : MonoBehaviour {

	public GameObject FPS;
	/// <summary>
	/// lerp is the fade progress from 0 to 1 and is shared by both fades. start_def keeps the
	/// unscaled base volume so that start can be rescaled when the music setting changes.
	/// </summary>
	float lerp,start,start_def,stop;
	public bool low_volume=true,up_volume;
	bool is_upper,is_down;
	public GameObject Source;
	public AudioClip SoundToChange;
	public float volume;
	float music;

	void OnTriggerEnter(Collider col)
	{

		if (col.name == "First Person Controller") {
			// A fade still running is dropped, so the two fades never run together.
			is_upper = false;
			is_down = false;
			lerp = 0f;
			if (low_volume) {
				is_down = true;
			}
			if (up_volume) {
				is_upper = true;
			}
			if (SoundToChange != null) {
				is_upper = true;
				is_down = false;
				lerp = 0f;
				Source.GetComponent<AudioSource> ().volume = 0f;
				Source.GetComponent<AudioSource> ().clip = SoundToChange;
				Source.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	/// <summary>
	/// While the player stays inside, a change in No_mouse music rescales start and restarts the
	/// fade-up. is_upper is then set again on every physics step, so the volume keeps tracking
	/// start.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (col.name == "First Person Controller" && SoundToChange != null) {
			if (GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().music != music) {
				start = start_def * GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().music;
				music = GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().music;
				lerp = 0f;
			}
			is_upper = true;
			is_down = false;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.name == "First Person Controller") {

			is_upper = false;
			is_down = false;
			lerp = 0f;
			if (low_volume) {
				is_upper = true;
			}
			if (up_volume) {
				is_down = true;
			}
			if (SoundToChange != null) {
				is_down = true;
				is_upper = false;
				lerp = 0f;

			}
		}
	}

	void Down()
	{
		if (low_volume || up_volume) {
			// Each call moves the volume by the fraction lerp of the remaining distance. With lerp
			// growing 0.4 per second the fade ends after about 2.5 s, and with 0.05 per second it
			// ends after about 20 s.
			lerp += Time.deltaTime * 0.4f;
		} else {
			lerp += Time.deltaTime * 0.05f;
		}
		Source.transform.GetComponent<AudioSource> ().volume = Mathf.Lerp (Source.transform.GetComponent<AudioSource> ().volume, stop, lerp);
		if (lerp >= 1) {
			lerp = 0;
			is_down = false;
			// Once a swapped-in clip has faded out, it is stopped and cleared.
			if (SoundToChange != null) {
				Source.GetComponent<AudioSource> ().Stop ();
				Source.GetComponent<AudioSource> ().clip = null;
			}
		}
	}

	void Upper()
	{
		if (low_volume || up_volume) {
			lerp += Time.deltaTime * 0.4f;
		} else {
			lerp += Time.deltaTime * 0.05f;
		}
		Source.transform.GetComponent<AudioSource> ().volume = Mathf.Lerp (Source.transform.GetComponent<AudioSource> ().volume, start, lerp);
		if (lerp >= 1) {
			lerp = 0;
			is_upper = false;

		}
	}

	// Use this for initialization
	void Start () {
		// Example: a volume of 0.9 with low_volume gives start 0.9 and stop 0.3. With up_volume it
		// gives stop 0.9 and start 2.7.
		if (low_volume) {
			start = Source.transform.GetComponent<AudioSource>().volume;
			stop = Source.transform.GetComponent<AudioSource>().volume/3;
		}
		else if (up_volume) {
			
			stop = Source.transform.GetComponent<AudioSource>().volume;
			start = Source.transform.GetComponent<AudioSource>().volume*3;
		}
		else {
			// A nonzero inspector volume replaces the source's volume before that becomes the
			// base. start is the base times music, for example 0.8 × 0.5 = 0.4, and the source
			// begins silent.
			if (volume != 0) {
				Source.GetComponent<AudioSource> ().volume = volume;
			}
			start_def = Source.transform.GetComponent<AudioSource> ().volume;
			start = start_def*GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().music;
			stop = 0;
			Source.transform.GetComponent<AudioSource> ().volume = stop;
			music = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().music;
		}
	}

	// Update is called once per frame
	void Update () {
		// Both fades share lerp, so each callback clears the other flag before setting its own.
		if (is_upper) {
			Upper ();
		}
		if (is_down) {
			Down ();
		}
	}
}
