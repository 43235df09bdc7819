/*
 * Logs a message whenever this object's collider starts touching another.
 */
using UnityEngine;

public class OnCollision : MonoBehaviour {
    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Debug");
    }
}
