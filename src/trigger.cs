using UnityEngine;

/// <summary>
/// Per-item interaction settings; the crosshair script reads these when the player presses the
/// interact button on an object tagged Iter.
/// </summary>
public class Trigger : MonoBehaviour {

	public bool		Enabled;
	public bool		Hint;
	public byte		Add_Task;
	public bool		DestroyCallingObject;
	public bool		Switch_BackL_once;

	public int		less_of_cond_obj = 0;
	public GameObject[]		condition_objects;
	public options[]			objects;


	[HideInInspector]
	public bool		trigged = false;
}
