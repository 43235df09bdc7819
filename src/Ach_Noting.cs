/*
 * Awards a Steam achievement when checkNotes finds every object in obj_to_off inactive.
 */
using UnityEngine;

public class Ach_Noting : MonoBehaviour {

	public GameObject[] obj_to_off;
	bool trig;

	public string Ach_Name = "ACH_TEST";
	/// <summary>
	/// An empty array counts as all inactive, so the award is given at once.
	/// </summary>
	public void checkNotes()
	{
		trig = false;
		foreach (GameObject g in obj_to_off)
		{
			if (g.activeSelf)
				trig = true;
		}
		if (!trig) {
			if (SteamManager.Initialized) {
				Steamworks.SteamUserStats.SetAchievement (Ach_Name);

				Steamworks.SteamUserStats.StoreStats ();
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
