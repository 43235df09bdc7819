using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's start: does the host's part. It registers and loads the scenes, then reads one
/// command a line from standard input and runs frames:
///   Vertical=1 Fire1 W 30     hold axes (NAME=VALUE, _ for a space), keys (KeyCode names), mouse buttons
///                             (Mouse0, Mouse1) and buttons (any other name) for 30 frames,
///                             then one frame with nothing held
///   call OBJECT METHOD        call a public method of a script on that object, as a UI button
///   set OBJECT VALUE          move the Slider (its handler runs) or Dropdown on that object
/// and prints a line with the scene, the player's position and health, and the pause state.
/// </summary>
public static class Program
{
	public static void Main()
	{
		EngineHost.Reset();
		Scenes.Register();
		EngineHost.LoadFirst();
		Report();
		string line;
		while (!EngineHost.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			try
			{
				Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			Report();
		}
	}

	static void Run(string[] words)
	{
		if (words[0] == "call" || words[0] == "set")
		{
			GameObject target = Named(words[1]);
			if (words[0] == "call")
			{
				foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
				{
					MethodInfo method = script.GetType().GetMethod(words[2], Type.EmptyTypes);
					if (method != null)
					{
						method.Invoke(script, null);
						break;
					}
				}
			}
			else if (target.GetComponent<Slider>() != null)
			{
				target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
			}
			else
			{
				target.GetComponent<Dropdown>().value = int.Parse(words[2]);
			}
			EngineHost.Step();
			return;
		}
		int frames = 1;
		foreach (string word in words)
		{
			string[] pair = word.Split('=');
			KeyCode key;
			int count;
			if (pair.Length == 2)
			{
				EngineHost.SetAxis(pair[0].Replace('_', ' '), float.Parse(pair[1], CultureInfo.InvariantCulture));
			}
			else if (int.TryParse(word, out count))
			{
				frames = count;
			}
			else if (word.StartsWith("Mouse") && word.Length == 6)
			{
				EngineHost.HoldMouse(word[5] - '0');
			}
			else if (Enum.TryParse(word, out key))
			{
				EngineHost.Hold(key);
			}
			else
			{
				EngineHost.HoldButton(word);
			}
		}
		EngineHost.Step(Math.Max(frames, 1));
		// One more frame with nothing held, so the next command's keys go down again.
		EngineHost.ReleaseAll();
		EngineHost.Step();
	}

	/// <summary>An object of the scene by name, inactive ones too.</summary>
	static GameObject Named(string name)
	{
		foreach (Transform t in Resources.FindObjectsOfTypeAll<Transform>())
		{
			if (t.name == name)
			{
				return t.gameObject;
			}
		}
		throw new ArgumentException("no object " + name);
	}

	static void Report()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		PlayerStats stats = player != null ? player.GetComponent<PlayerStats>() : null;
		Console.WriteLine("scene " + Application.loadedLevelName
			+ (player != null ? " position " + player.transform.position : "")
			+ (stats != null ? " health " + stats.health.ToString("0.0", CultureInfo.InvariantCulture) : "")
			+ " paused " + (Time.timeScale == 0));
	}
}
