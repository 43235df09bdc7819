/*
 * Clicking this object's collider gives its material a random, fully opaque colour.
 */
using UnityEngine;

public class On_Muse_Down : MonoBehaviour {
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1);
    }
}
