/*
 * A serializable snapshot of game state. It holds the level number, the first-person position and
 * rotation as separate float components, and per-object child transforms, elevator positions,
 * trigger, task and rigidbody flags, and door names. Every array has a fixed capacity of 80 slots,
 * allocated by its initializer, so index 80 or above throws IndexOutOfRangeException. Unwritten
 * slots stay 0, false or null.
 */
using UnityEngine;
[System.Serializable]
class PlayerData{
	public int lvl_number;
	public float FPS_pos_x;
	public float FPS_pos_y;
	public float FPS_pos_z;

	public float FPS_rot_x;
	public float FPS_rot_y;
	public float FPS_rot_z;

	public float[] child_pos_x = new float[80];
	public float[] child_pos_y = new float[80];
	public float[] child_pos_z = new float[80];
	
	public float[] child_rot_x = new float[80];
	public float[] child_rot_y = new float[80];
	public float[] child_rot_z = new float[80];	

	public float[] child_scale_x = new float[80];
	public float[] child_scale_y = new float[80];
	public float[] child_scale_z = new float[80];	

	public float[] elev_pos_x = new float[80];
	public float[] elev_pos_y = new float[80];
	public float[] elev_pos_z = new float[80];
	public bool[] elev_trig = new bool[80];
	public bool[] trigger_active = new bool[80];
	public bool[] trigger_once = new bool[80];
	public bool[] iter_active = new bool[80];
	public bool[] trigged = new bool[80];
	public bool[] rigidbody = new bool[80];
	public bool[]active_tasks = new bool[80];
	public bool[]removed_tasks = new bool[80];
	/// <summary>
	/// Entries default to null until assigned.
	/// </summary>
	public string[] door_name = new string[80];

}
