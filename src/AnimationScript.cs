using UnityEngine;

/// <summary>
/// Moves its object to the start position plus offset while i is true, or back to the start
/// position while i is false, and disables itself on arrival. Triggers flip i and enable it.
/// </summary>
public class AnimationScript : MonoBehaviour {

	public Vector3 offset;
	public float speed = 1f;
	[HideInInspector]
	public bool i;
	private Vector3 startPosition;

	void Awake () {
		startPosition = transform.position;
	}

	void Update () {
		Vector3 target = i ? startPosition + offset : startPosition;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (transform.position == target)
		{
			enabled = false;
		}
	}
}
