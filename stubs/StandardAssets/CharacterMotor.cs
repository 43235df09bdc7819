// Replacement of Unity's Standard Assets CharacterMotor: moves the CharacterController by the input direction at the movement speeds.
using System;
using UnityEngine;

[Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed = 6f;
	public float maxSidewaysSpeed = 6f;
	public float maxBackwardsSpeed = 6f;
}

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public Vector3 inputMoveDirection = Vector3.zero;

	void Update()
	{
		Vector3 local = transform.InverseTransformDirection(inputMoveDirection);
		float forward = local.z * (local.z >= 0f ? movement.maxForwardSpeed : movement.maxBackwardsSpeed);
		Vector3 velocity = transform.TransformDirection(new Vector3(local.x * movement.maxSidewaysSpeed, 0f, forward));
		GetComponent<CharacterController>().Move(velocity * Time.deltaTime);
	}
}
