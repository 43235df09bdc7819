/*
 * When this character controller bumps a Cube-tagged rigidbody, it pushes it away, unless it
 * stands on a Cube, F is held, or the object is named Plank.
 */
using UnityEngine;

public class Push_test : MonoBehaviour {

    public float Force;
    private RaycastHit hit;

    void OnControllerColliderHit(ControllerColliderHit col)
    {
      
        // Casts straight down to find what this object is standing on.
        Ray visirR = new Ray(transform.position, -transform.up);
        Physics.Raycast(visirR, out hit);
        if (col.gameObject.tag == "Cube" &&
            (hit.collider == null || hit.collider.gameObject.tag != "Cube") &&
                                            !Input.GetKey(KeyCode.F) && col.gameObject.name != "Plank")
        {
            // The offset is not normalised, so a farther centre gets a stronger impulse.
            col.rigidbody.AddForce((col.transform.position - transform.position) * Force, ForceMode.Impulse);
        }
    }
}
