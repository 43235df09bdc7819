/*
 * Reloads the current scene when this object lands after a long drop, judged by a downward ray
 * each frame.
 */
using UnityEngine;

public class Raycasr_test : MonoBehaviour {

    private bool dead = false;

    void Update()
    {

        Ray vis = new Ray(transform.position, -transform.up);
        RaycastHit hit;
        Physics.Raycast(vis, out hit);

        // Being more than 15 units above the ground arms the fall.
        if (hit.distance > 15 && !dead)
        {
            dead = true;
        }

        // Once armed, coming within 1.09 units of the ground counts as landing.
        if (dead && (hit.distance < 1.09))
        {
            Debug.Log("dead");
            Application.LoadLevel(Application.loadedLevelName);
        }

    }
}
