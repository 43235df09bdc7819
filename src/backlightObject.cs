/*
 * Highlights and uses objects at the screen center. Each frame a distance-limited ray outlines
 * Cube and Iter colliders and shows a localized prompt on Iter ones. On the interact button it
 * runs their Trigger: ToInteract tests the trigger's condition objects into the shared condition
 * field, then Iter applies each options entry if that test passed. A second, unlimited ray clears
 * the outline once the view rests on a collider tagged neither Cube nor Iter. ToInteract and Iter
 * read the hit field filled by that frame's raycast.
 */
using UnityEngine;
using SmartLocalization;

public class backlightObject : MonoBehaviour {

	private int			j = 0;
	private LanguageManager thisMan;

	public GameObject	Canvas;

	public Material		materialChange;

	/// <summary>
	/// Result of the distance-limited ray; ToInteract and Iter take the used object from it rather
	/// than from a parameter.
	/// </summary>
	private RaycastHit hit;
	private RaycastHit hit2;

	public float	distance;

	private GameObject copyObj;

	/// <summary>
	/// n and k record that an outline is on; both are set on the first aim at a tagged object and
	/// cleared together by the second ray.
	/// </summary>
	int		n = 0;
	bool	k = false;

	/// <summary>
	/// Outcome of the condition check in ToInteract; Iter does nothing while it is false.
	/// </summary>
	private bool condition = true;

	public GameObject FPC;

	private float	t = 1.0f;

	[HideInInspector]
	public bool i;

	void Start () {
		n = 0;
		thisMan = LanguageManager.Instance;
	}


	void Update () {
		// Both rays start at the screen center through the main camera; ray is limited to distance
		// for picking, while ray2 has no limit so looking away can clear the outline.
		Ray ray = Camera.main.ScreenPointToRay( new Vector3(Screen.width / 2, Screen.height / 2, 0));
		Ray ray2 = Camera.main.ScreenPointToRay( new Vector3(Screen.width / 2, Screen.height / 2, 0));
		if (Physics.Raycast(ray, out hit, distance))
		{	
			if (hit.collider.gameObject.tag == "Cube" || hit.collider.gameObject.tag == "Iter")
			{
				// k blocks re-outlining while it stays set, so moving straight from one tagged
				// object to another keeps the first outline.
				if (!k)
				{
					k = true;
				if (n == 0) {
						gameObject.GetComponent<OutlineController>().outliners[0].renderer = hit.collider.GetComponent<MeshRenderer>();
						gameObject.GetComponent<OutlineController>().ToOutline();
						n = 1;
						}
					}				
			}

			if (hit.collider.gameObject.tag == "Iter")
			{			
				thisMan.ChangeLanguage(gameObject.GetComponent<No_mouse>().language);		
				if ( gameObject.GetComponent<Input_device>().input_device == "keyboard")			
				{
					Canvas.transform.Find("IterInfo").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = thisMan.GetTextValue("m_05_01");		
				}
				else
				{
					Canvas.transform.Find("IterInfo").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = thisMan.GetTextValue("m_05_02");		
				}
				Canvas.transform.Find("IterInfo").transform.GetComponent<Animator>().SetBool("Play", true);
			
			}
			//Iteract With Objects
			if (hit.collider.gameObject.tag == "Iter" && Input.GetButtonDown("Iteract") && !hit.collider.GetComponent<Trigger>().trigged && !gameObject.GetComponent<Drug_and_Drop>().grab)
			{ 


				// Enabled is read before the branch below can clear it, so the later
				// condition-object check sees the state at the moment of the press.
				bool wasEnabled = hit.transform.GetComponent<Trigger>().Enabled;
				if (hit.transform.GetComponent<Trigger>().Enabled)
				{
					Canvas.transform.Find("IterInfo").transform.GetComponent<Animator>().SetBool("Play", false); 
					// A one-shot trigger is spent here, so the trigged test in the enclosing
					// condition rejects every later press.
					if (hit.collider.GetComponent<Trigger>().Switch_BackL_once) 
					{ 
					hit.collider.GetComponent<Trigger>().trigged = true; 
					hit.collider.GetComponent<Trigger>().Enabled = false; 
					} 
				
					ToInteract();
				} 
				else if (hit.transform.GetComponent<Trigger>().Hint && !hit.transform.GetComponent<Trigger>().trigged )
				 { 
					if(hit.transform.GetComponent<Outputtext>())       
						hit.transform.GetComponent<Outputtext>().enabled = true; 		    
						// Hint is cleared whether or not an Outputtext was found, so this hint
						// branch runs at most once per trigger.
						hit.transform.GetComponent<Trigger>().Hint = false; 
					
					if (hit.transform.GetComponent<Trigger>().Add_Task != 0)
					{
						// Add_Task indexes active_tasks, with 0 meaning no task; unlike the task
						// code in Iter, this path does not consult removed_tasks.
						GameObject.Find("First Person Controller").GetComponent<No_mouse>().active_tasks[hit.transform.GetComponent<Trigger>().Add_Task] = true;
    		  				GameObject.Find("Canvas").transform.Find("Task").transform.GetComponent<Animator>().SetTrigger("Alarm");
					}
				}
				
				// Only a trigger that was disabled when pressed gets here; one this press has already
				// used does not run again.
				if (!wasEnabled && hit.collider.GetComponent<Trigger>().condition_objects.Length != 0)
				{
					ToInteract();
				}
			}
		}
		
		if (Physics.Raycast(ray2, out hit2))
		{

			// A ray that hits nothing, or hits a tagged collider beyond distance, leaves the
			// outline and prompt as they are.
			if (k && hit2.collider.gameObject.tag != "Cube" && hit2.collider.gameObject.tag != "Iter")			
			{
			   	gameObject.GetComponent<OutlineController>().OutlineOff();
		        n = 0;
				k = false;
				Canvas.transform.Find("IterInfo").transform.GetComponent<Animator>().SetBool("Play", false);
    		}	
		}
		
	}
	

