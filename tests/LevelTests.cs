/*
 * Drives Level_1 through the Game and EngineHost helpers to check checkpoints, highlighting and
 * hints, Trigger interaction and zones, carrying, the shooting puzzle, gun lowering and hazards.
 * Each fact starts the level with Game.Start, then moves the player, steps frames or presses named
 * buttons, and asserts on scene objects and on the No_mouse task arrays. Objects the level lacks,
 * such as extra triggers, zones, obstacles and condition objects, are built on the spot with
 * Scenes.Obj and Scenes.Box. Every fact ends by requiring that EngineHost recorded no exceptions.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// This is an expression-bodied property, so it is evaluated on every access and always
	/// reflects whatever Game.Player returns at that moment.
	/// </summary>
	static No_mouse Player => Game.Player.GetComponent<No_mouse>();

	/// <summary>
	/// Places the player at ground coordinates x and z with yaw in degrees, then lets Game.Walk run
	/// for the given number of frames. Checkpoints shows the pose: placing at (-8, -8, 30) reads
	/// back as position (-8, 1.05, -8) with eulerAngles.y 30.
	/// </summary>
	static void Walk(float x, float z, float yaw, int frames)
	{
		Game.Place(x, z, yaw);
		Game.Walk(frames);
	}

	/// <summary>Job 10: a checkpoint zone saves; LoadStart restarts without a save, else puts the save back.</summary>
	[Fact]
	public void Checkpoints()
	{
		Game.Start("Level_1");
		// The player walks away before any checkpoint has saved, so the position read after
		// LoadStart can only come from a restart at (0, 1.05, 0).
		Walk(0, 0, 0, 10);
		Game.Player.GetComponent<Autosave>().LoadStart();
		// Two frames are stepped so the load can take effect before the position is checked.
		EngineHost.Step(2);
		Assert.Equal(new Vector3(0, 1.05f, 0), Game.Player.transform.position);
		// Facing 180 at the origin aims at the Console. This press is what leaves it spent and
		// sets tasks 1 and 2, which are asserted after the reload.
		Game.Place(0, 0, 180);
		Game.Press(1, "Iteract");
		// The Door, the Cube position and the Cube's kinematic flag are changed before the
		// checkpoint is reached, so the save has non-default state to prove it kept.
		Game.Find("Door").SetActive(true);
		GameObject cube = Game.Find("Cube");
		cube.transform.position = new Vector3(5, 1, 5);
		cube.GetComponent<Rigidbody>().isKinematic = true;
		// Standing at (-8, -8) facing 30 is inside the Checkpoint zone, and the save file must
		// exist two frames later.
		Game.Place(-8, -8, 30);
		EngineHost.Step(2);
		Assert.True(File.Exists(EngineHost.persistentDataPath + "/player.dat"));
		// The cube is moved and the player walks off after the save, giving the reload something
		// to undo.
		cube.transform.position = new Vector3(-5, 1, 5);
		Walk(0, 0, 90, 10);
		Game.Player.GetComponent<Autosave>().LoadStart();
		EngineHost.Step(2);
		Assert.Equal(new Vector3(-8, 1.05f, -8), Game.Player.transform.position);
		Assert.Equal(30, Game.Player.transform.eulerAngles.y, 2);
		// The cube is looked up again by name instead of through the cube variable.
		Assert.Equal(new Vector3(5, 1, 5), Game.Find("Cube").transform.position);
		Assert.True(Game.Get<Rigidbody>("Cube").isKinematic);
		Trigger console = Game.Get<Trigger>("Console");
		// The console must come back spent, disabled and already trigged.
		Assert.True(!console.Enabled && console.trigged);
		Assert.True(Player.active_tasks[1] && Player.active_tasks[2]);
		Assert.True(Game.Find("Door").activeSelf);
		Assert.True(Game.Get<En_by_trig>("Checkpoint").trigger_once);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 11: looking at a Cube or Iter outlines it, an Iter shows the hint by device and language.</summary>
	[Fact]
	public void HighlightAndHint()
	{
		Game.Start("Level_1");
		// The hint wording is read from the Text child of IterInfo. The Animator bool Play on
		// IterInfo shows whether the hint is being shown.
		UnityEngine.UI.Text text = Game.Find("IterInfo").transform.Find("Text").GetComponent<UnityEngine.UI.Text>();
		Animator info = Game.Get<Animator>("IterInfo");
		OutlineController outline = Game.Player.GetComponent<OutlineController>();
		// Facing -90 from the origin looks at the Cube, 90 looks at nothing outlinable, and 180
		// looks at the Console.
		Game.Place(0, 0, -90);
		EngineHost.Step(2);
		Assert.Same(Game.Get<MeshRenderer>("Cube"), outline.outlined);
		Game.Place(0, 0, 90);
		EngineHost.Step(2);
		Assert.Null(outline.outlined);
		// Looking at the Cube and then at nothing leaves Play false. Only the Console look at 180
		// sets it.
		Assert.False(info.GetBool("Play"));
		Game.Place(0, 0, 180);
		EngineHost.Step(2);
		Assert.Same(Game.Get<MeshRenderer>("Console"), outline.outlined);
		Assert.Equal("Press E to interact", text.text);
		Assert.True(info.GetBool("Play"));
		// Switching to ru and holding a joystick button must change both the language and the
		// button named in the hint.
		Player.language = "ru";
		EngineHost.Hold(KeyCode.Joystick1Button0);
		EngineHost.Step(2);
		Assert.Equal("Нажмите X, чтобы взаимодействовать", text.text);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 12: a once-trigger with condition objects runs each option once per press, then locks; a Hint trigger shows once.</summary>
	[Fact]
	public void Interact()
	{
		Game.Start("Level_1");
		Trigger use = Game.Get<Trigger>("Console");
		// Two new materials let the asserts tell On from Off by reference.
		Material on = new Material("On"), off = new Material("Off");
		MeshRenderer a = Scenes.Obj("A", null, 0, 20).AddComponent<MeshRenderer>();
		MeshRenderer b = Scenes.Obj("B", null, 5, 20).AddComponent<MeshRenderer>();
		a.sharedMaterial = b.sharedMaterial = off;
		// Gate is created and deactivated at once, so the console's only condition object is
		// inactive when it is pressed.
		GameObject gate = Scenes.Obj("Gate");
		gate.SetActive(false);
		use.condition_objects = new GameObject[] { gate };
		// The console's own first option is kept and two material-swapping options are appended. A
		// single press must therefore run all three: the Outputtext, task 1, a and b.
		use.objects = new options[]
		{
			use.objects[0],
			new options { ObjectToTrig = a.gameObject, ChangeMaterial = true, Material = on, instanceMaterial = off },
			new options { ObjectToTrig = b.gameObject, ChangeMaterial = true, Material = on, instanceMaterial = off },
		};
		Game.Place(0, 0, 180);
		Game.Press(1, "Iteract");
		Assert.Same(on, a.sharedMaterial);
		Assert.Same(on, b.sharedMaterial);
		Assert.True(Game.Get<Outputtext>("Console").enabled);
		Assert.True(Player.active_tasks[1]);
		// A second press must change nothing: a stays On, and the trigger reports itself trigged
		// and disabled.
		Game.Press(1, "Iteract");
		Assert.Same(on, a.sharedMaterial);
		Assert.True(use.trigged && !use.Enabled);
		// Builds a Hint panel tagged Iter at (-2, 1.85, -2), with a box, a renderer, a disabled
		// Outputtext using one phrase and a Hint Trigger that adds task 3.
		GameObject panel = Scenes.Obj("Hint", null, -2, 1.85f, -2);
		panel.tag = "Iter";
		Scenes.Box(panel, 1, 1, 1);
		panel.AddComponent<MeshRenderer>();
		Outputtext note = panel.AddComponent<Outputtext>();
		note.enabled = false;
		note.phrase = new string[] { "m_01_01" };
		note.time = new float[0];
		note.sound = new AudioClip[0];
		note.show = Game.Find("Subtitles");
		Trigger hint = panel.AddComponent<Trigger>();
		hint.Hint = true;
		hint.Add_Task = 3;
		hint.condition_objects = new GameObject[0];
		hint.objects = new options[0];
		// Facing 225 aims at the panel. The first press enables the note and adds task 3. Once the
		// note is switched off, a second press must not enable it again.
		Game.Place(0, 0, 225);
		Game.Press(1, "Iteract");
		Assert.True(note.enabled && Player.active_tasks[3]);
		note.enabled = false;
		Game.Press(1, "Iteract");
		Assert.False(note.enabled);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Rule: less_of_cond_obj 0 blocks on any active condition object, N blocks once fewer than N are inactive.</summary>
	[Fact]
	public void ConditionRule()
	{
		Game.Start("Level_1");
		Trigger use = Game.Get<Trigger>("Console");
		// With Switch_BackL_once false, the console is expected to respond to each of the four
		// presses made through Fires.
		use.Switch_BackL_once = false;
		use.condition_objects = new GameObject[] { Scenes.Obj("C0"), Scenes.Obj("C1"), Scenes.Obj("C2") };
		use.objects = new options[] { new options { Add_Task = 5 } };
		Game.Place(0, 0, 180);
		// Sets the threshold, activates the first `active` of the three condition objects, clears
		// task 5 and presses once. Task 5 being set afterwards means the trigger fired.
		bool Fires(int less, int active)
		{
			use.less_of_cond_obj = less;
			for (int i = 0; i < 3; i++)
			{
				use.condition_objects[i].SetActive(i < active);
			}
			Player.active_tasks[5] = false;
			Game.Press(1, "Iteract");
			return Player.active_tasks[5];
		}
		// With three objects: less 0 with 0 active fires, and less 0 with 1 active blocks. Less 2
		// with 1 active leaves 2 inactive, which is not fewer than 2, so it fires. Less 2 with 2
		// active leaves 1 inactive and blocks.
		Assert.True(Fires(0, 0));
		Assert.False(Fires(0, 1));
		Assert.True(Fires(2, 1));
		Assert.False(Fires(2, 2));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Rule: a removed task is not added again, but "Alarm" still fires.</summary>
	[Fact]
	public void RemovedTaskRule()
	{
		Game.Start("Level_1");
		// The console's options are replaced by a single option that removes task 2.
		Game.Get<Trigger>("Console").objects = new options[] { new options { Remove_Task = 2 } };
		Game.Place(0, 0, 180);
		Game.Press(1, "Iteract");
		Assert.True(Player.removed_tasks[2]);
		Animator task = Game.Get<Animator>("Task");
		// Alarm is reset first, so the later GetBool reflects only what the walk causes.
		task.ResetTrigger("Alarm");
		// The asserts expect this walk from (-8, -10.5) to reach something that would add task 2.
		// The task must stay unset while Alarm is still raised.
		Walk(-8, -10.5f, 0, 15);
		Assert.False(Player.active_tasks[2]);
		Assert.True(task.GetBool("Alarm"));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 13: a conditional zone fires once an entry when its condition clears, a one-shot one once; Next_Level fades, stops shooting and loads after 4 s.</summary>
	[Fact]
	public void TriggerZones()
	{
		Game.Start("Level_1");
		GameObject lift = Scenes.Obj("Lift", null, 12, 1, 0);
		Scenes.Box(lift, 2, 3, 2, true);
		// The Lift zone gets one condition object, Power, and an option adding task 6. Enabled is
		// set so the zone starts armed.
		Trigger call = lift.AddComponent<Trigger>();
		call.Enabled = true;
		call.condition_objects = new GameObject[] { Scenes.Obj("Power") };
		call.objects = new options[] { new options { Add_Task = 6 } };
		lift.AddComponent<En_by_trig>();
		// This loop runs twice to show the zone fires once per entry. Entering with Power active
		// does nothing, and deactivating Power fires it. Clearing task 6 and waiting shows no
		// refire, and stepping out to z -5 ends the entry.
		for (int entry = 0; entry < 2; entry++)
		{
			call.condition_objects[0].SetActive(true);
			Walk(12, -2.5f, 0, 15);
			Assert.False(Player.active_tasks[6]);
			call.condition_objects[0].SetActive(false);
			EngineHost.Step(5);
			Assert.True(Player.active_tasks[6]);
			Player.active_tasks[6] = false;
			EngineHost.Step(5);
			Assert.False(Player.active_tasks[6]);
			Game.Place(12, -5, 0);
			EngineHost.Step(2);
		}
		// Level_2 is registered and a save file is written, so the Next_Level option has a scene
		// to load and a save whose removal can be checked.
		EngineHost.AddScene("Level_2", () => Scenes.Obj("Level_2"));
		File.WriteAllText(EngineHost.persistentDataPath + "/player.dat", "");
		GameObject gate = Scenes.Obj("Gate");
		AnimationScript mover = Scenes.Obj("Mover", null, 20, 1, 20).AddComponent<AnimationScript>();
		mover.enabled = false;
		GameObject exit = Scenes.Obj("Exit", null, -8, 1, 0);
		Scenes.Box(exit, 2, 3, 2, true);
		Trigger zone = exit.AddComponent<Trigger>();
		zone.Enabled = true;
		// The Exit zone is blocked by gate. Its one option animates the mover and also carries
		// Next_Level.
		zone.DestroyCallingObject = true;
		zone.condition_objects = new GameObject[] { gate };
		zone.objects = new options[] { new options { ObjectToTrig = mover.gameObject, Animate = new AnimationClip("Move"), Next_Level = true } };
		exit.AddComponent<En_by_trig>();
		// Entering Exit while gate is active must leave the mover idle and the player enabled.
		Walk(-8, -2.5f, 0, 15);
		Assert.False(mover.i);
		Assert.True(Player.enabled);
		// Deactivating gate fires the option: the mover's i flag is set, the player is disabled
		// and the camera fade alpha rises above 0.
		gate.SetActive(false);
		EngineHost.Step(5);
		Assert.True(mover.i);
		Assert.False(Player.enabled);
		Assert.True(Camera.main.GetComponent<CameraFade>().alpha > 0);
		// Fire1 must produce no Bullet once the level exit has begun.
		Game.Press(1, "Fire1");
		Assert.Empty(Object.FindObjectsOfType<Bullet>());
		// Level_1 is still loaded after 188 frames and Level_2 after 15 more, which brackets the
		// load delay from both sides. The save file must be gone after the load.
		EngineHost.Step(188);
		Assert.Equal("Level_1", Application.loadedLevelName);
		EngineHost.Step(15);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.False(File.Exists(EngineHost.persistentDataPath + "/player.dat"));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 14: holding Iteract at a Cube carries it (slower, Trigger run), the wheel turns it, Fire1 throws it, walking into "Plank" drops it.</summary>
	[Fact]
	public void CarryAndThrow()
	{
		Game.Start("Level_1");
		GameObject cube = Game.Find("Cube");
		// A Trigger on the Cube adding task 4 shows that picking the Cube up runs its trigger.
		Trigger trigger = cube.AddComponent<Trigger>();
		trigger.condition_objects = new GameObject[0];
		trigger.objects = new options[] { new options { Add_Task = 4 } };
		Drug_and_Drop carry = Game.Player.GetComponent<Drug_and_Drop>();
		CharacterMotorMovement speeds = Game.Player.GetComponent<CharacterMotor>().movement;
		Game.Place(0, 0, -90);
		// Iteract is held for 60 frames at the Cube. The Cube must then sit near (-2, 1.85, 0),
		// and forward speed drops to 5.4, which is 0.9 of the 6 asserted after release.
		EngineHost.HoldButton("Iteract");
		EngineHost.Step(60);
		Assert.True(carry.grab && Player.active_tasks[4]);
		Assert.Equal(5.4f, speeds.maxForwardSpeed, 3);
		Assert.True(Vector3.Distance(new Vector3(-2, 1.85f, 0), cube.transform.position) < 0.05f);
		// One frame of wheel 0.5 must turn the cube to 20 degrees about z. The axis is zeroed
		// afterwards so the turn happens only once.
		EngineHost.SetAxis("Mouse ScrollWheel", 0.5f);
		EngineHost.Step();
		EngineHost.SetAxis("Mouse ScrollWheel", 0);
		Assert.Equal(20, cube.transform.eulerAngles.z, 1);
		// Fire1 throws the cube with x velocity -7 and gravity on. Ten frames later it must be
		// beyond x -3.
		EngineHost.HoldButton("Fire1");
		EngineHost.Step();
		Assert.Equal(-7, cube.GetComponent<Rigidbody>().velocity.x, 2);
		Assert.True(cube.GetComponent<Rigidbody>().useGravity);
		EngineHost.HoldButton("Fire1", false);
		EngineHost.Step(10);
		Assert.True(cube.transform.position.x < -3);
		// A second throw while it is out of reach leaves nothing held; the next pickup is carried.
		EngineHost.HoldButton("Fire1");
		EngineHost.Step();
		// Releasing all input and stepping a frame lets the release register before grab and the
		// restored speed 6 are checked.
		EngineHost.ReleaseAll();
		EngineHost.Step();
		Assert.False(carry.grab);
		Assert.Equal(6, speeds.maxForwardSpeed);
		// The cube is stopped and put back at x -3. Five frames of Iteract must grab it and pull
		// it toward the player past x -2.9.
		cube.GetComponent<Rigidbody>().velocity = Vector3.zero;
		cube.transform.position = new Vector3(-3, 1.85f, 0);
		EngineHost.HoldButton("Iteract");
		EngineHost.Step(5);
		Assert.True(carry.grab);
		Assert.True(cube.transform.position.x > -2.9f);
		// A Plank is built at x -0.8, between the player and the carried cube. Walking forward
		// into it must drop the cube, and it must stay dropped after the input stops.
		Scenes.Box(Scenes.Obj("Plank", null, -0.8f, 0.3f, 0), 0.2f, 0.6f, 2);
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.Step(2);
		Assert.False(carry.grab);
		EngineHost.SetAxis("Vertical", 0);
		EngineHost.Step(2);
		Assert.False(carry.grab);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 15: the shot flies through the Field, off the Mirror and Platform into the Reciever, which opens the Door; a miss is gone after 2 s.</summary>
	[Fact]
	public void ShootingPuzzle()
	{
		Game.Start("Level_1");
		GameObject door = Game.Find("Door");
		MeshRenderer lamps = Game.Find("Lamps").GetComponent<MeshRenderer>();
		// Fires from the start pose, then steps up to 40 frames until the Door opens. Along the
		// way it records whether the Lamps ever showed Lamps_ON and whether any shot was yellow at
		// speed 40.
		Game.Press(1, "Fire1");
		bool lit = false, yellow = false;
		for (int i = 0; i < 40 && !door.activeSelf; i++)
		{
			EngineHost.Step();
			lit |= lamps.sharedMaterial.name == "Lamps_ON";
			foreach (Bullet shot in Object.FindObjectsOfType<Bullet>())
			{
				yellow |= shot.color == "yellow" && shot.speed == 40;
			}
		}
		Assert.True(door.activeSelf);
		Assert.True(lit && yellow);
		Assert.Equal("Reciever_on", Game.Get<MeshRenderer>("Reciever").sharedMaterial.name);
		// Facing 30 aims where nothing stops the shot, so its destination must lie more than 99
		// from (0, 1.85, 0).
		Game.Place(0, 0, 30);
		Game.Press(1, "Fire1");
		Bullet miss = Object.FindObjectsOfType<Bullet>()[0];
		Assert.True(Vector3.Distance(new Vector3(0, 1.85f, 0), miss.destination) > 99);
		EngineHost.Step(95);
		// A UnityEngine.Object converts to false once destroyed. The shot must still exist after
		// 95 frames and be gone after 100.
		Assert.True(miss);
		EngineHost.Step(5);
		Assert.False(miss);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Rule: a receiver opens for a shot of its colour (or any, when blue), not for another colour.</summary>
	[Fact]
	public void RecieverColourRule()
	{
		Game.Start("Level_1");
		Reciever target = Game.Get<Reciever>("Reciever");
		// The shot arrives yellow, as ShootingPuzzle checks. A red receiver therefore stays shut,
		// and the same shot opens it once the receiver's colour is yellow.
		target.color = "red";
		Game.Press(1, "Fire1");
		EngineHost.Step(40);
		Assert.False(target.ObjToActivate.activeSelf);
		target.color = "yellow";
		Game.Press(1, "Fire1");
		EngineHost.Step(40);
		Assert.True(target.ObjToActivate.activeSelf);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 16: near a wall the gun is lowered and shooting off; away, or with GunOff switched off, both come back.</summary>
	[Fact]
	public void GunLoweredNearWalls()
	{
		Game.Start("Level_1");
		Animator gun = Game.Get<Animator>("GunCamera");
		PlayerShoot shoot = Camera.main.GetComponent<PlayerShoot>();
		GameObject gunOff = Game.Find("GunOff");
		// helpGunOff and ShootEnabler are added to GunOff here. The asserts then expect the gun's
		// lowering and shooting to follow the player's closeness to a wall.
		gunOff.AddComponent<helpGunOff>();
		gunOff.AddComponent<ShootEnabler>();
		// At (0.4, 0) facing 90 the player is against a wall, and at the origin facing 0 it is
		// not.
		Game.Place(0.4f, 0, 90);
		EngineHost.Step(2);
		Assert.True(gun.GetBool("gunOff"));
		Assert.False(shoot.enabled);
		Game.Place(0, 0, 0);
		EngineHost.Step(2);
		Assert.False(gun.GetBool("gunOff"));
		Assert.True(shoot.enabled);
		Game.Place(0.4f, 0, 90);
		EngineHost.Step(2);
		Assert.False(shoot.enabled);
		// Deactivating GunOff must restore the gun and shooting even while the player still faces
		// the wall.
		gunOff.SetActive(false);
		EngineHost.Step();
		Assert.False(gun.GetBool("gunOff"));
		Assert.True(shoot.enabled);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 17: damage and rise move health and the HUD; low health, the laser and a hurt zone kill, and the next key reloads.</summary>
	[Fact]
	public void HazardsAndHealth()
	{
		Game.Start("Level_1");
		PlayerStats stats = Game.Player.GetComponent<PlayerStats>();
		UnityEngine.UI.RawImage hud = Game.Get<UnityEngine.UI.RawImage>("HUD");
		// Fifty frames of damage take health to 80 with HUD alpha 0.2. Ten frames without damage
		// bring health to 82 with alpha 0.18, so alpha moves opposite to health.
		stats.damageHealth = true;
		EngineHost.Step(50);
		Assert.Equal(80, stats.health, 2);
		Assert.Equal(0.2f, hud.color.a, 3);
		stats.damageHealth = false;
		EngineHost.Step(10);
		Assert.Equal(82, stats.health, 2);
		Assert.Equal(0.18f, hud.color.a, 3);
		Walk(4, 6, 0, 5);
		// After the player walks away, health 0.5 with damage on must kill within two frames and
		// put the player back at the start position (0, 1.05, 0).
		stats.health = 0.5f;
		stats.damageHealth = true;
		EngineHost.Step(2);
		Assert.Equal(new Vector3(0, 1.05f, 0), Game.Player.transform.position);
		GameObject hurt = Scenes.Obj("Hurt", null, 0, 1, -8);
		Scenes.Box(hurt, 2, 3, 2, true);
		hurt.AddComponent<HurtTrigger>();
		hurt.AddComponent<AudioSource>();
		// Each vector packs x, z and yaw for Walk. The first run heads into the Hurt box at z -8,
		// and the second is expected to meet the laser. Both must raise Die and disable the motor,
		// and Space must reload to the start.
		foreach (Vector3 start in new[] { new Vector3(0, -5, 180), new Vector3(4, -6, 90) })
		{
			Walk(start.x, start.y, start.z, 20);
			Assert.True(Game.Get<Animator>("HUD").GetBool("Die"));
			Assert.False(Game.Player.GetComponent<CharacterMotor>().enabled);
			EngineHost.Hold(KeyCode.Space);
			EngineHost.Step(2);
			EngineHost.ReleaseAll();
			Assert.Equal(new Vector3(0, 1.05f, 0), Game.Player.transform.position);
			Assert.False(Game.Get<Animator>("HUD").GetBool("Die"));
		}
		Assert.Empty(EngineHost.exceptions);
	}
}
