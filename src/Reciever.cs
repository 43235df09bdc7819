/*
 * Tracks a set of platforms and, once all are checked, opens its target: activates ObjToActivate,
 * shows the activated material, plays a sound and repaints a door's switch material.
 */
using UnityEngine;

public class Reciever : MonoBehaviour
{
	public GameObject[] platforms;
	public GameObject ObjToActivate;
	public Material activated;
	private Material[] buff;
	public string color = "blue";

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public bool CheckEnd(int count)
	{
		foreach(var platform in platforms)
		{
			if(platform.GetComponent<Platform>().wasCheck == false)
				return false;
		}
		// Even with all platforms checked this fails when count is short; for example, three
		// platforms with count 2 give false, and an empty list passes for any count of zero or
		// more.
		if(count < platforms.Length)
			return false;
		return true;
	}
	public void nullAll()
	{
		foreach(var platform in platforms)
		{
			platform.GetComponent<Platform>().setNull();
		}
	}
	public void setEnd()
	{
		ObjToActivate.SetActive(true);
		gameObject.GetComponent<MeshRenderer>().material = activated;
		GetComponent<AudioSource>().Play();
		if(ObjToActivate.GetComponent<Automatic_door>() != null)
		{
			buff = ObjToActivate.GetComponent<Automatic_door>().door.transform.GetChild(0).GetComponent<MeshRenderer>().materials;
			buff[1] = activated;
			for(int i = 0; i < ObjToActivate.GetComponent<Automatic_door>().door.transform.childCount; i++)
			{
				ObjToActivate.GetComponent<Automatic_door>().door.transform.GetChild(i).GetComponent<MeshRenderer>().materials = buff;
			}
		}
	}
}
