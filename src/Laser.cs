/*
 * Each frame casts a ray forward and, when the hit distance changes, resizes the LineRenderer and
 * the LaserTrigger child to match it.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start ()
	{
		ray = new Ray(transform.position, transform.forward);
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = new Ray(transform.position, transform.forward);
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.distance != GetComponent<LineRenderer>().GetPosition(1).z)
			{
				// A hit at 6 units gives centre 3 and z scale 6.
				transform.Find("LaserTrigger").transform.localPosition = new Vector3(0f, 0f, hit.distance / 2);
				transform.Find("LaserTrigger").transform.localScale = new Vector3(1f, 1f, hit.distance);
				transform.GetComponent<LineRenderer>().SetPosition(1, new Vector3(0f, 0f, hit.distance));

			}
		}
	}
}
