using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// A notes terminal: while enabled its panel shows, the camera is blurred and the player has no
/// control; "Fire1" closes it and gives control back.
/// </summary>
public class Terminal : MonoBehaviour {

	public GameObject panel;

	void OnEnable () {
		panel.SetActive(true);
		Camera.main.GetComponent<Blur>().enabled = true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().DisablePlayer();
	}

	void Update () {
		if (Input.GetButtonDown("Fire1"))
		{
			panel.SetActive(false);
			Camera.main.GetComponent<Blur>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<No_mouse>().EnablePlayer();
			enabled = false;
		}
	}
}
