/*
 * Holds the per-object settings that backlightObject reads when an Iter-tagged object is used;
 * each options entry lists the effects applied to one target once the trigger's condition passes.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	public bool		Enabled;
	public bool		Hint;
	public byte		Add_Task;
	public bool		DestroyCallingObject;
	public bool		Switch_BackL_once;

	/// <summary>
	/// 0 means any active condition object blocks use; a higher value is how many of
	/// condition_objects must be inactive.
	/// </summary>
	public int		less_of_cond_obj = 0;
	public GameObject[]		condition_objects;
	public options[]			objects;


	[HideInInspector]
	public bool		trigged = false;
}

/// <summary>
/// One entry of Trigger.objects: what a used trigger does to ObjectToTrig.
/// </summary>
[System.Serializable]
public struct options {
	public GameObject	ObjectToTrig;
	public bool		Iter_Active_ON;
	public bool		Iter_Active_OFF;
	public AudioClip	IterSound;
	public AnimationClip	Animate;
	public bool		RigidBody;
	public bool		Ouputtext;
	public bool		Noting;
	public bool		Terminal;
	public bool		ChangeMaterial;
	public Material		Material;
	public Material		instanceMaterial;
	public bool		ToSetActive_ON;
	public bool		ToSetActive_OFF;
	public bool		Door_Lock;
	public bool		Save_Load;
	public bool		Next_Level;
	public bool		Check_Note_Ach;
	public byte		Add_Task;
	public byte		Remove_Task;
}