	void ToInteract()
	{
		condition = true;
		j = 0;
		if (hit.collider.GetComponent<Trigger>().condition_objects.Length > 0)
		{
			foreach (GameObject s in hit.collider.GetComponent<Trigger>().condition_objects)
			{
				if (s.activeSelf)
				{							
					// With less_of_cond_obj at 0 any single active condition object blocks the
					// interaction.
					if (hit.collider.GetComponent<Trigger>().less_of_cond_obj == 0) 
					{
						condition = false;			
					}
					else
					{						
						j = j + 1;
						// Otherwise at least less_of_cond_obj objects must be inactive: with 3
						// objects and a value of 2, one active object passes (3-1=2), a second
						// fails (3-2=1, below 2).
						if (hit.collider.GetComponent<Trigger>().condition_objects.Length - j < hit.collider.GetComponent<Trigger>().less_of_cond_obj)
							condition = false;
					}
				}  
			}
		}
		
		// Also reached from the disabled-trigger path in Update, where trigged has not been set
		// yet.
		if (condition && hit.collider.GetComponent<Trigger>().Switch_BackL_once) 
		{ 
			hit.collider.GetComponent<Trigger>().trigged = true; 
		}
		Iter();
	}

	void Iter()
	{
		if (condition)
		{
			
			// Each entry acts on its own ObjectToTrig, and the checks below are independent, so
			// one entry can combine several effects.
			foreach (options struct_s in hit.transform.GetComponent<Trigger>().objects)
			{
				if (struct_s.Iter_Active_ON && !struct_s.ObjectToTrig.GetComponent<Trigger>().Enabled)
				{
					struct_s.ObjectToTrig.GetComponent<Trigger>().Enabled = true;
				}

				if (struct_s.Iter_Active_OFF && struct_s.ObjectToTrig.GetComponent<Trigger>().Enabled)
				{
					struct_s.ObjectToTrig.GetComponent<Trigger>().Enabled = false;
				}

				if (struct_s.IterSound != null)
				{
					// The sound plays from the used object when it has an AudioSource, otherwise
					// from this object's own source at volume 0.7.
					if (hit.transform.GetComponent<AudioSource>() != null)
					{
						hit.transform.GetComponent<AudioSource>().Stop();
						hit.transform.GetComponent<AudioSource>().clip = struct_s.IterSound;
						hit.transform.GetComponent<AudioSource>().loop = false;
						hit.transform.GetComponent<AudioSource>().Play();
					}
					else
					{
						gameObject.GetComponent<AudioSource>().Stop();
				   		gameObject.GetComponent<AudioSource>().volume = 0.7f;
						gameObject.GetComponent<AudioSource>().clip = struct_s.IterSound;
						gameObject.GetComponent<AudioSource>().loop = false;
						gameObject.GetComponent<AudioSource>().Play();
					}
				}


				// Animate only decides that an animation runs: an Animator gets the Default
				// trigger, an AnimationScript has its i flag flipped and is enabled, and only the
				// legacy Animation path plays the clip by name.
				if (struct_s.Animate != null)
				{
					//если у объекта есть аниматор
					if (struct_s.ObjectToTrig.GetComponent<Animator>() != null)
					{
						struct_s.ObjectToTrig.GetComponent<Animator>().SetTrigger("Default");
					}
					else if (struct_s.ObjectToTrig.GetComponent<AnimationScript>() != null)
					{
						struct_s.ObjectToTrig.GetComponent<AnimationScript>().i = !struct_s.ObjectToTrig.GetComponent<AnimationScript>().i;
						struct_s.ObjectToTrig.GetComponent<AnimationScript>().enabled = true;
					}
					else
					{
						struct_s.ObjectToTrig.gameObject.GetComponent<Animation>().Play(struct_s.Animate.name);
					}
				}

				//physics
				if (struct_s.RigidBody)
					struct_s.ObjectToTrig.transform.GetComponent<Rigidbody>().isKinematic = false;
				
				//отображение текста
				if (struct_s.Ouputtext)
				{	struct_s.ObjectToTrig.transform.GetComponent<Outputtext>().enabled = true;}

				if (struct_s.Terminal)
				{	struct_s.ObjectToTrig.transform.GetComponent<Terminal>().enabled = true;}

				if (struct_s.ChangeMaterial)
				{
					// Each object switches by its own current material.
					i = struct_s.ObjectToTrig.GetComponent<Renderer>().sharedMaterial != struct_s.Material;
				if (i)				{
					struct_s.ObjectToTrig.GetComponent<Renderer>().material = struct_s.Material;
				}
				if (!i)				{
					struct_s.ObjectToTrig.GetComponent<Renderer>().material = struct_s.instanceMaterial;
				}
			}


				if (struct_s.ToSetActive_ON && !struct_s.ObjectToTrig.activeSelf)
				{				

					struct_s.ObjectToTrig.gameObject.SetActive(true);
				}

				if (struct_s.ToSetActive_OFF && struct_s.ObjectToTrig.activeSelf)
				{				

					struct_s.ObjectToTrig.gameObject.SetActive(false);
				}

				if (struct_s.Door_Lock)
				{
					struct_s.ObjectToTrig.GetComponent<LockDoor>().Lock();
				}

				//отмена выделения и необходимости работы с объектом повторно
				if (hit.transform.GetComponent<Trigger>().DestroyCallingObject)
				{
					// This sits inside the loop, so it runs once per entry and not at all when
					// objects is empty; the object is deactivated, not destroyed.
					hit.transform.gameObject.SetActive(false);
				}

				//Add tasks from struct
				if (struct_s.Add_Task != 0)
				{ 
					// A task removed earlier is not re-added, but the Task alarm still fires.
					if ( GameObject.Find("First Person Controller").GetComponent<No_mouse>().removed_tasks[struct_s.Add_Task] == false )
					{
						GameObject.Find("First Person Controller").GetComponent<No_mouse>().active_tasks[struct_s.Add_Task] = true;
					}
    		  			GameObject.Find("Canvas").transform.Find("Task").transform.GetComponent<Animator>().SetTrigger("Alarm");
				}
				
				if (struct_s.Remove_Task != 0)
				{
					GameObject.Find("First Person Controller").GetComponent<No_mouse>().active_tasks[struct_s.Remove_Task] = false;
					GameObject.Find("First Person Controller").GetComponent<No_mouse>().removed_tasks[struct_s.Remove_Task] = true;
    		  			GameObject.Find("Canvas").transform.Find("Task").transform.GetComponent<Animator>().SetTrigger("Alarm");
				}
				if (struct_s.Check_Note_Ach)
				{struct_s.ObjectToTrig.transform.GetComponent<Ach_Noting>().checkNotes();}
			}
		}
	}	
}
