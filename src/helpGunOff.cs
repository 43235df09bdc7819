/*
 * On disable, clears the gunOff flag on the first Animator found on the main camera or its
 * children, if a main camera exists.
 */
using UnityEngine;

public class helpGunOff : MonoBehaviour {
    void OnDisable()
	{
		if (Camera.main) Camera.main.GetComponentInChildren<Animator>().SetBool("gunOff", false);
	}
}
