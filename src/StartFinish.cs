/*
 * Handles a level start or finish zone. Entering hides the Start_OFF objects and, for the player,
 * disables control after 0.07 s. When Finish is set, entering also fires the parent Animator's
 * Finish trigger and disables the player's AudioSource. Setting End makes Update call CheckIfEnd
 * every frame. CheckIfEnd either restores control, shows Start_OFF and hides Finish_OFF, or, when
 * Finish is set, unpauses audio and loads the Menu scene.
 */
using UnityEngine;

public class StartFinish : MonoBehaviour {
	public GameObject[] Start_OFF, Finish_OFF;
	public bool End, Finish;
	GameObject FPS;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (End) {
			CheckIfEnd ();
		}
	}

	public void CheckIfEnd()
	{
		if (!Finish) {
			fpsOn ();
			if (Start_OFF != null) {
				foreach (GameObject g in Start_OFF)
					g.SetActive (true);
			}
			if (Finish_OFF != null) {
				foreach (GameObject g in Finish_OFF)
					g.SetActive (false);
			}
		}
		if (Finish) {
			AudioListener.pause = false;
			Application.LoadLevel ("Menu");
			GameObject.Find("Iter_obj").GetComponent<Loading_icon>().forever = true;
			GameObject.Find("Iter_obj").GetComponent<Loading_icon>().enabled = true;

		}
	}

	void OnTriggerEnter(Collider col)
	{
		// Start_OFF objects are hidden for any collider, not only the player.
		if (Start_OFF != null) {
			foreach (GameObject g in Start_OFF)
				g.SetActive (false);
		}
		if (col.name == "First Person Controller") {
			Invoke ("fpsOff", 0.07f);
		}

		if (Finish) {
			this.transform.GetComponentInParent <Animator> ().SetTrigger ("Finish");
			GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<AudioSource>().enabled = false;
		}
	}

	void fpsOff()
	{
		FPS = GameObject.FindGameObjectWithTag ("Player");
		FPS.GetComponent<MouseLook> ().enabled = false;
		FPS.GetComponent<CharacterMotor> ().enabled = false;
		FPS.GetComponent<Addition_Movement> ().enabled = false;
		FPS.GetComponent<No_mouse> ().enabled = false;
		Camera.main.GetComponent<MouseLook> ().enabled = false;
	}

	void fpsOn()
	{
		FPS = GameObject.FindGameObjectWithTag ("Player");
		FPS.GetComponent<MouseLook> ().enabled = true;
		FPS.GetComponent<CharacterMotor> ().enabled = true;
		FPS.GetComponent<Addition_Movement> ().enabled = true;
		FPS.GetComponent<No_mouse> ().enabled = true;
		Camera.main.GetComponent<MouseLook> ().enabled = true;
	}

}
