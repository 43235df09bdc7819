using UnityEngine;

/// <summary>
/// A list of task strings set in the Inspector. There is no logic here.
/// </summary>
public class Tasks : MonoBehaviour {
	public string[] tasks;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
