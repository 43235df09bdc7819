/*
 * Turns PlayerShoot on the main camera back on whenever this component is disabled, if a main
 * camera exists.
 */
using UnityEngine;

public class ShootEnabler : MonoBehaviour
{

	public ShootEnabler ()
	{
	}

	void OnDisable ()
	{
		if (Camera.main != null) {
			Camera.main.GetComponent<PlayerShoot> ().enabled = true;
		}
	}
}
