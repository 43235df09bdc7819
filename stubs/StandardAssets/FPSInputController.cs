// Replacement of Unity's Standard Assets FPSInputController: hands the "Horizontal"/"Vertical" axes, turned to the player's facing, to CharacterMotor.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	void Update()
	{
		Vector3 direction = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
		GetComponent<CharacterMotor>().inputMoveDirection = transform.rotation * direction;
	}
}
