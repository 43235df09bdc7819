/*
 * Each frame, turns the camera a little toward the object tagged "Player", found once in Awake.
 * The Slerp factor is deltaTime × 2, so at 60 fps it covers about 3% of the remaining angle per
 * frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	
	private Transform playerPos;
	private Quaternion target;

	void Awake (){
		playerPos = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	void Update(){
		target = Quaternion.LookRotation (playerPos.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * 2.0f);
	}
}
