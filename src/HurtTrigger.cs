/*
 * Kills the player on contact and plays a sound. From then on, any key press reloads through the
 * player's `Autosave.LoadStart`.
 */
using UnityEngine;

public class HurtTrigger : MonoBehaviour {
	private bool load = false;

	void Start () {
	
	}
	
	void Update () {
		if(Input.anyKeyDown && load){
			// The player is looked up again on each qualifying key press, not cached.
			GameObject.FindGameObjectWithTag("Player").GetComponent<Autosave>().LoadStart();

		}
	
	}


	void OnTriggerEnter (Collider col) {
		if(col.tag == "Player"){
			col.GetComponent<PlayerStats>().Kill();
			load = true;
			GetComponent<AudioSource>().Play();

		}
	}
}
