/*
 * A right mouse click toggles the Light on this same object on or off.
 */
using UnityEngine;

public class Enabling_Component : MonoBehaviour {

    void Update()
    {
        Light lt = gameObject.GetComponent<Light>();
        if (Input.GetMouseButtonDown(1)) lt.enabled = !lt.enabled;
    }
}
