/*
 * Fires a Trigger component's actions when a collider named name_col_obj enters or stays in this
 * object's trigger volume, as long as the Trigger is enabled. Both paths go through ToInteract,
 * which checks the condition objects, latches trigger_once for conditional triggers and lets Iter
 * apply the options list. A Next_Level action disables player input and starts a fade, then
 * schedules next_lvl four seconds later, which deletes the save file and loads the next scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class En_by_trig : MonoBehaviour {

	/// <summary>
	/// Compared with the entering collider's GameObject name, not its tag.
	/// </summary>
	public string name_col_obj="First Person Controller";
	[HideInInspector]public bool trigger_once;
    private bool condition = true;
	private int k;

    void OnTriggerEnter(Collider col)
    {
		if(transform.GetComponent<Trigger>().Enabled == true){
			if(col.name==name_col_obj){
				// Here DestroyCallingObject only makes the trigger one-shot. An unconditional
				// one-shot fires and latches on entry, a conditional one is left to OnTriggerStay,
				// and a repeating trigger clears the latch and fires on every entry.
				if(transform.GetComponent<Trigger>().DestroyCallingObject == true && trigger_once == false){
					if(transform.GetComponent<Trigger>().condition_objects.Length == 0){
						trigger_once=true;
			            ToInteract();
					}
				}else if(transform.GetComponent<Trigger>().DestroyCallingObject == false){
					trigger_once=false;
					ToInteract();
				}
			}
		}
    }

    /// <summary>
    /// Re-evaluates conditions every physics step while the player stays inside, so removing a
    /// condition object lets the trigger fire without leaving and re-entering; once fired, it waits
    /// for the next entry.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
		if(transform.GetComponent<Trigger>().Enabled == true){
			if(trigger_once == false){
				// Unconditional triggers never fire from here, only from OnTriggerEnter.
				if(col.name==name_col_obj && transform.GetComponent<Trigger>().condition_objects.Length > 0){
					ToInteract();
				}
			}
		}
    }

    /// <summary>
    /// Same rule as the pickup path: with less_of_cond_obj at 0 any active condition object blocks,
    /// otherwise it fails once fewer than less_of_cond_obj are inactive. So 3 objects and a limit
    /// of 1 pass with 2 active and fail with all 3 active.
    /// </summary>
    void ToInteract()
    {
        condition = true;
		k = 0;
		if(transform.GetComponent<Trigger>().condition_objects.Length > 0){
			foreach(GameObject go in transform.GetComponent<Trigger>().condition_objects){
				if(go.activeSelf){
                    if (transform.GetComponent<Trigger>().less_of_cond_obj == 0)
                    {
                        condition = false;
                    }
                    else
                    {
						k++;
	                    if (transform.GetComponent<Trigger>().condition_objects.Length-k < transform.GetComponent<Trigger>().less_of_cond_obj){
                            condition = false;
                        }
                    }					
                }
			}
		}
        // Only conditional triggers are latched here, one-shots for good and the others until the
        // next entry; unconditional one-shots were latched in OnTriggerEnter.
        if (condition == true && transform.GetComponent<Trigger>().condition_objects.Length > 0) {
            trigger_once = true;
        }
        Iter();
    }
    void Iter()
    {
        if (condition == true)
        {
			// Entries apply in list order, each to its own ObjectToTrig, with activation changes
			// made before the other actions.
			foreach(options o in transform.GetComponent<Trigger>().objects){
				if(o.ToSetActive_ON==true && o.ObjectToTrig.activeSelf == false){
					o.ObjectToTrig.gameObject.SetActive(true);
				}
				if(o.ToSetActive_OFF==true && o.ObjectToTrig.activeSelf == true){
					o.ObjectToTrig.gameObject.SetActive(false);
				}
				if(o.Iter_Active_ON == true && o.ObjectToTrig.GetComponent<Trigger>().Enabled == false){
					o.ObjectToTrig.GetComponent<Trigger>().Enabled = true;
				}
				if(o.Iter_Active_OFF == true && o.ObjectToTrig.GetComponent<Trigger>().Enabled == true){
					o.ObjectToTrig.GetComponent<Trigger>().Enabled = false;
				}
				// An Animator gets the "Default" trigger and takes precedence over AnimationScript
				// and over the legacy Animation clip named by o.Animate.
				if (o.Animate != null){
					if(o.ObjectToTrig.GetComponent<Animator>() != null){
						o.ObjectToTrig.GetComponent<Animator>().SetTrigger("Default");
					}else if (o.ObjectToTrig.GetComponent<AnimationScript>() != null){
						o.ObjectToTrig.GetComponent<AnimationScript>().i = !o.ObjectToTrig.GetComponent<AnimationScript>().i;
						o.ObjectToTrig.GetComponent<AnimationScript>().enabled = true;
					}
	                else {
	                    o.ObjectToTrig.gameObject.GetComponent<Animation>().Play(o.Animate.name);
	                }
           		}
                // PlayOneShot lets sounds from several entries overlap; with no AudioSource on
                // this object or the target, nothing plays.
                if (o.IterSound != null)
                {
                    if (transform.GetComponent<AudioSource>() != null)
                        transform.GetComponent<AudioSource>().PlayOneShot(o.IterSound);
                    else if(o.ObjectToTrig.GetComponent<AudioSource>() != null)
                        o.ObjectToTrig.GetComponent<AudioSource>().PlayOneShot(o.IterSound);
                }
                if (o.RigidBody)
                {
                    o.ObjectToTrig.transform.GetComponent<Rigidbody>().isKinematic = false;
                }
                if (o.Ouputtext)
                {
                    o.ObjectToTrig.transform.GetComponent<Outputtext>().enabled = true;
                }
                if(o.Save_Load){
                    GameObject go = GameObject.Find("First Person Controller");
					go.transform.GetComponent<Autosave>().SaveData();
                }
                if(o.Door_Lock){
					o.ObjectToTrig.GetComponent<LockDoor>().Lock();
                }
                if(o.Next_Level){
					GameObject.Find("First Person Controller").GetComponent<No_mouse>().enabled=false;
					GameObject.Find("First Person Controller").GetComponent<AudioSource>().Stop();
					GameObject.Find("First Person Controller").GetComponent<AudioSource>().enabled=false;
					// FadeOut and Invoke both get 4, the Invoke delay being in seconds, so
					// next_lvl runs four seconds after the fade starts.
					Camera.main.GetComponent<CameraFade>().FadeOut(4);
					Camera.main.GetComponent<PlayerShoot>().enabled=false;
                    Invoke("next_lvl", 4);
                }
				// As in the pickup path, removed tasks stay removed, and the Canvas Task Animator
				// gets Alarm whether or not a task was added.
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
	/// <summary>
	/// Deletes player.dat from persistentDataPath if present, disables the Player-tagged
	/// CharacterMotor and shows the Canvas loading panel. It then clears AudioListener.pause and
	/// starts loading the scene whose build index follows the current one.
	/// </summary>
	void next_lvl(){
		if(System.IO.File.Exists(Application.persistentDataPath + "/player.dat")) {
			System.IO.File.Delete(Application.persistentDataPath + "/player.dat");
		}

		GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<CharacterMotor>().enabled = false;
		Camera.main.GetComponent<CameraFade>().enabled=false;
		GameObject.Find("Canvas").GetComponent<Loading_icon>().forever=true;
		GameObject.Find("Canvas").GetComponent<Loading_icon>().enabled=true;
		GameObject.Find("Canvas").transform.Find("Panel").gameObject.SetActive(true);
		AudioListener.pause = false;
		Application.LoadLevelAsync(Application.loadedLevel+1);
	}
}
