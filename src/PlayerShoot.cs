/*
 * Fires a bullet toward whatever sits under the screen centre, with animation, sparks and sound,
 * and drives the gun's walk animation from movement input. Shooting is blocked while the gun's
 * shoot animation plays on layer 1. A hit on a non-mirror Platform stores the muzzle position and
 * surface normal there, which that platform later uses to reflect the bullet.
 */
using UnityEngine;

// выстрел
public class PlayerShoot : MonoBehaviour
{
	public GameObject gunCamera;
	public GameObject FireBall;
	public GameObject FirePos;
	public GameObject sparks;
	private GameObject shoot;
	private GameObject halo;
	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		GunShake();
		if(Input.GetButtonDown("Fire1"))
		{
			if(!gunCamera.transform.GetChild(0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(1).IsName("Gun_shoot"))
				Shoot();
		}
	}

	// метод для выстрела, создает выстрел и устанавливает цель, куда он должен долететь
	void Shoot()
	{
		gunCamera.transform.GetChild(0).GetComponent<Animator>().SetTrigger("Shoot");
		// The aim ray starts at the camera centre while the bullet spawns at FirePos, so the
		// bullet flies from the muzzle to the camera's target.
		ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2, 0));
		shoot = Instantiate(FireBall, FirePos.transform.position, FirePos.transform.rotation);
		GameObject spark = Instantiate(sparks, FirePos.transform.position + ((FirePos.transform.forward) * 0.1f), FirePos.transform.rotation);
		spark.transform.parent = FirePos.transform;
		FirePos.GetComponent<AudioSource>().Play();
		if(Physics.Raycast(ray, out hit))
		{
			shoot.GetComponent<Bullet>().destination = new Vector3(hit.point.x, hit.point.y, hit.point.z);
			shoot.GetComponent<Bullet>().is_moving = true;
			if(hit.collider.GetComponent<Platform>() != null)
			if(!hit.collider.GetComponent<Platform>().Mirror)
			{
				hit.collider.GetComponent<Platform>().sourcePoint = FirePos.transform.position;
				hit.collider.GetComponent<Platform>().hitPoint = hit.normal;
			}
		}
		else
		{
			shoot.GetComponent<Bullet>().destination = ray.GetPoint(100);
			shoot.GetComponent<Bullet>().is_moving = true;
			shoot.GetComponent<Bullet>().DestroyInfinit();
		}
	}
	void GunShake()
	{
		if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
			gunCamera.transform.GetChild(0).GetComponent<Animator>().SetBool("Walk", true);
		// This runs after the true branch, so small input such as 0.3 ends false; Walk stays true
		// only when an axis reaches ±0.5.
		if(Input.GetAxis("Horizontal") < 0.5f && Input.GetAxis("Vertical") < 0.5f && Input.GetAxis("Horizontal") > -0.5f && Input.GetAxis("Vertical") > -0.5f)
		{
			gunCamera.transform.GetChild(0).GetComponent<Animator>().SetBool("Walk", false);
		}
	}
}
