/*
 * Runs a one-time cutscene when the collider named First Person Controller enters the trigger. It
 * hides the offWhenCutScene objects at once, and after 0.07 s it disables player control and fires
 * the director Animator's Trigger. Leaving the trigger restores control and those objects, and
 * DisableCutScene then deactivates the director and this object. The remaining public methods let
 * other code switch control on with or without shooting, lower the gun, re-enable backlighting, or
 * end the game.
 */
using System.IO;
using UnityEngine;

public class StartCutScene : MonoBehaviour {

	public Animator director;
	GameObject FPS;
	public GameObject[] offWhenCutScene, onWhenCutScene; //Опрацьовка объектов активации-деактивации
	/// <summary>
	/// Once set, trigged makes every later entry ignored.
	/// </summary>
	private bool trigged;

	// Use this for initialization
	void Start () {
		FPS = GameObject.FindGameObjectWithTag ("Player");
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.name == "First Person Controller") {
			if (!trigged) {
				Invoke ("fpsOff", 0.07f);
				Invoke ("CutScene", 0.07f);
				ActivateoffWhenCutScene ();
				trigged = true;
			}
		}
	}

	/// <summary>
	/// Exit ends and disables the cutscene whether or not an entry started it here.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if (col.name == "First Person Controller") {
			EndCutScene ();
			DisableCutScene ();
		}
	}

	public void CutScene()
	{
		director.SetTrigger("Trigger");
	}

	public void EndCutScene()
	{
		// CancelInvoke drops any pending fpsOff and CutScene calls if the player leaves within
		// 0.07 s, so control is not disabled again after being restored.
		CancelInvoke ();
		fpsOn ();
		for(int i = 0;i< offWhenCutScene.Length;i++)
		{
			offWhenCutScene [i].SetActive (true);
		}


	}

	public void ActivateonWhenCutScene()
	{
		for(int i = 0;i< onWhenCutScene.Length;i++)
		{
			onWhenCutScene [i].SetActive (true);
		}
	}

	public void ActivateoffWhenCutScene()
	{
		for(int i = 0;i< offWhenCutScene.Length;i++)
		{
			offWhenCutScene [i].SetActive (false);
		}
	}

	/// <summary>
	/// fpsOff and fpsOn toggle the same player, camera and UI components. fpsOnwithoutShooting
	/// leaves PlayerShoot and backlightObject as they are.
	/// </summary>
	public void fpsOff()
	{
		GameObject.Find("Canvas").transform.Find("Sight").gameObject.SetActive(false);
		FPS.GetComponent<MouseLook> ().enabled = false;
		FPS.GetComponent<CharacterMotor> ().enabled = false;
		FPS.GetComponent<Addition_Movement> ().enabled = false;
		FPS.GetComponent<No_mouse> ().enabled = false;
		Camera.main.GetComponent<MouseLook> ().enabled = false;
		Camera.main.GetComponent<PlayerShoot> ().enabled = false;
		FPS.GetComponent<backlightObject> ().enabled = false;
		GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().enabled = false;
	}

	public void fpsOn()
	{
		GameObject.Find("Canvas").transform.Find("Sight").gameObject.SetActive(true);
		FPS.GetComponent<MouseLook> ().enabled = true;
		FPS.GetComponent<CharacterMotor> ().enabled = true;
		FPS.GetComponent<Addition_Movement> ().enabled = true;
		FPS.GetComponent<No_mouse> ().enabled = true;
		FPS.GetComponent<backlightObject> ().enabled = true;
		Camera.main.GetComponent<MouseLook> ().enabled = true;
		Camera.main.GetComponent<PlayerShoot> ().enabled = true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().enabled = true;
	}

	public void fpsOnwithoutShooting()
	{
		GameObject.Find("Canvas").transform.Find("Sight").gameObject.SetActive(true);
		FPS.GetComponent<MouseLook> ().enabled = true;
		FPS.GetComponent<CharacterMotor> ().enabled = true;
		FPS.GetComponent<Addition_Movement> ().enabled = true;
		FPS.GetComponent<No_mouse> ().enabled = true;
		Camera.main.GetComponent<MouseLook> ().enabled = true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().enabled = true;
	}

	public void GunOff()
	{
		Camera.main.GetComponentInChildren<Animator> ().SetBool ("gunOff", true);
	}

	public void CameraOn()
	{
		FPS.GetComponent<backlightObject> ().enabled = true;
	}

	/// <summary>
	/// Restores the offWhenCutScene objects and deactivates this trigger object without touching
	/// the director, so the cutscene can no longer fire.
	/// </summary>
	public void SetStartOff()
	{
		for(int i = 0;i< offWhenCutScene.Length;i++)
		{
			offWhenCutScene [i].SetActive (true);
		}
		this.gameObject.SetActive (false);
	}

	public void DisableCutScene()
	{
		director.gameObject.SetActive (false);
		this.gameObject.SetActive (false);
	}
		
	/// <summary>
	/// Deletes player.dat from persistentDataPath if it exists and shows the loading icon and
	/// Panel. It then unpauses audio and loads scene index 0 asynchronously.
	/// </summary>
	public void EndGame()
	{
		GameObject.Find ("First Person Controller").GetComponent<No_mouse> ().enabled = false;
		GameObject.Find ("First Person Controller").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("First Person Controller").GetComponent<AudioSource> ().enabled = false;
		Camera.main.GetComponent<PlayerShoot> ().enabled = false;
		if (File.Exists (Application.persistentDataPath + "/player.dat")) {
			File.Delete(Application.persistentDataPath + "/player.dat");
		}
		GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<CharacterMotor>().enabled = false;
		Camera.main.GetComponent<CameraFade> ().enabled = false;
		GameObject.Find("Canvas").GetComponent<Loading_icon>().forever = true;
		GameObject.Find("Canvas").GetComponent<Loading_icon>().enabled = true;
		GameObject.Find ("Canvas").transform.Find("Panel").gameObject.SetActive(true);
		AudioListener.pause = false;
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (0);
	}
}
