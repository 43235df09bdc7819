/*
 * Each frame picks a ray direction from the WASD keys and casts a 0.5-unit ray from below the
 * object's position. When the ray meets an object tagged "stairs", the CharacterController slope
 * limit becomes _maxSlopeLimit; when it meets anything else, the limit becomes 45.
 */
using UnityEngine;

public class ClimbStairs : MonoBehaviour {

	public float _maxSlopeLimit = 90f;

	private Vector3 raySourcePoint;
	private float controllerHeight;
	private Vector3 rayDirection;

	void Start(){
		// Read once in Start, so later scale changes do not move the ray origin.
		controllerHeight = transform.localScale.y;
	}

	void Update(){
		ChangeDirectionRay ();
		raySourcePoint = transform.position - new Vector3 (0, controllerHeight, 0);
		ForwardRayCasting ();
	}

	void ForwardRayCasting(){
		RaycastHit raycastHit;
		Ray ray = new Ray (raySourcePoint, rayDirection);
		// A miss changes nothing, so the last limit set stays in force.
		if(Physics.Raycast(ray,out raycastHit,0.5f)){
			if (raycastHit.collider.gameObject.tag != "stairs") {
				GetComponent<CharacterController> ().slopeLimit = 45f;
			}
			if (raycastHit.collider.gameObject.tag == "stairs") {
				GetComponent<CharacterController> ().slopeLimit = _maxSlopeLimit;
			}
		}
	}

	void ChangeDirectionRay(){
		if (Input.GetKey (KeyCode.W)) {
			rayDirection = transform.forward;
		}
		if (Input.GetKey (KeyCode.S)) {
			rayDirection = -transform.forward;
		}
		if (Input.GetKey (KeyCode.A)) {
			rayDirection = -transform.right;
		}
		if (Input.GetKey (KeyCode.D)) {
			rayDirection = transform.right;
		}
		// Diagonals come after the single keys and so override them; Ray normalizes the summed
		// vector, so the cast stays 0.5 long.
		if (Input.GetKey (KeyCode.W) && Input.GetKey (KeyCode.A)) {
			rayDirection = transform.forward - transform.right;
		}
		if (Input.GetKey (KeyCode.W) && Input.GetKey (KeyCode.D)) {
			rayDirection = transform.forward + transform.right;
		}
		if (Input.GetKey (KeyCode.S) && Input.GetKey (KeyCode.A)) {
			rayDirection = -transform.forward - transform.right;
		}
		if (Input.GetKey (KeyCode.S) && Input.GetKey (KeyCode.D)) {
			rayDirection = -transform.forward + transform.right;
		}
		if (!Input.anyKey) {
			rayDirection = transform.forward;
		}
	}
}
