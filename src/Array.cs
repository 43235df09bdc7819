/*
 * Finds every Cube-tagged object at start and logs each index with its name.
 */
using UnityEngine;

public class Array : MonoBehaviour {
	public GameObject[] Cubes;
	// Use this for initialization
	void Start () {
		Cubes = GameObject.FindGameObjectsWithTag ("Cube");
		for (int i = 0;i< Cubes.Length;i++)
		{
			Debug.Log(i + " " + Cubes[i].name);
		}

	}
}
