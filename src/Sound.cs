/*
 * Backs the sound options menu. On enable it applies the stored language and loads the player's
 * No_mouse master and music values into the two sliders. Master_change applies master volume live
 * to AudioListener and buffers it. Apply writes the buffered master value into No_mouse, then
 * applies and saves the options, closes the Sound menu panel and returns focus to the Game button.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class Sound : MonoBehaviour {

	public Slider Master_vol, Music;
	LanguageManager thisMan;
	float master_buff, music_buff;
	GameObject[] objects;
	// Use this for initialization
	void Start () {
		objects = GameObject.FindGameObjectsWithTag ("Music");
	}

	// Update is called once per frame
	void Update () {

	}

	void OnEnable()
	{
		thisMan = LanguageManager.Instance;
		// If changing the language throws, the language falls back to the system language: Russian
		// maps to ru and any other language to en-US. The new value is stored but not applied
		// here.
		try{
			thisMan.ChangeLanguage(GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language);
		}catch
		{
			if (Application.systemLanguage == SystemLanguage.Russian) {
				GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "ru";
			}else{
				GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "en-US";
			}
		}

		Master_vol.GetComponent<Slider> ().value = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().master;
		master_buff = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().master;

		Music.GetComponent<Slider> ().value = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().music;
		music_buff = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().music;
	}

	/// <summary>
	/// Volume changes are heard at once but are kept only when Apply runs.
	/// </summary>
	public void Master_change()
	{
		master_buff = Master_vol.value;
		AudioListener.volume = Master_vol.value;
	}

	/// <summary>
	/// The music value applied here is taken from the Music slider.
	/// </summary>
	public void Apply()
	{
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().master = master_buff;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().music = Music.value;

		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().apply_setings ();
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().Save_options ();
		GameObject.Find ("Menu").GetComponent<Animator> ().SetBool ("Sound",false);
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().apply_setings ();
		GameObject.Find ("UI_SOUND").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Menu").transform.Find ("Options").transform.Find ("Game").GetComponent<Button> ().Select ();
	}
}
