using UnityEngine;

public class Test : MonoBehaviour {
	[HideInInspector]
	public Steamworks.CGameID m_GameID;  //ID приложния	

	[HideInInspector]
	public Steamworks.AppId_t appID;

	// Use this for initialization
	void Start () {

		// Sets ACH_TEST as soon as the scene starts, whenever Steam is initialized.
		if (SteamManager.Initialized) {
			Steamworks.SteamUserStats.SetAchievement ("ACH_TEST");
			
			Steamworks.SteamUserStats.StoreStats ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
