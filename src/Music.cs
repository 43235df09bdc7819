/*
 * Fades its own AudioSource toward start or down to silence, following the is_upper and is_down
 * flags that Mus_TRIG sets. Start records the initial volume as start and mutes the source.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	[HideInInspector]

	public bool is_upper,is_down;
	[HideInInspector]
	public float lerp,start;
	float start_def,stop;
	GameObject FPS;
	float music;

	void Down()
	{
		// lerp grows 0.05 per second, so a fade takes about 20 s. When the fade-down completes,
		// the source is stopped and its clip dropped.
		lerp += Time.deltaTime * 0.05f;
		transform.GetComponent<AudioSource> ().volume = Mathf.Lerp (transform.GetComponent<AudioSource> ().volume, stop, lerp);
		if (lerp >= 1) {
			lerp = 0;
			is_down = false;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = null;

		}
	}
	void Upper()
	{
		lerp += Time.deltaTime*0.05f;
		transform.GetComponent<AudioSource> ().volume = Mathf.Lerp (GetComponent<AudioSource>().volume, start, lerp);
		if (lerp >= 1) {
			lerp = 0;
			is_upper = false;

		}
	}

	// Use this for initialization
	void Start () {
		FPS = GameObject.FindGameObjectWithTag ("Player");
		start = GetComponent<AudioSource> ().volume;
		stop = 0f;
		transform.GetComponent<AudioSource> ().volume = stop;
	}

	// Update is called once per frame
	void Update () {
		if (is_upper) {
			Upper ();
		}
		if (is_down) {
			Down ();
		}
	}
}
