/*
 * Drives a projectile that flies in straight segments and bounces between platforms. FixedUpdate
 * steps it toward `destination`. When it first arrives and `reCast` is still false, a forward
 * raycast picks the next target, or the bullet flies off 100 units and is destroyed two seconds
 * later. Collision callbacks ask the hit `Platform` for the next destination and record checked
 * platforms in `platforms` and `count`. A hit on a `Reciever` or any other surface spawns effects
 * and destroys the bullet. Every destroy path first calls `setNull` on each recorded platform.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet : MonoBehaviour {
	public GameObject bulletHole,sparks, FieldSparks;
	[HideInInspector]
	public Vector3 destination;
	[HideInInspector]
	public bool is_moving;
	/// <summary>
	/// Platform contacts counted across both collision callbacks; the bullet is destroyed on the
	/// 11th.
	/// </summary>
	private int collisions;
	private float lerp;
	
	private Ray ray;
	
	private RaycastHit hit;
	List<GameObject> platforms = new List<GameObject> ();
	public float speed = 1.0f;
	public string color = "blue";
	[HideInInspector]
	public int count = 0;
	[HideInInspector]
	public bool reCast = false;
	void Start () {

		
	}
	 void FixedUpdate(){
		if (is_moving){
			ToDestination ();
		}
	}
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so the bullet advances `speed` × step
	/// per physics tick. For example, speed 40 with a 0.02 s step moves it 0.8 units.
	/// </summary>
	public void ToDestination(){
		// Arrival is judged within 0.05 units, because MoveTowards stops exactly on the target but
		// the target may have been replaced since.
		if(!reCast && Vector3.Distance(transform.position, destination)<0.05f ){

			
			reCast = true;
			is_moving = false;
			

			
			
			ray = new Ray (transform.position,transform.forward);
			if(Physics.Raycast (ray, out hit)){
				// A hit at the bullet's own position would give a zero-length segment, so that
				// case leaves the bullet stopped.
				if(hit.point != transform.position){

					if(hit.collider.GetComponent<Platform>() != null || hit.collider.GetComponent<Reciever>() != null){
						destination = hit.point;
					}
					else{
						// Any other surface is not aimed at directly; the bullet heads 100 units
						// along the ray, and OnCollisionEnter handles the real impact.
						destination = ray.GetPoint (100);
					}
					
					 
					is_moving = true;
				}
			}
			else{
				// Nothing ahead: the bullet keeps flying 100 units while the delayed destroy
				// counts down.
				DestroyInfinit();
				destination = ray.GetPoint (100);
				is_moving = true;
			}
		}
		
		transform.position = Vector3.MoveTowards (transform.position,destination, Time.deltaTime * speed);
		// Keeps transform.forward pointing along travel, which the next raycast relies on.
		transform.LookAt(destination);

	}

	void OnCollisionEnter(Collision collision){
		reCast = true;
		if (collision.collider.GetComponent<Platform>() != null){

			collisions ++;

			if(collision.collider.GetComponent<Platform>().Mirror){
				// The `Platform` computes the bounce from the contact point and this bullet.
				destination = collision.collider.GetComponent<Platform> ().setDestinationMirror (collision.contacts[0].point, gameObject);

				is_moving = true;
				
				GetComponent<AudioSource>().Play();
				
			}else if(!collision.collider.GetComponent<Platform>().Mirror){
				destination = collision.collider.GetComponent<Platform> ().setDestinationPlatform (collision.contacts[0].point, gameObject);
				is_moving = true;

				GetComponent<AudioSource>().Play();

			}
			// A platform already marked `wasCheck` is cleared. An unchecked `isCheck` platform is
			// marked, remembered for later cleanup and counted.
			if(collision.collider.GetComponent<Platform>().wasCheck){
				collision.collider.GetComponent<Platform>().setNull();
			}
			else if(collision.collider.GetComponent<Platform>().isCheck){
				collision.collider.GetComponent<Platform>().setCheck();
				platforms.Add(collision.gameObject);
				count += 1;
			}
			
			if(collisions >10){
				DestroyBullet();
			}


		}else if(collision.collider.GetComponent<Reciever>()!=null){

			// A receiver colored "blue" accepts bullets of any color; otherwise the colors must
			// match, and the bullet's color is set by `Field`.
			if(collision.collider.GetComponent<Reciever>().color == color  || collision.collider.GetComponent<Reciever>().color == "blue"){
				if(collision.collider.GetComponent<Reciever>().CheckEnd(count)){
					
					collision.collider.GetComponent<Reciever>().setEnd();
					
				}
			}

			// The receiver is reset whether or not the end condition held.
			collision.collider.GetComponent<Reciever>().nullAll();




			// The effect is lifted 0.02 units off the surface along the normal and faces into it;
			// parenting makes it move with the hit object.
			GameObject spawned =  (GameObject)Instantiate ( FieldSparks, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));
			spawned.transform.parent = collision.transform;	

			DestroyBullet();


		}else{
			
			// Surfaces tagged "Transparent" or "Iter" get sparks but no bullet hole.
			if(collision.collider.gameObject.tag != "Transparent" && collision.collider.gameObject.tag != "Iter"){
			GameObject spawned =  (GameObject)Instantiate ( bulletHole, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));
			spawned.transform.parent = collision.transform;			
			
			}
			
			

			Instantiate ( sparks, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));

			DestroyBullet();
			
			
		}
	}

	/// <summary>
	/// Repeats the OnCollisionEnter handling for every physics step while contact lasts, so a
	/// lingering platform contact keeps adding to `collisions`.
	/// </summary>
	void OnCollisionStay(Collision collision){
		reCast = true;
		if (collision.collider.GetComponent<Platform>() != null){
			
			collisions ++;
			
			if(collision.collider.GetComponent<Platform>().Mirror){
				destination = collision.collider.GetComponent<Platform> ().setDestinationMirror (collision.contacts[0].point, gameObject);
				
				is_moving = true;
				
				GetComponent<AudioSource>().Play();
				
			}else if(!collision.collider.GetComponent<Platform>().Mirror){
				destination = collision.collider.GetComponent<Platform> ().setDestinationPlatform (collision.contacts[0].point, gameObject);
				is_moving = true;
				
				GetComponent<AudioSource>().Play();
				
			}
			if(collision.collider.GetComponent<Platform>().wasCheck){
				collision.collider.GetComponent<Platform>().setNull();
			}
			else if(collision.collider.GetComponent<Platform>().isCheck){
				collision.collider.GetComponent<Platform>().setCheck();
				platforms.Add(collision.gameObject);
				count += 1;
			}
			
			if(collisions >10){
				DestroyBullet();
			}
			
			
		}else if(collision.collider.GetComponent<Reciever>()!=null){
			
			if(collision.collider.GetComponent<Reciever>().color == color  || collision.collider.GetComponent<Reciever>().color == "blue"){
				if(collision.collider.GetComponent<Reciever>().CheckEnd(count)){
					
					collision.collider.GetComponent<Reciever>().setEnd();
					
				}
			}
			
			collision.collider.GetComponent<Reciever>().nullAll();
			
			
			
			
			GameObject spawned =  (GameObject)Instantiate ( FieldSparks, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));
			spawned.transform.parent = collision.transform;	
			
			DestroyBullet();
			
			
		}else{
				if(collision.collider.gameObject.tag != "Transparent" && collision.collider.gameObject.tag != "Iter"){

			GameObject spawned =  (GameObject)Instantiate ( bulletHole, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));
		
			spawned.transform.parent = collision.transform;			
			
			}
			Instantiate ( sparks, collision.contacts[0].point + collision.contacts[0].normal * 0.02f,  Quaternion.LookRotation(- collision.contacts[0].normal));
			
			DestroyBullet();
			
			
		}




	}
	/// <summary>
	/// Used when the forward raycast finds nothing. It releases recorded platforms at once but
	/// leaves the bullet alive for 2 seconds so it visibly flies away.
	/// </summary>
	public void DestroyInfinit(){
		if(platforms.Capacity != 0){
			foreach(GameObject platform in platforms){
				platform.GetComponent<Platform>().setNull();
			}
			
		}
		
		Destroy(gameObject,2.0f);
		
		
		
	}
	public void DestroyBullet(){
	
		
		if(platforms.Capacity != 0){
			foreach(GameObject platform in platforms){
				platform.GetComponent<Platform>().setNull();
			}
			
		}
		
		Destroy(gameObject);
		
		
	}
}
