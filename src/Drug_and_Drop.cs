/*
 * Lets the player pick up, carry, rotate and throw objects tagged "Cube" under the screen centre,
 * and fires a Trigger's actions when such an object is picked up. FixedUpdate raycasts each step,
 * and a hit while the "Iteract" axis is held starts a grab that slows the CharacterMotor by a
 * mass-based amount. Grab then moves the object each step until a release, a throw or a collision
 * calls NotGrab to restore physics and speed. The hit field is shared: ToInteract and Iter read it
 * right after the pickup raycast fills it, and Grab's downward cast overwrites it.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class Drug_and_Drop : MonoBehaviour {

	public float distance;
	[HideInInspector]public RaycastHit hit;
	public bool grab;
	private GameObject grabbedObject;
	private CharacterMotor motor;
	private float oldSpeed;
	private float grabbedObjectSize;
	private bool Kleschik;
	private bool canGrab=true;
	private bool condition=true;
	private int j;

	void Start () {
		motor = GetComponent<CharacterMotor>();
		// Only the forward speed is recorded; NotGrab sets all three speed limits back to this one
		// value.
		oldSpeed = motor.movement.maxForwardSpeed;
	}
	void FixedUpdate () {
		Ray raycast = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2, 0));
		// Release is checked before Grab so letting go of the key drops the object in the same
		// physics step, and ends a throw's hold so the next pickup is carried.
		if(Input.GetAxis("Iteract")== 0){ 
			Kleschik = false;
			if(grab) NotGrab();
		}
		if(grab){
			Grab();
		}
		if (Physics.Raycast(raycast, out hit, distance) && grab==false && canGrab ==true && Input.GetAxis("Iteract") != 0 && hit.collider.gameObject.tag == "Cube"){
			grabbedObject = hit.collider.gameObject;
            // Runs here, before any other raycast, because ToInteract and Iter read the hit field
            // this raycast just filled.
            if (hit.collider.transform.GetComponent<Trigger>() != null)
            {
                ToInteract();
            }
			grab = true;
			// The carry distance is the bounds diagonal but at least 2: a 1.2 diagonal gives 2, a
			// 3.5 diagonal gives 3.5.
			if(grabbedObject.GetComponent<Renderer>().bounds.size.magnitude < 2){
				grabbedObjectSize = 2;
			}else{
				grabbedObjectSize = grabbedObject.GetComponent<Renderer>().bounds.size.magnitude;
			}
			grabbedObject.GetComponent<Rigidbody>().freezeRotation = true;
			// Each limit drops by 0.3 per unit of mass, so a mass of 10 takes 3 off.
			motor.movement.maxForwardSpeed = motor.movement.maxForwardSpeed - 3*grabbedObject.GetComponent<Rigidbody>().mass/10;
			motor.movement.maxSidewaysSpeed = motor.movement.maxSidewaysSpeed - 3*grabbedObject.GetComponent<Rigidbody>().mass/10;
			motor.movement.maxBackwardsSpeed = motor.movement.maxBackwardsSpeed - 3*grabbedObject.GetComponent<Rigidbody>().mass/10;
		}
   }
	void Grab(){
		// A throw pushes the object along the camera's forward axis with a force of 700 and
		// releases it; Kleschik stays true until the key is let go.
		if(Input.GetAxis("Fire1") !=0){
			Kleschik = true;
			grabbedObject.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward*700);
			NotGrab();
			return;
		}
		if(Input.GetAxis("Mouse ScrollWheel") != 0){
			grabbedObject.transform.Rotate(Vector3.forward, 2000 * Time.deltaTime * Input.GetAxis("Mouse ScrollWheel"));
		}
		// With Kleschik true the object is held but not pulled. Velocity is zeroed and gravity is
		// off so only the Lerp moves it; in FixedUpdate Time.deltaTime is the fixed step, so at
		// 0.02 and mass 1 it covers 0.14 of the gap per step, while mass 0.1 gives 1.4, which Lerp
		// clamps to 1, snapping it into place.
		if(Kleschik==false){
			grabbedObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			grabbedObject.GetComponent<Rigidbody>().useGravity = false;
			grabbedObject.transform.position = Vector3.Lerp(grabbedObject.transform.position, Camera.main.transform.position + Camera.main.transform.forward * grabbedObjectSize, Time.deltaTime * 7 * (1 / grabbedObject.GetComponent<Rigidbody>().mass)); 
		}
		// Standing on any "Cube", the carried one included, drops the object; this cast reuses the
		// hit field.
		if(Physics.Raycast(transform.position, Vector3.down, out hit) && hit.collider.tag == "Cube"){
			Kleschik=true;
			NotGrab();
		}
	}
	/// <summary>
	/// Every caller checks grab first, so grabbedObject is set whenever this runs.
	/// </summary>
	void NotGrab() {
		grabbedObject.GetComponent<Rigidbody>().freezeRotation = false;
		grabbedObject.GetComponent<Rigidbody>().useGravity = true;
		grab = false;
		grabbedObject = null;
		motor.movement.maxForwardSpeed = oldSpeed;
		motor.movement.maxSidewaysSpeed = oldSpeed;
		motor.movement.maxBackwardsSpeed = oldSpeed;
	}
	/// <summary>
	/// Bumping a Cube with empty hands sets Kleschik, so a pickup right after is held without being
	/// carried; while holding, touching a Cube whose position is more than 0.4 below the player's
	/// drops the held object.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit col){
		if(col.collider.gameObject.tag == "Cube" && grab == false){
			Kleschik=true;
		}
		if(col.collider.gameObject.tag == "Cube" && grab == true){
			if(col.collider.transform.position.y < transform.position.y - 0.4f){
				Kleschik=true;
				NotGrab();
			}
		}
		// A Plank collision while holding drops the object and blocks pickups; any later collision
		// other than that case, even with the Plank while empty-handed, lifts the block.
		if(col.collider.gameObject.name=="Plank" && grab==true){
			canGrab=false;
			Kleschik=false;
			NotGrab();
		}else{
			canGrab=true;
		}
   }
    /// <summary>
    /// With less_of_cond_obj at 0, any active condition object blocks the trigger; otherwise it
    /// fails once fewer than less_of_cond_obj condition objects are inactive. For example, 4
    /// objects and a limit of 2 pass with 2 active and fail with 3 active. An empty list always
    /// passes.
    /// </summary>
    void ToInteract()
    {
        condition = true;
		j = 0;
		if(hit.collider.GetComponent<Trigger>().condition_objects.Length > 0){
			foreach(GameObject go in hit.collider.GetComponent<Trigger>().condition_objects){
				if(go.activeSelf){
                    if (hit.collider.GetComponent<Trigger>().less_of_cond_obj == 0)
                    {
                        condition = false;
                    }
                    else
                    {
						j++;
	                    if (hit.collider.GetComponent<Trigger>().condition_objects.Length-j < hit.collider.GetComponent<Trigger>().less_of_cond_obj){
                            condition = false;
                        }
                    }					
                }
			}
		}
        if (condition == true && hit.collider.GetComponent<Trigger>().Switch_BackL_once == true)
            hit.collider.GetComponent<Trigger>().trigged = true;
        Iter();
    }
    /// <summary>
    /// Applies each options entry of the picked-up object's Trigger in list order, each to its own
    /// ObjectToTrig, and does nothing when ToInteract left condition false.
    /// </summary>
    void Iter()
    {
        if (condition == true)
        {
			foreach (options o in hit.transform.GetComponent<Trigger>().objects)
			{
				if(o.Iter_Active_ON == true && o.ObjectToTrig.GetComponent<Trigger>().Enabled == false){
					o.ObjectToTrig.GetComponent<Trigger>().Enabled = true;
				}
				if(o.Iter_Active_OFF == true && o.ObjectToTrig.GetComponent<Trigger>().Enabled == true){
					o.ObjectToTrig.GetComponent<Trigger>().Enabled = false;
				}
				// Each sound stops whatever that source was playing, so when several entries carry
				// sounds only the last one is heard.
				if(o.IterSound != null){
					if(hit.transform.GetComponent<AudioSource>() != null){
						hit.transform.GetComponent<AudioSource>().Stop();
						hit.transform.GetComponent<AudioSource>().clip = o.IterSound;
						hit.transform.GetComponent<AudioSource>().loop = false;
						hit.transform.GetComponent<AudioSource>().Play();
					}else{
						transform.GetComponent<AudioSource>().Stop();
						transform.GetComponent<AudioSource>().volume = 0.7f;
						transform.GetComponent<AudioSource>().clip = o.IterSound;
						transform.GetComponent<AudioSource>().loop = false;
						transform.GetComponent<AudioSource>().Play();
					}
				}
				if (o.Animate != null)
				{
					if (o.ObjectToTrig.GetComponent<AnimationScript>() != null)
					{
						o.ObjectToTrig.GetComponent<AnimationScript>().i = !o.ObjectToTrig.GetComponent<AnimationScript>().i;
						o.ObjectToTrig.GetComponent<AnimationScript>().enabled = true;
					}
					else
					{
						o.ObjectToTrig.gameObject.GetComponent<Animation>().Play(o.Animate.name);
					}
				}
				if (o.RigidBody)
				{
					o.ObjectToTrig.transform.GetComponent<Rigidbody>().isKinematic = false;
				}
				if (o.Ouputtext)
				{
					o.ObjectToTrig.transform.GetComponent<Outputtext>().enabled = true;
				}
				if (o.Noting)
				{
					Camera.main.transform.GetComponent<Blur>().enabled = true;
					o.ObjectToTrig.transform.GetComponent<Terminal>().enabled = true;
				}
                if (o.ToSetActive_ON==true && o.ObjectToTrig.activeSelf == false)
                {
					o.ObjectToTrig.gameObject.SetActive(true);
                }
				if (o.ToSetActive_OFF==true && o.ObjectToTrig.activeSelf == true)
                {
					o.ObjectToTrig.gameObject.SetActive(false);
                }
				if(o.Door_Lock){
					o.ObjectToTrig.GetComponent<LockDoor>().Lock();
				}
                // Checked inside the loop, so the object is deactivated on the first entry; hit
                // still holds its transform, so later entries keep reading its Trigger.
                if (hit.transform.GetComponent<Trigger>().DestroyCallingObject)
                {
                    hit.transform.gameObject.SetActive(false);
                }
				// Task numbers index the No_mouse arrays on "First Person Controller", and 0 means
				// no task; a removed task is never re-added, but Alarm fires either way.
				if(o.Add_Task != 0){
					if(GameObject.Find("First Person Controller").GetComponent<No_mouse>().removed_tasks[(int)o.Add_Task] == false){
						GameObject.Find("First Person Controller").GetComponent<No_mouse>().active_tasks[(int)o.Add_Task] = true;
					}
					GameObject.Find("Canvas").transform.Find("Task").transform.GetComponent<Animator>().SetTrigger("Alarm");
				}
				if(o.Remove_Task != 0){
					GameObject.Find("First Person Controller").GetComponent<No_mouse>().active_tasks[(int)o.Remove_Task] = false;
					GameObject.Find("First Person Controller").GetComponent<No_mouse>().removed_tasks[(int)o.Remove_Task] = true;
					GameObject.Find("Canvas").transform.Find("Task").transform.GetComponent<Animator>().SetTrigger("Alarm");
				}
				if(o.Check_Note_Ach){
					o.ObjectToTrig.transform.GetComponent<Ach_Noting>().checkNotes();
				}

            }
        }
    }
}
