/*
 * Tests of single Level_1 pieces: each starts the level, finds its objects or builds new ones with
 * Scenes.Obj, Scenes.Box and the Zone helper, drives them by placing the player, walking, pressing
 * buttons or running frames, and asserts on the scene that results. Distances come from frame
 * counts: a held walk axis moves the player about 0.12 units a frame (50 frames give 6 units in
 * the walk test), so zones 4 apart are reached in about 33 frames. All tests but the
 * text-and-voice one end by checking that EngineHost caught no exception.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelPiecesTests
{
	/// <summary>
	/// Builds a box object at x, 1, z, made by Scenes.Box with 2, 3, 2 and true. When options are
	/// passed, it adds an enabled Trigger with no condition objects that runs them, plus
	/// En_by_trig. Without options it is a bare box that the test gives a component of its own.
	/// </summary>
	static GameObject Zone(string name, float x, float z, params options[] run)
	{
		GameObject go = Scenes.Obj(name, null, x, 1, z);
		Scenes.Box(go, 2, 3, 2, true);
		if (run.Length > 0)
		{
			Trigger t = go.AddComponent<Trigger>();
			t.Enabled = true;
			t.condition_objects = new GameObject[0];
			t.objects = run;
			go.AddComponent<En_by_trig>();
		}
		return go;
	}

	/// <summary>The beam, its trigger and the cursor end at the wall, then at a crate put in the way; turned, it kills across its new path.</summary>
	[Fact]
	public void Job18_LaserBeam()
	{
		Game.Start("Level_1");
		Transform laser = Game.Find("Laser").transform;
		// The beam's far point lies 3.9 along the laser's local z, and the trigger's z scale
		// equals it, so the trigger spans the whole beam.
		Assert.Equal(3.9f, laser.GetComponent<LineRenderer>().GetPosition(1).z, 3);
		Assert.Equal(3.9f, laser.Find("LaserTrigger").localScale.z, 3);
		Assert.True(Game.Get<LineRenderer>("Cursor").GetPosition(1) == new Vector3(6, 1.5f, -7.9f));
		// A unit crate centred at z -6 has faces at -6.5 and -5.5. The cursor line, which ended at
		// -7.9, now stops at -5.5, so it comes from the +z side, while the beam shortens to 1.5.
		Scenes.Box(Scenes.Obj("Crate", null, 6, 1.5f, -6), 1, 1, 1);
		EngineHost.Step();
		Assert.Equal(1.5f, laser.GetComponent<LineRenderer>().GetPosition(1).z, 3);
		// 0.75 is half of 1.5, so the trigger's centre moves to the middle of the shorter beam.
		Assert.Equal(0.75f, laser.Find("LaserTrigger").localPosition.z, 3);
		Assert.True(Game.Get<LineRenderer>("Cursor").GetPosition(1) == new Vector3(6, 1.5f, -5.5f));
		// Yaw 90 turns the laser's forward from +z to +x, so the beam now runs toward the wall at
		// x 12.
		laser.rotation = Quaternion.Euler(0, 90, 0);
		Scenes.Box(Scenes.Obj("Wall", null, 12, 1.5f, -4), 0.2f, 3, 3);
		Game.Place(10, -1, 180);
		Game.Walk(40);
		Assert.True(Game.Get<Animator>("HUD").GetBool("Die"));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>The opened door opens for the player, closes behind, and the lock shuts it for good.</summary>
	[Fact]
	public void Job19_Doors()
	{
		Game.Start("Level_1");
		Game.Get<Reciever>("Reciever").setEnd();
		GameObject door = Game.Find("Door");
		Animator anim = door.GetComponent<Animator>();
		Game.Place(10, 7, 0);
		Game.Walk(15);
		Assert.True(anim.GetBool("Open"));
		Assert.True(door.GetComponent<AudioSource>().isPlaying);
		// 30 more frames, about 3.6 units, take the player past the door, which clears Open. The
		// 10 frames after that give the lock time to swap the second material of both halves.
		Game.Walk(30);
		Assert.False(anim.GetBool("Open"));
		Game.Walk(10);
		foreach (string part in new[] { "Left", "Right" })
		{
			// materials returns a copy of the array, so reading index 1 changes nothing. The name
			// is compared exactly, with no " (Instance)" suffix.
			Assert.Equal("Door_off", Game.Get<MeshRenderer>(part).materials[1].name);
		}
		// After 50 frames the door object is off and the lock light on. After 50 more, both the
		// light and the DoorLock object are off, which is what keeps the door shut for good.
		EngineHost.Step(50);
		Assert.False(door.activeSelf);
		Assert.True(Game.Find("LockLight").activeSelf);
		EngineHost.Step(50);
		Assert.False(Game.Find("LockLight").activeSelf);
		Assert.False(Game.Find("DoorLock").activeSelf);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>The music zone swaps the clip and fades to volume times the setting, then out; the hall lowers its ambience, and gives it back when left mid-fade.</summary>
	[Fact]
	public void Job20_MusicAndAmbience()
	{
		Game.Start("Level_1");
		// With the music setting at 0.5, the final music volume of 0.4 below is this setting times
		// the zone's volume.
		Game.Player.GetComponent<No_mouse>().music = 0.5f;
		AudioSource ambience = Scenes.Obj("Ambience").AddComponent<AudioSource>();
		ambience.volume = 0.9f;
		Zone("Hall", -8, 15).AddComponent<Dolby_Surround>().Source = ambience.gameObject;
		AudioSource music = Game.Get<AudioSource>("MusicSource");
		Game.Place(-8, 4.5f, 0);
		Game.Walk(25);
		Assert.Equal("ambient_lab", music.clip.name);
		Assert.True(music.isPlaying);
		// Right after the clip swap the volume has only begun to fade in, hence the 0.001 to 0.1
		// window.
		Assert.InRange(music.volume, 0.001f, 0.1f);
		EngineHost.Step(250);
		Assert.Equal(0.4f, music.volume, 2);
		// 55 more frames, about 6.6 units, bring the player into the hall. 150 frames later the
		// ambience has dropped from 0.9 to 0.3.
		Game.Walk(55);
		EngineHost.Step(150);
		Assert.Equal(0.3f, ambience.volume, 2);
		Game.Walk(25);
		EngineHost.Step(1000);
		Assert.Equal(0f, music.volume, 3);
		Assert.Null(music.clip);
		Assert.False(music.isPlaying);
		Assert.Equal(0.9f, ambience.volume, 2);
		// Ten frames back and ten forward re-enter the hall and leave it before the lowering ends.
		// 500 frames later the ambience must again be 0.9, not stuck part-way.
		Game.Walk(10, "Vertical", -1);
		Game.Walk(10);
		EngineHost.Step(500);
		Assert.Equal(0.9f, ambience.volume, 2);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Voiced phrases type on a TextMesh in order, by clip length; pausing pauses voice and typing; switched off, it ends after the phrase.</summary>
	[Fact]
	public void Job21_TextAndVoice()
	{
		Game.Start("Level_1");
		GameObject radio = Scenes.Obj("Radio");
		AudioSource voice = radio.AddComponent<AudioSource>();
		TextMesh screen = Scenes.Obj("Screen").AddComponent<TextMesh>();
		Outputtext text = radio.AddComponent<Outputtext>();
		text.isTextMesh = true;
		text.phrase = new[] { "m_05_01", "m_05_02" };
		// With an empty time array and two clips built with 1, the phrases are paced by the clips.
		text.time = new float[0];
		text.sound = new[] { new AudioClip("voice_1", 1), new AudioClip("voice_2", 1) };
		text.show = screen.gameObject;
		EngineHost.Step(2);
		Assert.Equal("P", screen.text);
		Assert.Equal("voice_1", voice.clip.name);
		// Cancel pauses: the voice stops, and 20 frames later the typed text has not grown. The
		// second Cancel resumes both.
		Game.Press(1, "Cancel");
		Assert.False(voice.isPlaying);
		EngineHost.Step(20);
		Assert.Equal("P", screen.text);
		Game.Press(1, "Cancel");
		Assert.True(voice.isPlaying);
		// 70 frames finish the first phrase. 180 more start the second clip with its full text. 60
		// more clear the screen, stop the voice and leave the component disabled.
		EngineHost.Step(70);
		Assert.Equal("Press E to interact", screen.text);
		EngineHost.Step(180);
		Assert.Equal("voice_2", voice.clip.name);
		Assert.Equal("Press X to interact", screen.text);
		EngineHost.Step(60);
		Assert.Equal("", screen.text);
		Assert.False(voice.isPlaying);
		Assert.False(text.enabled);
		// The component is switched on, then off after 2 frames. 200 frames later the screen is
		// empty and voice_1 is still the clip, so the run ended after the first phrase without
		// reaching voice_2. The player's SoundCatcher no longer holds it as the active text.
		text.enabled = true;
		EngineHost.Step(2);
		text.enabled = false;
		EngineHost.Step(200);
		Assert.Equal(("", "voice_1"), (screen.text, voice.clip.name));
		Assert.Null(Game.Player.GetComponent<SoundCatcher>().activeText);
	}

	/// <summary>A cutscene takes control and gives it back; a finish zone does the same; EndGame goes to the menu.</summary>
	[Fact]
	public void Job22_CutscenesAndFinish()
	{
		Game.Start("Level_1");
		GameObject player = Game.Player, hud = Game.Find("HUD"), actor = Scenes.Obj("Actor"), sign = Scenes.Obj("Sign");
		// The actor starts inactive so that onWhenCutScene switching it on can be seen.
		actor.SetActive(false);
		Animator director = Scenes.Obj("Director").AddComponent<Animator>();
		StartCutScene scene = Zone("CutScene", 15, 0).AddComponent<StartCutScene>();
		scene.director = director;
		scene.offWhenCutScene = new[] { hud, player.transform.Find("GunOff").gameObject };
		scene.onWhenCutScene = new[] { actor };
		StartFinish finish = Zone("Finish", 15, 6).AddComponent<StartFinish>();
		finish.Start_OFF = new[] { sign };
		finish.Finish_OFF = new[] { actor };
		// From (15, -2.5) facing +z, 10 frames (about 1.2 units) reach the cut-scene zone at z 0.
		// The 4 extra frames let it take effect.
		Game.Place(15, -2.5f, 0);
		Game.Walk(10);
		EngineHost.Step(4);
		Assert.True(director.GetBool("Trigger"));
		Assert.False(hud.activeSelf);
		Assert.False(Game.Find("Sight").activeSelf);
		Assert.False(player.GetComponent<MouseLook>().enabled);
		Assert.False(Camera.main.GetComponent<PlayerShoot>().enabled);
		// The test calls the cut scene's steps itself, in order: actor on, gun away, then control
		// back without shooting.
		scene.ActivateonWhenCutScene();
		scene.GunOff();
		Assert.True(actor.activeSelf);
		Assert.True(Game.Get<Animator>("GunCamera").GetBool("gunOff"));
		scene.fpsOnwithoutShooting();
		Game.Walk(25);
		Assert.True(hud.activeSelf);
		Assert.True(player.GetComponent<MouseLook>().enabled);
		Assert.False(director.gameObject.activeSelf);
		// 25 more frames walk on into the finish zone at z 6, which turns off the sign from
		// Start_OFF and the player's CharacterMotor.
		Game.Walk(25);
		EngineHost.Step(4);
		Assert.False(sign.activeSelf);
		Assert.False(player.GetComponent<CharacterMotor>().enabled);
		// Setting End finishes the zone within one frame: the Start_OFF objects come back on, the
		// Finish_OFF ones go off and the motor is enabled again.
		finish.End = true;
		EngineHost.Step();
		Assert.True(sign.activeSelf);
		Assert.False(actor.activeSelf);
		Assert.True(player.GetComponent<CharacterMotor>().enabled);
		// An empty save file goes in the test's own persistent folder. EndGame deletes it and
		// shows the Panel, and the menu is loaded on the next frame.
		string save = Application.persistentDataPath + "/player.dat";
		File.WriteAllText(save, "");
		scene.EndGame();
		Assert.False(File.Exists(save));
		Assert.True(Game.Find("Panel").activeSelf);
		EngineHost.Step();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>The icon changes texture every 0.2 s, hides after four rounds, or runs forever.</summary>
	[Fact]
	public void Job23_LoadingIcon()
	{
		Game.Start("Level_1");
		Loading_icon icon = Game.Get<Loading_icon>("Canvas");
		RawImage image = icon.show.GetComponent<RawImage>();
		icon.enabled = true;
		EngineHost.Step();
		Assert.True(icon.show.activeSelf);
		// The first frame shows load_0 and the frame 10 later shows load_1, so with the 0.2 s
		// interval each frame is 0.02 s.
		Assert.Equal("load_0", image.texture.name);
		EngineHost.Step(10);
		Assert.Equal("load_1", image.texture.name);
		// 1 + 10 + 188 = 199 frames keep the icon shown. The 200th frame, 4 s in, hides it and
		// disables the component: 20 changes of 0.2 s.
		EngineHost.Step(188);
		Assert.True(icon.show.activeSelf);
		EngineHost.Step();
		Assert.False(icon.show.activeSelf);
		Assert.False(icon.enabled);
		icon.forever = true;
		icon.enabled = true;
		EngineHost.Step(400);
		Assert.True(icon.show.activeSelf);
		Assert.Equal("load_0", image.texture.name);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Test on start, a zone, the end zone and the last note read grant their achievements.</summary>
	[Fact]
	public void Job24_Achievements()
	{
		Game.Start("Level_1");
		Scenes.Obj("Steam").AddComponent<Test>();
		Zone("AchZone", -15, -10).AddComponent<AchByTrig>().ach_name = "ACH_TRIG";
		Zone("EndZone", -15, -6).AddComponent<Ach_End>().ach_name = "ACH_END";
		GameObject note = Scenes.Obj("Note");
		Ach_Noting notes = Scenes.Obj("Notes").AddComponent<Ach_Noting>();
		notes.obj_to_off = new[] { note };
		notes.Ach_Name = "ACH_NOTES";
		// The zones sit at z -10, -6 and -2 on x -15. The note zone's first option turns the note
		// off before the second makes Ach_Noting check, so the one object in obj_to_off is already
		// off.
		Zone("NoteZone", -15, -2, new options { ObjectToTrig = note, ToSetActive_OFF = true }, new options { ObjectToTrig = notes.gameObject, Check_Note_Ach = true });
		// From z -12, 100 frames (about 12 units) cross all three zones.
		Game.Place(-15, -12, 0);
		Game.Walk(100);
		foreach (string name in new[] { "ACH_TEST", "ACH_TRIG", "ACH_END", "ACH_NOTES" })
		{
			Steamworks.SteamUserStats.GetAchievement(name, out bool got);
			Assert.True(got, name);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Zones add a task with the alarm, remove it, and a removed task is not added again.</summary>
	[Fact]
	public void Job25_Tasks()
	{
		Game.Start("Level_1");
		No_mouse player = Game.Player.GetComponent<No_mouse>();
		Zone("Add", 15, -10, new options { Add_Task = 3 });
		Zone("Remove", 15, -6, new options { Remove_Task = 3 });
		Zone("Again", 15, -2, new options { Add_Task = 3 });
		// From z -12, 12 frames (1.44 units) reach the add zone at z -10. Each later 33 frames
		// (about 4 units) reach the next zone 4 further on.
		Game.Place(15, -12, 0);
		Game.Walk(12);
		Assert.True(player.active_tasks[3]);
		Assert.True(Game.Get<Animator>("Task").GetBool("Alarm"));
		Game.Walk(33);
		Assert.False(player.active_tasks[3]);
		Assert.True(player.removed_tasks[3]);
		Game.Walk(33);
		// The Again zone would add task 3 anew, but a task in removed_tasks stays inactive.
		Assert.False(player.active_tasks[3]);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Gamepad buttons and sticks give "joystick", keys and mouse give "keyboard".</summary>
	[Fact]
	public void Job26_InputDevice()
	{
		Game.Start("Level_1");
		Input_device device = Game.Player.GetComponent<Input_device>();
		// Each input lasts one frame and is cleared by ReleaseAll, so the device follows the
		// latest one: a gamepad button, the W key, a stick axis, then mouse button 0.
		EngineHost.Hold(KeyCode.Joystick1Button0);
		EngineHost.Step();
		Assert.Equal("joystick", device.input_device);
		EngineHost.ReleaseAll();
		EngineHost.Hold(KeyCode.W);
		EngineHost.Step();
		Assert.Equal("keyboard", device.input_device);
		EngineHost.ReleaseAll();
		EngineHost.SetAxis("XC Left Stick Y", -1);
		EngineHost.Step();
		Assert.Equal("joystick", device.input_device);
		EngineHost.ReleaseAll();
		EngineHost.HoldMouse(0);
		EngineHost.Step();
		Assert.Equal("keyboard", device.input_device);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Facing a "stairs" step gives slope limit 90, facing a plain crate 45.</summary>
	[Fact]
	public void Job27_Stairs()
	{
		Game.Start("Level_1");
		// Both boxes are built with 2, 0.5, 0.5: the stairs-tagged one centred at z 0.6 and a
		// plain one at z -0.6. Their near faces, at z 0.35 and -0.35, lie equally far in front of
		// and behind the player at z 0.
		GameObject steps = Scenes.Obj("Steps", null, 15, 0.25f, 0.6f);
		steps.tag = "stairs";
		Scenes.Box(steps, 2, 0.5f, 0.5f);
		Scenes.Box(Scenes.Obj("Crate", null, 15, 0.25f, -0.6f), 2, 0.5f, 0.5f);
		Game.Place(15, 0, 0);
		CharacterController body = Game.Player.GetComponent<CharacterController>();
		// Holding W for one frame moves toward the steps and sets slopeLimit to 90. Holding S
		// moves back toward the crate and sets it back to 45.
		EngineHost.Hold(KeyCode.W);
		EngineHost.Step();
		Assert.Equal(90f, body.slopeLimit);
		EngineHost.ReleaseAll();
		EngineHost.Hold(KeyCode.S);
		EngineHost.Step();
		Assert.Equal(45f, body.slopeLimit);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>A Terminal console and a Noting cube open the notes panel with blur and no control; Fire1 closes it and fires no shot.</summary>
	[Fact]
	public void Job28_NotesTerminal()
	{
		Game.Start("Level_1");
		GameObject panel = Scenes.Obj("Notes"), player = Game.Player;
		panel.SetActive(false);
		GameObject pc = Scenes.Obj("PC", null, 15, 1.85f, 2);
		pc.tag = "Iter";
		Scenes.Box(pc, 1, 1, 1);
		pc.AddComponent<MeshRenderer>();
		Terminal terminal = pc.AddComponent<Terminal>();
		terminal.panel = panel;
		terminal.enabled = false;
		Trigger use = pc.AddComponent<Trigger>();
		use.Enabled = true;
		use.condition_objects = new GameObject[0];
		use.objects = new[] { new options { ObjectToTrig = pc, Terminal = true } };
		GameObject cube = Scenes.Obj("Diary", null, 15, 1.85f, -2);
		cube.tag = "Cube";
		Scenes.Box(cube, 0.5f, 0.5f, 0.5f);
		cube.AddComponent<MeshRenderer>();
		cube.AddComponent<Rigidbody>();
		Trigger read = cube.AddComponent<Trigger>();
		read.condition_objects = new GameObject[0];
		// The Diary's own Trigger targets the PC, so reading the cube opens the same terminal
		// panel.
		read.objects = new[] { new options { ObjectToTrig = pc, Noting = true } };
		Game.Place(15, 0, 0);
		// The first pass faces +z toward the PC at z 2. Place with yaw 180 then turns the player
		// toward the Diary at z -2 for the second pass.
		for (int i = 0; i < 2; i++)
		{
			Game.Press(1, "Iteract");
			Assert.True(panel.activeSelf);
			Assert.True(Camera.main.GetComponent<Blur>().enabled);
			Assert.False(player.GetComponent<CharacterMotor>().enabled);
			Assert.False(player.GetComponent<MouseLook>().enabled);
			// Fire1 closes the panel and gives back control. No Bullet may exist afterwards, so
			// the press must not also count as a shot.
			Game.Press(1, "Fire1");
			Assert.Empty(Object.FindObjectsOfType<Bullet>());
			Assert.False(panel.activeSelf);
			Assert.False(Camera.main.GetComponent<Blur>().enabled);
			Assert.True(player.GetComponent<CharacterMotor>().enabled);
			Assert.True(player.GetComponent<MouseLook>().enabled);
			Game.Place(15, 0, 180);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>A lever's Animate option triggers an Animator, runs an AnimationScript both ways and plays a legacy clip.</summary>
	[Fact]
	public void Job29_AnimatedObjects()
	{
		Game.Start("Level_1");
		AnimationClip clip = new AnimationClip("open");
		Animator lift = Scenes.Obj("Lift").AddComponent<Animator>();
		Animation hatch = Scenes.Obj("Hatch").AddComponent<Animation>();
		AnimationScript gate = Scenes.Obj("Gate", null, 15, 3, 5).AddComponent<AnimationScript>();
		gate.offset = new Vector3(0, 2, 0);
		gate.speed = 2;
		gate.enabled = false;
		GameObject lever = Scenes.Obj("Lever", null, 15, 1.85f, 2);
		lever.tag = "Iter";
		Scenes.Box(lever, 1, 1, 1);
		lever.AddComponent<MeshRenderer>();
		Trigger use = lever.AddComponent<Trigger>();
		use.Enabled = true;
		use.condition_objects = new GameObject[0];
		// There is one Animate option per target kind: an Animator gets its Default bool, a legacy
		// Animation plays the clip by name, and an AnimationScript is enabled to move.
		use.objects = new[] { new options { ObjectToTrig = lift.gameObject, Animate = clip }, new options { ObjectToTrig = hatch.gameObject, Animate = clip }, new options { ObjectToTrig = gate.gameObject, Animate = clip } };
		Game.Place(15, 0, 0);
		Game.Press(1, "Iteract");
		Assert.True(lift.GetBool("Default"));
		Assert.Equal("open", hatch.played);
		Assert.True(gate.enabled);
		// 60 frames move the gate from y 3 by its offset of 2 to y 5, after which it disables
		// itself. The second press moves it back to 3.
		EngineHost.Step(60);
		Assert.Equal(5f, gate.transform.position.y, 3);
		Assert.False(gate.enabled);
		Game.Press(1, "Iteract");
		EngineHost.Step(60);
		Assert.Equal(3f, gate.transform.position.y, 3);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Vertical walks, Mouse X turns the player, Mouse Y pitches the camera, Horizontal strafes.</summary>
	[Fact]
	public void Job30_WalkAndLook()
	{
		Game.Start("Level_1");
		Transform player = Game.Player.transform;
		Game.Place(15, -15, 0);
		Game.Walk(50);
		// 50 frames carry the player 6 units along +z from -15, which is 0.12 units a frame.
		Assert.True(player.position == new Vector3(15, 1.05f, -9));
		// Mouse Y is held with Mouse X for the same 6 frames, and Walk's ReleaseAll ends both. Yaw
		// grows 1.8 degrees a frame to 10.8, and the camera pitches up by the same angle, so its
		// forward has a height of sin 10.8°.
		EngineHost.SetAxis("Mouse Y", 1);
		Game.Walk(6, "Mouse X");
		Assert.Equal(10.8f, player.eulerAngles.y, 2);
		Assert.Equal(Mathf.Sin(10.8f * Mathf.Deg2Rad), Camera.main.transform.forward.y, 3);
		Game.Walk(25, "Horizontal", -1);
		// 25 frames at the same 0.12 units a frame give 3 units along -right, the player's left,
		// measured with the turned right vector.
		Assert.True(Vector3.Distance(player.position, new Vector3(15, 1.05f, -9) - 3 * player.right) < 0.01f);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>A following camera eases round to the player and keeps facing them as they walk.</summary>
	[Fact]
	public void Job31_CameraFollow()
	{
		Game.Start("Level_1");
		Transform cam = Scenes.Obj("Watcher", null, 10, 5, 10).AddComponent<CameraFollow>().transform;
		// After one frame the camera is still more than about 25.8 degrees off the player (cosine
		// under 0.9), so it eases round rather than snapping.
		EngineHost.Step();
		Assert.True(Facing(cam) < 0.9f);
		EngineHost.Step(200);
		Assert.True(Facing(cam) > 0.9999f);
		Game.Walk(50);
		EngineHost.Step(200);
		Assert.True(Facing(cam) > 0.9999f);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>
	/// Cosine of the angle between the camera's forward and the line to the player. 1 means aimed
	/// straight at them, and 0.9999 allows about 0.8 degrees.
	/// </summary>
	static float Facing(Transform cam)
	{
		return Vector3.Dot(cam.forward, (Game.Player.transform.position - cam.position).normalized);
	}

	/// <summary>The smooth light swings to its upper bound and back to the lower; the impulse light jumps within them.</summary>
	[Fact]
	public void Job32_LightFlicker()
	{
		Game.Start("Level_1");
		Light smooth = Scenes.Obj("Lamp").AddComponent<Light>();
		smooth.gameObject.AddComponent<Light_shine>().speed = 5;
		Light flicker = Scenes.Obj("Bulb").AddComponent<Light>();
		flicker.gameObject.AddComponent<Light_shine>().impulse = true;
		// bottom is lowered only once top has passed 4.9, so the low must come after the swing up.
		// last starts at the Light's default intensity of 1, so even the first impulse frame must
		// change it.
		float top = 0, bottom = 5, last = 1;
		for (int i = 0; i < 400; i++)
		{
			EngineHost.Step();
			top = Mathf.Max(top, smooth.intensity);
			bottom = top > 4.9f ? Mathf.Min(bottom, smooth.intensity) : bottom;
			Assert.InRange(flicker.intensity, 0.5f, 5f);
			Assert.NotEqual(last, flicker.intensity);
			last = flicker.intensity;
		}
		Assert.True(top > 4.9f && bottom < 0.6f);
		Assert.Empty(EngineHost.exceptions);
	}
}
