/*
 * Each frame draws the LineRenderer from this object's world position to the point its forward ray
 * hits; with no hit the previous line stays.
 */
using UnityEngine;

public class LaserCursor : MonoBehaviour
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
				transform.GetComponent<LineRenderer>().SetPosition(0, new Vector3(transform.position.x, transform.position.y, transform.position.z));
				transform.GetComponent<LineRenderer>().SetPosition(1, hit.point);
		}
	}
}
