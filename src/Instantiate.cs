/*
 * On Fire1, spawns a copy of FireBall at FirePos, pushes it along FirePos's forward axis and
 * removes it 1.5 seconds later.
 */
using UnityEngine;

public class Instantiate : MonoBehaviour {

    public GameObject FireBall;
    public GameObject FirePos;
    /// <summary>
    /// Holds only the most recent copy; earlier copies still expire on their own timers.
    /// </summary>
    private GameObject shoot;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetButtonDown("Fire1"))
        {

            shoot = Instantiate(FireBall, FirePos.transform.position, FirePos.transform.rotation) as GameObject;
            shoot.GetComponent<Rigidbody>().AddForce(FirePos.transform.forward * 500);
            Destroy(shoot, 1.5f);
        }

	}
}
