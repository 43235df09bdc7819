using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

/// <summary>
/// Shows a series of phrase keys on a panel. With no times and no sounds, only the first phrase is
/// shown and nothing finishes or clears it. Otherwise each phrase is held for time[i], or for the
/// length of its clip when no times are set.
/// </summary>
public class Outputtext : MonoBehaviour {
	public bool isTextMesh; //marker, wether text is on object or not

	public string[] phrase;//text to output
	public float[] time;//output time
	public AudioClip[] sound;//or an output sound
	public GameObject show; //text panel
	LanguageManager thisMan;//localization manager

	private IEnumerator coroutine;//out;ut coroutine
	private int iterator; //main iterato for coroutine


	void OnEnable(){
		//called, when outpyt starts
		coroutine = Show(); //set coroutine
		StartCoroutine (coroutine);//call coroutine
		// Only timed or voiced output is registered with the sound catcher, so it can pause,
		// resume or stop this text.
		if (time.Length > 0 || sound.Length > 0) {
			(GameObject.FindGameObjectWithTag("Player").GetComponent<SoundCatcher>()).ChangeActiveText(this);//set active text for soundcatcher
		}
	}

	IEnumerator Show(){
		thisMan = LanguageManager.Instance;//call localization manager
		// If setting the stored language throws, the language is picked from the system language
		// instead. The manager's language is not changed on that pass.
		try{
			thisMan.ChangeLanguage((GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>()).language);//set language
		}
		catch{ //if couldn't read setings, set system language
			if (Application.systemLanguage == SystemLanguage.Russian) {
				(GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ()).language = "ru";//rus
			}

			else if (Application.systemLanguage == SystemLanguage.Italian) {
				(GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ()).language = "it";//it
			}
			else {
				(GameObject.FindGameObjectWithTag ("Player").GetComponent<No_mouse> ()).language = "en-US";//english
			}
		}

		if (time.Length==0 && sound.Length==0) {//if messages have one state, output button message and return
			if (show.transform.GetComponent<Text>()!=null){
				show.transform.GetComponent<Text> ().text = thisMan.GetTextValue (phrase [0]);
			}
			else{
				show.transform.GetComponentInChildren<Text> ().text = thisMan.GetTextValue (phrase [0]);}
			if (show.GetComponent<Animator> () && show.GetComponent<Animator> ().GetParameter (0).name == "PopUp") {
				show.GetComponent<Animator> ().SetBool ("PopUp", true);
			}

		}
		else {

			// The loop also ends early once this component is disabled.
			for (int i = 0; i < phrase.Length && this.GetComponent<Outputtext>().enabled; i++) {//for each phrase
				iterator = i;//remeber where we are
				// A missing or null clip skips playback. With no times set, the wait below then
				// uses whatever clip was last assigned to the AudioSource.
				if (sound.Length>i && sound[i] != null){
					transform.GetComponent<AudioSource> ().clip = sound [i];
					transform.GetComponent<AudioSource> ().Play ();
				
				}

				if (!isTextMesh){//setting text
					show.transform.GetComponentInChildren<Text> ().text = thisMan.GetTextValue (phrase [i]);
					if (show.GetComponent<Animator> () && show.GetComponent<Animator> ().GetParameter (0).name == "PopUp") {
						show.GetComponent<Animator> ().SetBool ("PopUp", true);}
				}
				else {
					// The panel is cleared, then the phrase is typed one letter at a time, 0.07 s
					// per letter and 0.3 s after '.', '!' or '?'. For "Hi." that adds up to
					// 0.07 + 0.07 + 0.3 = 0.44 s.
					if (show.transform.GetComponent<TextMesh>()){
						show.transform.GetComponent<TextMesh> ().text = string.Empty;}
					else {
						show.transform.GetComponent<Text> ().text = string.Empty;}
					for (int j = 0; j < thisMan.GetTextValue (phrase [i]).Length; j++) { //typing 
						if (show.transform.GetComponent<TextMesh>()){
							show.transform.GetComponent<TextMesh> ().text = show.transform.GetComponent<TextMesh> ().text + (thisMan.GetTextValue (phrase [i])[j]).ToString ();}
						else {
							show.transform.GetComponent<Text> ().text = show.transform.GetComponent<Text> ().text + (thisMan.GetTextValue (phrase [i])[j]).ToString (); }//letter by letter
							if ((thisMan.GetTextValue (phrase [i])[j]).ToString ()=="." ||  (thisMan.GetTextValue (phrase [i])[j]).ToString ()=="!" || (thisMan.GetTextValue (phrase [i])[j]).ToString ()=="?"){//pauset greater at the sentence end
								yield return new WaitForSeconds (0.3f);//wait between
							}
							else{
								yield return new WaitForSeconds (0.07f);//wait between
							}
						}




				}

				// When times are given, they override the clip length for every phrase. The extra
				// 1 s gap applies between phrases only, not after the last one.
				if (time.Length!=0){
					yield return new WaitForSeconds (time[i]);//control pause at the phrase read
					if (show.GetComponent<Animator> () && show.GetComponent<Animator> ().GetParameter (0).name == "PopUp") {
						show.GetComponent<Animator> ().SetBool ("PopUp", false);}//chrase we're ready to go
					if (i<time.Length-1){
						yield return new WaitForSeconds (1.0f);//greater pause beacuse we supposed not to show text for the player without delay
					}
				}
				else{
					yield return new WaitForSeconds(transform.GetComponent<AudioSource>().clip.length);//at the end of the sound
					if (show.GetComponent<Animator> () && show.GetComponent<Animator> ().GetParameter (0).name == "PopUp") {
						show.GetComponent<Animator> ().SetBool ("PopUp", false);}
					if (i<sound.Length-1){
						yield return new WaitForSeconds (1.0f);//grater pause
					}
				}
			
			}

			if (show.transform.GetComponentInChildren<Text>()){
				show.transform.GetComponentInChildren<Text> ().text = string.Empty;//clear text panel
			}
			else{
				show.transform.GetComponent<TextMesh>().text=string.Empty;
			}
			GameObject.FindGameObjectWithTag("Player").GetComponent<SoundCatcher>().ClearSoundCatcher();//clear sound catcher
			// The component disables itself, so re-enabling it starts the whole sequence again
			// from the first phrase.
			transform.GetComponent<Outputtext>().enabled = false; //we don't have anything to do here anymore
			if (sound.Length!=0){
				transform.GetComponent<AudioSource>().Stop();
			}


		}
		yield return null;
	}

	//control methods for sound catcher
	public void PauseText(){
		GetComponent<AudioSource> ().Pause ();
	}

	/// <summary>
	/// The text is restored one frame later, after the AudioSource has started playing again.
	/// </summary>
	public void ResumeText(){
		GetComponent<AudioSource> ().Play ();
		Invoke ("ResumeHelper", Time.deltaTime);
	}

	public void StopShowing(){
		StopCoroutine (coroutine);
	}

	/// <summary>
	/// Restores the phrase at iterator, the last one the coroutine reached, shown in full on a UI
	/// Text child; typed text goes on typing.
	/// </summary>
	void ResumeHelper(){
		if (!isTextMesh){
			show.transform.GetComponentInChildren<Text> ().text = thisMan.GetTextValue (phrase [iterator]);}
		if (show.GetComponent<Animator> ()){
			show.GetComponent<Animator>().SetBool("PopUp", true);}
	}
}
