/*
 * Kills the Player on contact and plays a sound, then lets any key press reload through the
 * Player's Autosave; leaving clears the Player's damageHealth flag.
 */
using UnityEngine;

public class LaserTrigger : MonoBehaviour
{
	bool load = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.anyKeyDown && load)
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<Autosave>().LoadStart();
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			col.GetComponent<PlayerStats>().Kill();
			load = true;
			GetComponent<AudioSource>().Play();
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			col.GetComponent<PlayerStats>().damageHealth = false;
		}
	}
}
