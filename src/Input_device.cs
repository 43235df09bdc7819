/*
 * Records whether the player last used keyboard and mouse or a joystick, in input_device, for
 * other scripts to read. Each OnGUI call can set it to "keyboard" on a mouse or key event, then to
 * "joystick" when a joystick 1 button or named axis is active; otherwise it keeps its last value.
 */
using UnityEngine;

public class Input_device : MonoBehaviour 
{
	/// <summary>
	/// Starts as "keyboard", so that is reported until joystick input is seen.
	/// </summary>
	[HideInInspector]
	public string input_device = "keyboard";

	void Update () 
	{

	}

	void OnGUI ()
	{
		Event e = Event.current;
		if (e.isMouse || e.isKey) 
		{
			transform.GetComponent<Input_device>().input_device = "keyboard";
		}
		// Runs after the mouse and key test, so joystick input wins if both occur in one call.
		if (Input.GetKey (KeyCode.Joystick1Button0) == true || Input.GetKey (KeyCode.Joystick1Button1) == true || Input.GetKey (KeyCode.Joystick1Button2) == true || Input.GetKey (KeyCode.Joystick1Button3) == true ||
			Input.GetKey (KeyCode.Joystick1Button4) == true || Input.GetKey (KeyCode.Joystick1Button5) == true || Input.GetKey (KeyCode.Joystick1Button6) == true || Input.GetKey (KeyCode.Joystick1Button7) == true ||
			Input.GetKey (KeyCode.Joystick1Button8) == true || Input.GetKey (KeyCode.Joystick1Button9) == true || Input.GetKey (KeyCode.Joystick1Button10) == true || Input.GetKey (KeyCode.Joystick1Button11) == true ||
			Input.GetKey (KeyCode.Joystick1Button12) == true || Input.GetKey (KeyCode.Joystick1Button13) == true || Input.GetKey (KeyCode.Joystick1Button14) == true || Input.GetKey (KeyCode.Joystick1Button15) == true ||
			Input.GetKey (KeyCode.Joystick1Button16) == true || Input.GetKey (KeyCode.Joystick1Button17) == true || Input.GetKey (KeyCode.Joystick1Button18) == true || Input.GetKey (KeyCode.Joystick1Button19) == true
		    ) 
		{
			transform.GetComponent<Input_device>().input_device = "joystick";
		}
		if (Input.GetAxis ("XC Left Stick X") != 0 || Input.GetAxis ("XC Left Stick Y") != 0 || Input.GetAxis ("XC Triggers") != 0 ||
		         Input.GetAxis ("XC Right Stick X") != 0 || Input.GetAxis ("XC Right Stick Y") != 0)  
		{
			transform.GetComponent<Input_device>().input_device = "joystick";
		}
	}
}
