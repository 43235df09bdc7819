/*
 * Writes a snapshot of the level to player.dat under the persistent data path with
 * BinaryFormatter, and reads it back. A save records the player's transform, each Cube-tagged
 * object's transform and kinematic flag, every Trigger's flags including inactive ones, No_mouse's
 * task arrays and the names of the active doors. Start restores a file only when its level index
 * equals the loaded level. LoadStart reloads the saved level or the current one, which runs Start
 * again. Saving and restoring pair entries by their position in each lookup, so objects must be
 * found in the same order both times.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Checkpoints. SaveData writes the player's pose, the level, the "Cube" objects, every Trigger's
/// flags, the tasks and the open doors to player.dat; when that level starts again, Start puts
/// them back. LoadStart loads the saved level, or restarts this one when there is no save.
/// </summary>
public class Autosave : MonoBehaviour {

	void Start () {
		if (File.Exists(Application.persistentDataPath + "/player.dat"))
		{
			PlayerData data = Read();
			// A save from another level is left unused here; LoadStart loads that level, and its
			// own Autosave restores the save there.
			if (data.lvl_number == Application.loadedLevel)
			{
				Restore(data);
			}
		}
	}

	public void SaveData()
	{
		PlayerData data = new PlayerData();
		data.lvl_number = Application.loadedLevel;
		data.FPS_pos_x = transform.position.x;
		data.FPS_pos_y = transform.position.y;
		data.FPS_pos_z = transform.position.z;
		data.FPS_rot_x = transform.eulerAngles.x;
		data.FPS_rot_y = transform.eulerAngles.y;
		data.FPS_rot_z = transform.eulerAngles.z;

		// Index i in each per-cube array belongs to the i-th cube found, and Restore walks the
		// same lookup with the same index.
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("Cube");
		for (int i = 0; i < cubes.Length; i++)
		{
			Transform cube = cubes[i].transform;
			data.child_pos_x[i] = cube.position.x;
			data.child_pos_y[i] = cube.position.y;
			data.child_pos_z[i] = cube.position.z;
			data.child_rot_x[i] = cube.eulerAngles.x;
			data.child_rot_y[i] = cube.eulerAngles.y;
			data.child_rot_z[i] = cube.eulerAngles.z;
			data.child_scale_x[i] = cube.localScale.x;
			data.child_scale_y[i] = cube.localScale.y;
			data.child_scale_z[i] = cube.localScale.z;
			// A cube without a Rigidbody leaves its rigidbody slot at the default value.
			if (cubes[i].GetComponent<Rigidbody>() != null)
			{
				data.rigidbody[i] = cubes[i].GetComponent<Rigidbody>().isKinematic;
			}
		}

		// FindObjectsOfTypeAll includes Triggers on inactive objects, so a trigger that was
		// switched off is still saved and can be switched off again on restore.
		Trigger[] triggers = Resources.FindObjectsOfTypeAll<Trigger>();
		for (int i = 0; i < triggers.Length; i++)
		{
			data.trigger_active[i] = triggers[i].gameObject.activeSelf;
			data.iter_active[i] = triggers[i].Enabled;
			data.trigged[i] = triggers[i].trigged;
			if (triggers[i].GetComponent<En_by_trig>() != null)
			{
				data.trigger_once[i] = triggers[i].GetComponent<En_by_trig>().trigger_once;
			}
		}

		No_mouse settings = GetComponent<No_mouse>();
		settings.active_tasks.CopyTo(data.active_tasks, 0);
		settings.removed_tasks.CopyTo(data.removed_tasks, 0);

		// Only active doors are found here, so door_name lists just the doors that were on at save
		// time.
		Automatic_door[] doors = FindObjectsOfType<Automatic_door>();
		for (int i = 0; i < doors.Length; i++)
		{
			data.door_name[i] = doors[i].name;
		}

		using (FileStream file = File.Create(Application.persistentDataPath + "/player.dat"))
		{
			new BinaryFormatter().Serialize(file, data);
		}
	}

	public void LoadStart()
	{
		if (File.Exists(Application.persistentDataPath + "/player.dat"))
		{
			// This loads by the stored build index, and the new level's Start then restores the
			// save because the indices match.
			Application.LoadLevel(Read().lvl_number);
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	PlayerData Read()
	{
		using (FileStream file = File.OpenRead(Application.persistentDataPath + "/player.dat"))
		{
			return (PlayerData)new BinaryFormatter().Deserialize(file);
		}
	}

	void Restore(PlayerData data)
	{
		transform.position = new Vector3(data.FPS_pos_x, data.FPS_pos_y, data.FPS_pos_z);
		transform.eulerAngles = new Vector3(data.FPS_rot_x, data.FPS_rot_y, data.FPS_rot_z);

		GameObject[] cubes = GameObject.FindGameObjectsWithTag("Cube");
		for (int i = 0; i < cubes.Length; i++)
		{
			cubes[i].transform.position = new Vector3(data.child_pos_x[i], data.child_pos_y[i], data.child_pos_z[i]);
			cubes[i].transform.eulerAngles = new Vector3(data.child_rot_x[i], data.child_rot_y[i], data.child_rot_z[i]);
			cubes[i].transform.localScale = new Vector3(data.child_scale_x[i], data.child_scale_y[i], data.child_scale_z[i]);
			if (cubes[i].GetComponent<Rigidbody>() != null)
			{
				cubes[i].GetComponent<Rigidbody>().isKinematic = data.rigidbody[i];
			}
		}

		Trigger[] triggers = Resources.FindObjectsOfTypeAll<Trigger>();
		for (int i = 0; i < triggers.Length; i++)
		{
			triggers[i].gameObject.SetActive(data.trigger_active[i]);
			triggers[i].Enabled = data.iter_active[i];
			triggers[i].trigged = data.trigged[i];
			if (triggers[i].GetComponent<En_by_trig>() != null)
			{
				triggers[i].GetComponent<En_by_trig>().trigger_once = data.trigger_once[i];
			}
		}

		No_mouse settings = GetComponent<No_mouse>();
		// Only as many tasks are copied as the live arrays hold.
		System.Array.Copy(data.active_tasks, settings.active_tasks, settings.active_tasks.Length);
		System.Array.Copy(data.removed_tasks, settings.removed_tasks, settings.removed_tasks.Length);

		foreach (Automatic_door door in Resources.FindObjectsOfTypeAll<Automatic_door>())
		{
			// Every door, active or not, ends up on exactly when its name was saved. For example,
			// the level's door, built inactive, comes back active if it was on at save time.
			door.gameObject.SetActive(System.Array.IndexOf(data.door_name, door.name) >= 0);
		}
	}
}
