using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Drives the menu panels through Animator bools on the "Menu" object, and every handler looks up
/// its targets by name or tag at call time. Renaming a panel, button or the "UI_SOUND" object in
/// the scene breaks these lookups with a null reference.
/// </summary>
public class Menu : MonoBehaviour {

	public GameObject settings;//settings prefab
	public GameObject Main;//main menu prefab
	private GameObject player;//player gameobject
	int quality; //graphic quality

	
	void Start () {
		if (Application.loadedLevelName=="Menu"){
			AudioListener.pause=false;}//unpausing menu music
	
	}
		

	void Update () {
		
	}

	/// <summary>
	/// Looks up the player on each enable because it may not exist yet at Start. With no object
	/// tagged Player, this throws.
	/// </summary>
	void OnEnable() {
		//find player, that wasn't loaded at Start()
		player = (GameObject.FindGameObjectWithTag("Player")).gameObject;
	}

	public void Open_Episodes(){
		//open menu, where user can select episodes
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("New_Game", true);//set comand to animator
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//play sound
		(GameObject.Find("Menu").transform.Find("NEW_GAME_PANEL").transform.Find("NO").GetComponent<Button>()).Select();//highlightn button
	}

	public void Return(){
		//back to main menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("New_Game", false);//going back animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();
		(GameObject.Find("Menu").transform.Find("Main").transform.Find("Game").GetComponent<Button>()).Select();
			

	}

	public void Return_opt(){
		//back to main menu from the options
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Option", false);
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();
		(GameObject.Find("Menu").transform.Find("Main").transform.Find("Game").GetComponent<Button>()).Select();


	}

	public void Return_game_opt(){
		//return from game settings in menu to the options menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Game_opt", false);
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();
		(GameObject.Find("Menu").transform.Find("Options").transform.Find("Game").GetComponent<Button>()).Select();

	}

	public void Return_game_opt_2(){
		//return from graphic settings in menu to the options menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Graphic", false);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound
		(GameObject.Find("Menu").transform.Find("Options").transform.Find("Game").GetComponent<Button>()).Select();//highlighting button
		(GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>()).apply_setings();//reset mouse setings

	}

	public void Return_game_opt_3(){
		//return from sound settings in menu to the options menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Sound", false);
		(GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>()).apply_setings();
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();
		(GameObject.Find("Menu").transform.Find("Options").transform.Find("Game").GetComponent<Button>()).Select();
	}

	public void Return_game_opt_4(){
		//return from controlls settings in menu to the options menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Controls", false);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound

		(GameObject.Find("Menu").transform.Find("Options").transform.Find("Game").GetComponent<Button>()).Select();//highlighting button
	}

	public void StartLevel(){

		AudioListener.pause=false; //unpausing game
		// Turning off the EventSystem blocks further clicks while the scene loads.
		GameObject.Find("EventSystem").gameObject.SetActive(false);//disabling menu interation
		(GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>()).additional=0.0f;//beginning of the game
		(GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>()).Save_options();//save mouse setings to new file
		// Deletes the saved player state so the new game starts without checkpoint data.
		File.Delete(Application.persistentDataPath + "/player.dat");
		// From the menu scene, the level loads asynchronously with the loading icon running. From
		// inside a level, it loads directly.
		if (Application.loadedLevelName=="Menu"){
			Application.LoadLevelAsync("Level_1");//level laoding with loading screen
			GameObject.Find("Menu").GetComponent<Loading_icon>().forever=true;//anination for loading label
			GameObject.Find("Menu").GetComponent<Loading_icon>().enabled=true;
		}
		else{
			Application.LoadLevel("Level_1");//loading game from the menu
		}
	}

	public void MainMenu(){
		AudioListener.pause=false; //unpause menu music
		GameObject.Find("EventSystem").gameObject.SetActive(false);//disabling menu interation
		Time.timeScale=1;//normal time if player was in an other menu
		SceneManager.LoadSceneAsync("Menu");//load menu
		GameObject.Find("Menu").GetComponent<Loading_icon>().forever=true;//animation for loading label
		GameObject.Find("Menu").GetComponent<Loading_icon>().enabled=true;
	}

	public void Open_Options(){
		//openitg options menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Option", true);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sounfd
		(GameObject.Find("Menu").transform.Find("Options").transform.Find("Game").GetComponent<Button>()).Select();//highlighting button
	}

	public void Open_Graphic(){
		//opening graphic menu
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Graphic", true);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound
		(GameObject.Find("Menu").transform.Find("Graphic_setings").transform.Find("Back").GetComponent<Button>()).Select();//highlighting button
	}

	public void Open_Game_opt(){
		//opening gamr settings
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Game_opt", true);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound
		(GameObject.Find("Menu").transform.Find("Game_settings").transform.Find("Back").GetComponent<Button>()).Select();//highlighting button

	}

	public void Open_Sound(){
		//opening sound settings
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Sound", true);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound
		(GameObject.Find("Menu").transform.Find("Sound").transform.Find("Back").GetComponent<Button>()).Select();//highlighting button
	}

