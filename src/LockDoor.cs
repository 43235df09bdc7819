/*
 * Locks a door behind the player: on entry it closes the door and marks its switch material OFF,
 * then deactivates the door after one second, and obj_OFF and itself after two.
 */
using UnityEngine;

public class LockDoor : MonoBehaviour
{
	public GameObject door;
	public Material OFF;
	public GameObject obj_OFF;
	private Material[] buff;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "First Person Controller")
		{
			Lock();
		}
	}
	void ForSound()
	{
		door.SetActive(false);
	}
	void objOFF()
	{
		obj_OFF.SetActive(false);
		gameObject.SetActive(false);
	}
	public void Lock()
	{
		door.SetActive(true);
		if(door.GetComponent<Automatic_door>().opened == true)
		{
			door.GetComponent<Automatic_door>().Close();
		}
		door.GetComponent<Automatic_door>().opened = true;
		// The materials getter returns a copy, so slot 1 is swapped here and the whole array
		// assigned to every child; the first child needs at least two materials.
		buff = door.GetComponent<Automatic_door>().door.transform.GetChild(0).GetComponent<MeshRenderer>().materials;
		buff[1] = OFF;
		for(int i = 0; i < door.GetComponent<Automatic_door>().door.transform.childCount; i++)
		{
			door.GetComponent<Automatic_door>().door.transform.GetChild(i).GetComponent<MeshRenderer>().materials = buff;
		}

		Invoke("ForSound", 1f);
		Invoke("objOFF", 2f);
	}
}
