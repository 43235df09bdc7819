/*
 * Drives myObj with the arrow keys: up and down move it along its own forward axis, left and right
 * turn it around its up axis.
 */
using UnityEngine;

public class Simple_Contr : MonoBehaviour {

    public GameObject myObj;
    public float moving_speed = 5.0f;
    public float turnSpeed = 50.0f;

    void Update()
    {

        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Scaled by frame time, so the default 5 units per second is about 0.083 units per
            // frame at 60 frames per second.
            myObj.transform.Translate(Vector3.forward * moving_speed * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            myObj.transform.Translate(-Vector3.forward * moving_speed * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Turning is in degrees per second; holding both left and right cancels out.
            myObj.transform.Rotate(Vector3.up, -turnSpeed * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            myObj.transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
        }
    }
}
