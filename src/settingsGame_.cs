/*
 * Backs the game options menu. On enable it maps the player's No_mouse language code to a slider
 * position from 0 to 3 with a label, and loads sensitivity and invert into their sliders. Lang and
 * Invert relabel the sliders as their values change, and Lang_plus and Lang_minus step the
 * language slider within its range. Apply maps the sliders back into No_mouse, applies and saves
 * the options, closes the Game_opt panel and reselects the Game button.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class settingsGame_ : MonoBehaviour {

	public Slider Lang_slider, Sensitivity, Invert_slider;
	LanguageManager thisMan;
	float sens_buff;
	private int lang_buff;
	private bool inv_buff;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		// The codes map as en-US 0, ru 1, it 2 and zh-CHS 3. An unknown code matches none of them,
		// so the slider, its label and lang_buff keep their previous state.
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language == "en-US") {
			Lang_slider.GetComponent<Slider> ().value = 0;
			lang_buff =0;
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "English";
		}
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language == "ru") {
			Lang_slider.GetComponent<Slider> ().value = 1;
			lang_buff =1;
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Русский";
		}
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language == "it") {
			Lang_slider.GetComponent<Slider> ().value = 2;
			lang_buff =2;
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Italiano";
		}
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language == "zh-CHS") {
			Lang_slider.GetComponent<Slider> ().value = 3;
			lang_buff =3;
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Chinese";
		}

		sens_buff = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().sensitivity;
		Sensitivity.value = sens_buff;

		inv_buff = GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().invert;
		// Invert is shown as a 0/1 slider, labelled V when on and X when off.
		if (inv_buff) {
			Invert_slider.value = 1;
			Invert_slider.transform.Find ("Text").GetComponent<Text> ().text = "V";
		} else {
			Invert_slider.value = 0;
			Invert_slider.transform.Find ("Text").GetComponent<Text> ().text = "X";
		}
	}

	public void Lang()
	{
		// Values other than 0 to 3 leave the label unchanged.
		if (Lang_slider.value == 3) {
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Chinese";
		}
		if (Lang_slider.value == 2) {
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Italiano";
		}
		if (Lang_slider.value == 1) {
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "Русский";
		}
		if (Lang_slider.value == 0) {
			Lang_slider.transform.Find ("Text").GetComponent<Text> ().text = "English";
		}

	}

	/// <summary>
	/// lang_buff moves in step with the slider, but Apply reads only the slider value. Example: at
	/// value 3 with maxValue 3, no step is taken.
	/// </summary>
	public void Lang_plus()
	{
		if (Lang_slider.value < Lang_slider.maxValue) {
			lang_buff++;
			Lang_slider.value++;
		}
	}

	public void Lang_minus()
	{
		if (Lang_slider.value > Lang_slider.minValue) {
			lang_buff--;
			Lang_slider.value--;
		}
	}

	public void Invert()
	{
		if (Invert_slider.value == 1) {
			Invert_slider.transform.Find ("Text").GetComponent<Text> ().text = "V";
		}

		if (Invert_slider.value == 0) {
			Invert_slider.transform.Find ("Text").GetComponent<Text> ().text = "X";
		}
	}

	public void Apply()
	{
		// Any value other than 1, 2 or 3 saves en-US, so 0 and out-of-range values both give
		// English.
		if (Lang_slider.value == 1) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "ru";
		} else if (Lang_slider.value == 2) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "it";
		} else if (Lang_slider.value == 3) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "zh-CHS";
		} else {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().language = "en-US";
		}
			
		// apply_setings and Save_options are called only after all three fields are written.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().sensitivity = Sensitivity.value;

		if (Invert_slider.value == 1) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().invert = true;
		} else {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().invert = false;
		}
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().apply_setings ();
		GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ().Save_options ();
		GameObject.Find ("Menu").GetComponent<Animator> ().SetBool ("Game_opt",false);
		GameObject.Find ("UI_SOUND").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Menu").transform.Find ("Options").transform.Find ("Game").GetComponent<Button> ().Select ();
	}
}
