using UnityEngine;

public class AchByTrig : MonoBehaviour {
	public string name_col_obj = "First Person Controller";
	public string ach_name = "ACH_TEST";
	/// <summary>
	/// Grants ach_name the moment the named collider enters. Steam ignores the unlock if the
	/// achievement is already set.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.name == name_col_obj) {
			if (SteamManager.Initialized) {
				Steamworks.SteamUserStats.SetAchievement (ach_name);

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
