/*
 * Shows show while enabled and swaps its RawImage texture through icon every 0.2 seconds; without
 * forever it stops after four passes, hides show and disables itself so a later enable replays it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading_icon : MonoBehaviour {

	public Texture[] icon;
	public GameObject show;
	public bool forever = false;

	void OnEnable ()
	{
		StartCoroutine (Wait ());
	}
	
	IEnumerator Wait () 
	{
		show.SetActive (true);

		if (forever == true)
		{
			while (true) 
			{
				for (int i = 0; i < icon.Length; i++) 
				{
					show.GetComponent<RawImage>().texture = icon [i];
					yield return new WaitForSeconds (0.2f);
				}
			}
		}
		else 
		{
			// With five icons this runs 4 × 5 × 0.2 = 4 seconds.
			for (int x = 0; x < 4; x++) 
			{
				for (int i = 0; i < icon.Length; i++) 
				{
					show.GetComponent<RawImage> ().texture = icon [i];
					yield return new WaitForSeconds (0.2f);
				}
			}
		}
			
		show.SetActive (false);

		transform.GetComponent<Loading_icon> ().enabled = false;
	}

	void Awake ()
	{
		show.SetActive (false);
	}

	void Update () 
	{

	}
}