	public void Open_Controls(){
		//opening controls settings
		GameObject.Find("Menu").GetComponent<Animator>().SetBool("Controls", true);//animation
		GameObject.Find("UI_SOUND").GetComponent<AudioSource>().Play();//sound
		(GameObject.Find("Menu").transform.Find("Controls").transform.Find("Back").GetComponent<Button>()).Select();//highlighting buttons

	}

	public void Open_Settings(){
	
		// An open dropdown list is destroyed first so it does not stay over the settings panel.
		if (GameObject.Find ("Dropdown List")) {
			Destroy (GameObject.Find ("Dropdown List"));//closing dropdown
		}
		settings.SetActive (true);//opening prefab

		// The graphics value stored in the file is a quality level index (0, 3 or 5), while the
		// dropdown uses positions 0, 1 and 2. Any other stored level leaves the dropdown
		// unchanged.
		if (File.Exists("Data\\Options.xml")){//reading setings from the file
			XmlTextReader textReader = new XmlTextReader ("Data\\Options.xml");
			textReader.XmlResolver = null;

			// Only the Graphics element is read here. The Language element written by Apply_qual
			// is skipped.
			while (textReader.Read ()) {
				if (textReader.IsStartElement("Graphics") && !textReader.IsEmptyElement) {
					quality=XmlConvert.ToInt32(textReader.ReadString());
					if (quality==0){
						GameObject.Find("Dropdown").GetComponent<Dropdown> ().value=0;//apply to button
					}
					if (quality==3){
						GameObject.Find("Dropdown").GetComponent<Dropdown> ().value=1;//apply to button
					}
					if (quality==5){
						GameObject.Find("Dropdown").GetComponent<Dropdown> ().value=2;//apply to button
					}
				}
			}

			textReader.Close ();
		}
	}

	public void Exit(){
		Application.Quit();//exit from the game
	}




	/// <summary>
	/// Reloading a checkpoint sets additional to 1 before saving the options, while StartLevel sets
	/// it to 0. This flag records whether the game began from the start.
	/// </summary>
	public void Last_Checkpoint(){
		// Restores normal time before loading, since the pause menu may have stopped it.
		Time.timeScale=1;
		GameObject.Find("Menu").SetActive(false);
		GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().Canvas_main.SetActive(true);
		GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().additional=1.0f;//marling if game is started from the beginning or not
		GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().Save_options();
		GameObject.FindGameObjectWithTag("Player").GetComponent<Autosave>().LoadStart();
	}

	/// <summary>
	/// Each dropdown position maps to one quality level and one image-effect set: 0 is level 0, 1
	/// is level 3, 2 is level 5. Only position 2 turns on fog, motion blur, ambient occlusion,
	/// antialiasing and sun shafts.
	/// </summary>
	public void Apply_qual(){
		//appling graphics settings
		if (GameObject.Find ("Dropdown List")) {
			Destroy (GameObject.Find ("Dropdown List"));//closing dropdown selection
		}
		if (GameObject.Find ("Dropdown").GetComponent<Dropdown> ().value == 0) {
			QualitySettings.SetQualityLevel (0, true);//low
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled=false;
			RenderSettings.fog=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled=false;
		}

		if (GameObject.Find ("Dropdown").GetComponent<Dropdown> ().value == 1) {
			QualitySettings.SetQualityLevel (3, true);//med
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled=false;
			RenderSettings.fog=false;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled=false;
		}

		if (GameObject.Find ("Dropdown").GetComponent<Dropdown> ().value == 2) {
			QualitySettings.SetQualityLevel (5, true);//high
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled=true;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled=true;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled=true;
			RenderSettings.fog=true;
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled=true;
		}

		//write setings to file
		XmlDocument xmlDoc = new XmlDocument ();
		XmlNode rootNode = xmlDoc.CreateElement ("Information");
		xmlDoc.AppendChild (rootNode);

		XmlNode lan = xmlDoc.CreateElement ("Language");
		lan.InnerText = "en-US";
		rootNode.AppendChild (lan);

		XmlNode qua = xmlDoc.CreateElement ("Graphics");
		// Stores the level that is active after the change, not the dropdown position, so
		// Open_Settings has to map it back.
		qua.InnerText = XmlConvert.ToString (QualitySettings.GetQualityLevel ());
		rootNode.AppendChild (qua);

		// Overwrites the whole file with Language fixed to "en-US". Any language value previously
		// saved in this file is replaced.
		xmlDoc.Save ("Data\\Options.xml");

	}

	/// <summary>
	/// Runs after every scene load. Any scene other than index 0 destroys the existing "First
	/// Person Controller".
	/// </summary>
	void OnLevelWasLoaded(int level){//loading time
	
		AudioListener.pause=false;//unpausing music
		if (level!=0){
			Destroy(GameObject.Find("First Person Controller"));}//reset player if level isn't menu
		Time.timeScale=1;
		Cursor.visible=true;//show cursor for menu
	}  

}
