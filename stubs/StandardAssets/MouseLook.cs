// Replacement of Unity's Standard Assets MouseLook: turns by "Mouse X" about the up axis and by "Mouse Y" about its own right axis.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float defaultSensY = 15f;

	void Update()
	{
		transform.rotation = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivityX, Vector3.up) * transform.rotation;
		transform.Rotate(Vector3.right, -Input.GetAxis("Mouse Y") * sensitivityY);
	}
}
