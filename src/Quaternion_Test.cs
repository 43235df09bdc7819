/*
 * Slides target sideways with the Horizontal axis at up to 4 units per second and keeps this
 * object turned to face it.
 */
using UnityEngine;

public class Quaternion_Test : MonoBehaviour {

    public GameObject target;

    void Start () {
	
	}
	
	void Update ()
    {
        target.transform.Translate(Input.GetAxis("Horizontal") * 4 * Time.deltaTime, 0, 0);
        transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
	}
}
