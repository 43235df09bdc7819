using UnityEngine;

/// <summary>
/// Opens when the player enters its trigger and closes when the player leaves. door holds the
/// door's parts as children; LockDoor and Reciever swap material slot 1 on each of them.
/// </summary>
public class Automatic_door : MonoBehaviour {

	public GameObject door;
	[HideInInspector]
	public bool opened;

	void OnTriggerEnter(Collider col)
	{
		if (col.name == "First Person Controller" && !opened)
		{
			opened = true;
			GetComponent<Animator>().SetBool("Open", true);
			GetComponent<AudioSource>().Play();
		}
	}

	void OnTriggerExit(Collider col)
	{
		// A locked door is already shut and keeps opened set, so leaving does not free it again.
		if (col.name == "First Person Controller" && opened && GetComponent<Animator>().GetBool("Open"))
		{
			Close();
		}
	}

	public void Close()
	{
		opened = false;
		GetComponent<Animator>().SetBool("Open", false);
		GetComponent<AudioSource>().Play();
	}
}
