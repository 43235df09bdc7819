/*
 * A trigger volume that re-tints passing bullets. On entry it sets the bullet's speed to
 * `newSpeed` and applies `mat` to the bullet's renderer. It derives the bullet's color string from
 * the material name, which Bullet later compares with a receiver's color, and spawns the bullet's
 * field sparks as a child of this field.
 */
using UnityEngine;

public class Field : MonoBehaviour {
	public float newSpeed = 40.0f;
	public Material mat;
	void Start () {}
	
	void Update () {}
	void OnTriggerEnter (Collider col){
		
			if(col.GetComponent<Bullet>() != null){
			
				
				col.GetComponent<Bullet>().speed = newSpeed;
			
				if(mat.name == "Glow_low"){
					col.GetComponent<Bullet>().color = "yellow";
				}else if(mat.name == "Glow_high"){
					col.GetComponent<Bullet>().color = "red";
				}
				else{
					col.GetComponent<Bullet>().color = "blue";
				}



				// Placed 0.02 units behind the bullet along its travel direction.
				GameObject fieldSparks =  (GameObject)Instantiate (col.GetComponent<Bullet> ().FieldSparks, col.transform.position - col.transform.forward * 0.02f, col.transform.rotation);
					fieldSparks.transform.parent = transform;

				col.GetComponent<MeshRenderer>().material = mat;



				

				
			}
		
		
	}
}
