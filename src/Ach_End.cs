/*
 * Unlocks and stores the ach_name Steam achievement when the named collider enters this trigger.
 */
using UnityEngine;

public class Ach_End : MonoBehaviour {
	public string name_col_obj = "First Person Controller";
	public string ach_name = "ACH_TEST";
	void OnTriggerEnter(Collider col)
	{
		if (col.name == name_col_obj) {
			if (SteamManager.Initialized) {
				// Any nonzero additional value on the Player's No_mouse blocks the award.
				if (GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<No_mouse> ().additional == 0) {
					Steamworks.SteamUserStats.SetAchievement (ach_name);

					Steamworks.SteamUserStats.StoreStats ();
				}
			}
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
