using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share one engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for one test, in a temporary folder of its own for the options file and
/// the save, with the example's scenes, and reads the scene back.
/// </summary>
static class Game
{
	/// <summary>Loads the menu, or the level after it, and runs the first frame.</summary>
	public static void Start(string scene = "Menu")
	{
		Fresh();
		Scenes.Register();
		EngineHost.LoadFirst();
		if (scene != "Menu")
		{
			Application.LoadLevel(scene);
			EngineHost.Step();
		}
		EngineHost.Step();
	}

	/// <summary>A scene of its own, built by the test.</summary>
	public static void Sample(Action build)
	{
		Fresh();
		EngineHost.AddScene("Sample", build);
		EngineHost.LoadFirst();
	}

	/// <summary>A fresh engine in a temporary folder of its own, with no scene yet.</summary>
	public static void Fresh()
	{
		EngineHost.Reset();
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		EngineHost.persistentDataPath = folder;
	}

	/// <summary>An object of the scene by name, inactive ones too.</summary>
	public static GameObject Find(string name)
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

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static GameObject Player
	{
		get { return GameObject.Find("First Person Controller"); }
	}

	/// <summary>Holds the buttons for the frames, then releases them for one frame.</summary>
	public static void Press(int frames, params string[] buttons)
	{
		foreach (string button in buttons)
		{
			EngineHost.HoldButton(button);
		}
		EngineHost.Step(frames);
		EngineHost.ReleaseAll();
		EngineHost.Step();
	}

	/// <summary>Holds the axis for the frames, then releases it for one frame.</summary>
	public static void Walk(int frames, string axis = "Vertical", float value = 1)
	{
		EngineHost.SetAxis(axis, value);
		EngineHost.Step(frames);
		EngineHost.ReleaseAll();
		EngineHost.Step();
	}

	/// <summary>Puts the player at a point, facing along the yaw, for the next frame.</summary>
	public static void Place(float x, float z, float yaw)
	{
		Player.transform.position = new Vector3(x, 1.05f, z);
		Player.transform.rotation = Quaternion.Euler(0, yaw, 0);
	}
}
