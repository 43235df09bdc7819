/*
 * Pressing R, G or B sets this object's material colour to red, green or blue; if several keys go
 * down in one frame, the later check wins.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.R))
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.red;
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.green;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.blue;
        }
    }
}
