/*
 * Redirects bullets: a mirror sends them along its own forward axis, and any other platform
 * reflects the incoming path about the stored surface normal. Each cast also gives the next
 * non-mirror platform it hits the source point and normal it will need.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
	public bool Mirror;
	public bool isCheck;
	public Material Lamps_ON;
	private Material Lamps_OFF;
	private Ray ray;
	private RaycastHit hit;
	[HideInInspector]
	public Vector3 sourcePoint;
	[HideInInspector]
	public Vector3 hitPoint;
	[HideInInspector]
	public bool wasCheck = false;

	// Use this for initialization
	void Start ()
	{
		// Only checkpoint platforms cache the lamp material they start with, which setNull
		// restores.
		if(isCheck)
			Lamps_OFF = transform.Find("Lamps").GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public Vector3 setDestinationMirror(Vector3 point, GameObject bullet)
	{
		ray = new Ray(point, transform.forward);
		bullet.GetComponent<Bullet>().reCast = false;
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.GetComponent<Platform>() != null)
			{
				if(!hit.collider.GetComponent<Platform>().Mirror)
				{
					hit.collider.GetComponent<Platform>().sourcePoint = point;
					hit.collider.GetComponent<Platform>().hitPoint = hit.normal;
				}
			}
			return hit.point;
		}
		bullet.GetComponent<Bullet>().DestroyInfinit();
		// With nothing hit, the bullet is told to self-destroy and flies to a point 100 units
		// away.
		return ray.GetPoint(100);
	}
	public Vector3 setDestinationPlatform(Vector3 point, GameObject bullet)
	{
		ray = new Ray(sourcePoint, (point - sourcePoint));
		// hitPoint holds a normal; for example, incoming (1,0,0) against normal (-1,0,0) reflects
		// to (-1,0,0).
		ray.direction = Vector3.Reflect(ray.direction, hitPoint);
		ray = new Ray(point, ray.direction);
		bullet.GetComponent<Bullet>().reCast = false;
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.GetComponent<Platform>() != null)
			{
				if(!hit.collider.GetComponent<Platform>().Mirror)
				{
					hit.collider.GetComponent<Platform>().sourcePoint = point;
					hit.collider.GetComponent<Platform>().hitPoint = hit.normal;
				}
			}
			return hit.point;
		}
		bullet.GetComponent<Bullet>().DestroyInfinit();
		return ray.GetPoint(100);
	}
	/// <summary>
	/// The wasCheck value set here and in setCheck is what Reciever.CheckEnd tests.
	/// </summary>
	public void setNull()
	{
		wasCheck = false;
		transform.Find("Lamps").GetComponent<MeshRenderer>().material = Lamps_OFF;
	}
	public void setCheck()
	{
		wasCheck = true;
		transform.Find("Lamps").GetComponent<MeshRenderer>().material = Lamps_ON;
	}
}
