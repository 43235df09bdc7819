/*
 * Runs sample game scripts in a headless engine host. Each test builds a scene inside Game.Sample,
 * drives frames and input through EngineHost and Game.Press, then checks either what was written
 * to the console or the state of objects. Logged captures console output written during a
 * callback. Key holds a key for some frames, releases it and steps once more. Every test ends by
 * checking that EngineHost recorded no exceptions.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SampleTests
{
	/// <summary>
	/// Swaps Console.Out for a StringWriter so output written while run executes comes back as one
	/// string. The finally block restores the previous writer even if run throws, so later tests
	/// are not left writing into a dead buffer.
	/// </summary>
	static string Logged(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(old);
		}
		return log.ToString();
	}

	/// <summary>
	/// Key is down for the given number of frames. ReleaseAll clears every held key, not just this
	/// one. The extra step makes the release visible before the next call, so consecutive Key calls
	/// count as separate presses.
	/// </summary>
	static void Key(KeyCode key, int frames = 1)
	{
		EngineHost.Hold(key);
		EngineHost.Step(frames);
		EngineHost.ReleaseAll();
		EngineHost.Step();
	}

	/// <summary>Start logs each object tagged Cube with its index, and no other.</summary>
	[Fact]
	public void Array_33()
	{
		Game.Sample(() =>
		{
			new GameObject("A").tag = "Cube";
			// This object has no tag, and the indices 0 and 1 show it is neither logged nor
			// counted.
			new GameObject("Other");
			new GameObject("B").tag = "Cube";
			new GameObject("Logger").AddComponent<global::Array>();
		});
		string log = Logged(() => EngineHost.Step());
		// RemoveEmptyEntries drops the piece after the final newline, and TrimEntries strips any
		// carriage returns, so the comparison is line by line.
		Assert.Equal(new[] { "0 A", "1 B" }, log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Space reports hot at first, drinkable once cooled under 80, cold under 40.</summary>
	[Fact]
	public void Coffe_temp_34()
	{
		Game.Sample(() => new GameObject("Cup").AddComponent<Coffe_temp>());
		string log = Logged(() =>
		{
			Key(KeyCode.Space);
			// At 0.02 s per step, which is the rate implied by the Simple_Contr test, 2100 steps
			// is 42 s of cooling and the later 4100 steps add another 82 s.
			EngineHost.Step(2100);
			Key(KeyCode.Space);
			EngineHost.Step(4100);
			Key(KeyCode.Space);
		});
		Assert.Equal(new[] { "Coffe is too hot", "You can drink", "Coffe is too cold" }, log.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>R, G and B recolour the object's own material copy.</summary>
	[Fact]
	public void ChangeColor_35()
	{
		Material shared = new Material("Paint");
		Renderer renderer = null;
		Game.Sample(() =>
		{
			renderer = new GameObject("Box").AddComponent<MeshRenderer>();
			renderer.sharedMaterial = shared;
			renderer.gameObject.AddComponent<ChangeColor>();
		});
		Key(KeyCode.R);
		Assert.Equal(Color.red, renderer.sharedMaterial.color);
		Key(KeyCode.G);
		Assert.Equal(Color.green, renderer.sharedMaterial.color);
		Key(KeyCode.B);
		Assert.Equal(Color.blue, renderer.sharedMaterial.color);
		// The renderer's material changed while the asset passed in stayed white, so the colour
		// changes went to a separate material that the renderer now holds.
		Assert.Equal(Color.white, shared.color);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Arrows move the object 5 units a second along its facing and turn it 50 degrees a second.</summary>
	[Fact]
	public void Simple_Contr_36()
	{
		Transform model = null;
		Game.Sample(() =>
		{
			model = new GameObject("Model").transform;
			new GameObject("Control").AddComponent<Simple_Contr>().myObj = model.gameObject;
		});
		// 50 steps at 5 units a second reach z=5, so each step is 0.02 s. 90 steps at 50 degrees a
		// second make a 90° right turn, so forward becomes +x and DownArrow backs the model 5
		// units to x=-5.
		Key(KeyCode.UpArrow, 50);
		Assert.True((model.position - new Vector3(0, 0, 5)).magnitude < 1e-3f);
		Key(KeyCode.RightArrow, 90);
		Key(KeyCode.DownArrow, 50);
		Assert.True((model.position - new Vector3(-5, 0, 5)).magnitude < 1e-3f);
		Key(KeyCode.LeftArrow, 90);
		Assert.True((model.forward - Vector3.forward).magnitude < 1e-3f);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>"Horizontal" moves the target sideways and the object turns to face it.</summary>
	[Fact]
	public void Quaternion_Test_37()
	{
		Transform target = null, looker = null;
		Game.Sample(() =>
		{
			target = new GameObject("Target").transform;
			target.position = new Vector3(0, 0, 10);
			looker = new GameObject("Looker").transform;
			looker.gameObject.AddComponent<Quaternion_Test>().target = target.gameObject;
		});
		EngineHost.SetAxis("Horizontal", 1);
		EngineHost.Step(50);
		// 50 steps of axis 1 move the target 4 units, which is 4 units a second at 0.02 s per
		// step. The looker at the origin must then face the direction of (4,0,10).
		Assert.True((target.position - new Vector3(4, 0, 10)).magnitude < 1e-3f);
		Assert.True((looker.forward - new Vector3(4, 0, 10).normalized).magnitude < 1e-3f);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Falling from over 15 units to the ground logs "dead" and reloads the scene.</summary>
	[Fact]
	public void Raycasr_test_38()
	{
		GameObject faller = null;
		Game.Sample(() =>
		{
			new GameObject("Ground").AddComponent<BoxCollider>().transform.localScale = new Vector3(20, 1, 20);
			faller = new GameObject("Faller");
			// The ground's top is at y=0.5, so this start gives a drop of 20 units, more than 15.
			faller.transform.position = new Vector3(0, 20.5f, 0);
			faller.AddComponent<Rigidbody>();
			faller.AddComponent<Raycasr_test>();
		});
		// first keeps the original object, which is destroyed on reload and then compares equal to
		// null. The assertion on faller expects the reload to rerun the setup callback and
		// reassign faller to a new object back at 20.5.
		GameObject first = faller;
		first.GetComponent<Rigidbody>().velocity = new Vector3(0, -10, 0);
		string log = Logged(() => EngineHost.Step(120));
		Assert.Equal("dead", log.Trim());
		Assert.True(first == null);
		Assert.Equal(20.5f, faller.transform.position.y);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Walking into a Cube pushes it on ahead of the player.</summary>
	[Fact]
	public void Push_test_39()
	{
		Transform cube = null, walker = null;
		Game.Sample(() =>
		{
			new GameObject("Ground").AddComponent<BoxCollider>().transform.localScale = new Vector3(20, 1, 20);
			GameObject player = new GameObject("Player");
			walker = player.transform;
			player.transform.position = new Vector3(0, 1.5f, 0);
			player.AddComponent<CharacterController>();
			player.AddComponent<CharacterMotor>();
			player.AddComponent<FPSInputController>();
			// The crate is 2 units straight ahead along z, on the player's walking path, and is
			// ten times the mass it is pushed with.
			player.AddComponent<Push_test>().Force = 1;
			cube = new GameObject("Crate").transform;
			cube.tag = "Cube";
			cube.position = new Vector3(0, 1.5f, 2);
			cube.gameObject.AddComponent<BoxCollider>();
			cube.gameObject.AddComponent<Rigidbody>().mass = 10;
		});
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.Step(100);
		// A velocity above 1 shows the crate is being pushed along, not just touched.
		Assert.True(cube.GetComponent<Rigidbody>().velocity.z > 1);
		Assert.True(cube.position.z > walker.position.z);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Clicking the object under the screen's centre gives it a random opaque colour.</summary>
	[Fact]
	public void On_Muse_Down_40()
	{
		Renderer renderer = null;
		Game.Sample(() =>
		{
			// The camera sits at the origin, and the box at z=5 is straight ahead on the line
			// through the screen centre that the click tests.
			GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			renderer = new GameObject("Box").AddComponent<MeshRenderer>();
			renderer.sharedMaterial = new Material("Paint");
			renderer.transform.position = new Vector3(0, 0, 5);
			renderer.gameObject.AddComponent<BoxCollider>();
			renderer.gameObject.AddComponent<On_Muse_Down>();
		});
		Key(KeyCode.Mouse0);
		Color color = renderer.sharedMaterial.color;
		Assert.NotEqual(Color.white, color);
		Assert.Equal(1f, color.a);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Each right click flips the light.</summary>
	[Fact]
	public void Enabling_Component_41()
	{
		Light light = null;
		Game.Sample(() =>
		{
			light = new GameObject("Lamp").AddComponent<Light>();
			light.gameObject.AddComponent<Enabling_Component>();
		});
		Key(KeyCode.Mouse1);
		Assert.False(light.enabled);
		Key(KeyCode.Mouse1);
		Assert.True(light.enabled);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Fire1 fires a ball forward, which logs on hitting a wall and is gone after 1.5 s.</summary>
	[Fact]
	public void Instantiate_42_OnCollision_43()
	{
		Game.Sample(() =>
		{
			GameObject ball = new GameObject("FireBall");
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<BoxCollider>();
			ball.AddComponent<OnCollision>();
			EngineHost.TakeOut(ball);
			GameObject gun = new GameObject("Gun");
			// A 90° yaw turns the gun's forward to +x, towards the wall at x=5.
			gun.transform.rotation = Quaternion.Euler(0, 90, 0);
			Instantiate shooter = gun.AddComponent<Instantiate>();
			shooter.FireBall = ball;
			shooter.FirePos = gun;
			new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(5, 0, 0);
		});
		string log = Logged(() =>
		{
			Game.Press(1, "Fire1");
			Transform shot = GameObject.Find("FireBall(Clone)").transform;
			Assert.True(shot.GetComponent<Rigidbody>().velocity.x > 9);
			// 70 steps is 1.4 s, so the ball has passed the wall but is still alive. 8 more steps
			// reach 1.56 s, which is past the 1.5 s lifetime.
			EngineHost.Step(70);
			Assert.True(shot.position.x > 5);
			Assert.True(shot != null);
			EngineHost.Step(8);
			Assert.True(shot == null);
		});
		// The trimmed log is exactly one "Debug", so the collision is logged once and nothing else
		// is printed.
		Assert.Equal("Debug", log.Trim());
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Fire1 turns the camera's six effects off, and again on.</summary>
	[Fact]
	public void Post_Effects_44()
	{
		MonoBehaviour[] effects = null;
		Game.Sample(() =>
		{
			GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			effects = new MonoBehaviour[] { camera.AddComponent<Antialiasing>(), camera.AddComponent<ScreenSpaceAmbientOcclusion>(), camera.AddComponent<ColorCorrectionCurves>(), camera.AddComponent<Bloom>(), camera.AddComponent<Tonemapping>(), camera.AddComponent<CameraMotionBlur>() };
			camera.AddComponent<Post_Effects>();
		});
		// The first press must disable all six effects and the second must enable them all again.
		Game.Press(1, "Fire1");
		Assert.All(effects, e => Assert.False(e.enabled));
		Game.Press(1, "Fire1");
		Assert.All(effects, e => Assert.True(e.enabled));
		Assert.Empty(EngineHost.exceptions);
	}
}
