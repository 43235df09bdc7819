/*
 * Builds the game's two scenes in code and registers each builder with EngineHost under its scene
 * name, so a scene's objects exist only once its builder runs. Small helpers make a named object
 * at a local position, add a box collider, or switch a behaviour off while passing it on. Both
 * builders share the menu and camera setups. Objects get the names, tags, children and fields that
 * the game's scripts look up, so renaming or reparenting one here can break a lookup elsewhere.
 * Cross-references are wired directly: for example, the receiver points at the door, and the lock
 * holds that same door.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Does what Unity's editor does for the game: builds the scenes "Menu" (0) and "Level_1" (1) in
/// code, with the objects and names that the scripts look up.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Menu is added before Level_1, and each builder is passed as a delegate rather than run
		// here.
		EngineHost.AddScene("Menu", BuildMenu);
		EngineHost.AddScene("Level_1", BuildLevel);
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// This is set after parenting because assigning transform.parent keeps the world position.
		// Setting localPosition afterwards makes x, y and z count from the parent, and with no
		// parent they are world coordinates.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return box;
	}

	static T Off<T>(T behaviour) where T : Behaviour
	{
		// The behaviour is returned so that a component can be added, disabled and kept in one
		// expression, as with the loading icons and Blur.
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>A hidden panel of the menu, which the Animator bool shows and hides.</summary>
	static Button Panel(GameObject menu, string name, string button, string flag)
	{
		GameObject panel = Obj(name, menu);
		// Panels start hidden, and the Animator binding for the flag is what shows them later.
		panel.SetActive(false);
		menu.GetComponent<Animator>().Bind(flag, panel);
		// The button is returned, not the panel, so callers that need the panel take the button's
		// parent.
		return Obj(button, panel).AddComponent<Button>();
	}

	static Texture[] Icons()
	{
		// Each call builds a new array, so the menu's loading icon and the canvas's loading icon
		// do not share one.
		return new Texture[] { new Texture("load_0"), new Texture("load_1"), new Texture("load_2"), new Texture("load_3"), new Texture("load_4") };
	}

	/// <summary>The camera with the image effects that the settings switch.</summary>
	static GameObject MainCamera(GameObject parent, float y)
	{
		GameObject cam = Obj("Main Camera", parent, 0, y, 0);
		// The tag lets Camera.main find this camera, and Terminal reaches its Blur that way.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<PostProcessingBehaviour>();
		cam.AddComponent<CC_Sharpen>();
		cam.AddComponent<GlobalFog>();
		cam.AddComponent<SunShafts>();
		cam.AddComponent<BrightnessEffect>();
		cam.AddComponent<CameraMotionBlur>();
		cam.AddComponent<ScreenSpaceAmbientOcclusion>();
		cam.AddComponent<Antialiasing>();
		// Blur is the only effect switched off at the start, and Terminal turns it on while a
		// terminal is open.
		Off(cam.AddComponent<Blur>());
		return cam;
	}

	/// <summary>"Menu" with its panels, Animator and loading icon, shared by both scenes. The panels
	/// are shown and hidden by Menu's Animator bools, as the menu's animation clips do; "Main" is
	/// shown from the start in the menu scene, and by "Meeting_off" in the pause menu.</summary>
	static GameObject MenuObject(bool pause)
	{
		GameObject menu = Obj("Menu");
		menu.AddComponent<Animator>();
		Menu script = menu.AddComponent<Menu>();
		Loading_icon icon = Off(menu.AddComponent<Loading_icon>());
		icon.icon = Icons();
		icon.show = Obj("LoadImage", menu);
		icon.show.AddComponent<RawImage>();
		// Panel returns the Game button, so the button's parent is the Main panel itself.
		script.Main = Panel(menu, "Main", "Game", "Meeting_off").transform.parent.gameObject;
		Obj("Continue", script.Main).AddComponent<Button>().gameObject.SetActive(false);
		// Panel has already hidden Main, so this line only changes something in the menu scene,
		// where pause is false and Main shows at once.
		script.Main.SetActive(!pause);
		Panel(menu, "NEW_GAME_PANEL", "NO", "New_Game");
		Panel(menu, "Options", "Game", "Option");
		Panel(menu, "Game_settings", "Back", "Game_opt");
		Panel(menu, "Graphic_setings", "Back", "Graphic");
		Panel(menu, "Sound", "Back", "Sound");
		Panel(menu, "Controls", "Back", "Controls");
		script.settings = Obj("Settings", menu);
		Obj("Dropdown", script.settings).AddComponent<Dropdown>();
		script.settings.SetActive(false);
		// This finds the panel by the name passed to Panel above, so changing that name breaks
		// this lookup.
		GameObject game = menu.transform.Find("Game_settings").gameObject;
		settingsGame_ panel = game.AddComponent<settingsGame_>();
		// Language ranges from 0 to 3 and Invert from 0 to 1, and both get a Text label child;
		// Sensitivity runs from 0.1 to 3 with no label.
		panel.Lang_slider = Slider(game, "Language", 0, 3, true);
		panel.Sensitivity = Slider(game, "Sensitivity", 0.1f, 3, false);
		panel.Invert_slider = Slider(game, "Invert", 0, 1, true);
		// Only Language and Invert get listeners here, so setting Sensitivity runs no handler. A
		// listener fires only when the clamped value actually changes.
		panel.Lang_slider.onValueChanged.AddListener(v => panel.Lang());
		panel.Invert_slider.onValueChanged.AddListener(v => panel.Invert());
		GameObject sound = menu.transform.Find("Sound").gameObject;
		Sound volumes = sound.AddComponent<Sound>();
		volumes.Master_vol = Slider(sound, "Master", 0, 1, false);
		volumes.Music = Slider(sound, "Music", 0, 1, false);
		// Music gets no listener, so only Master calls a handler when moved.
		volumes.Master_vol.onValueChanged.AddListener(v => volumes.Master_change());
		// Both objects are made without a parent, so they sit at the scene's root beside Menu.
		Obj("UI_SOUND").AddComponent<AudioSource>();
		Obj("EventSystem");
		return menu;
	}

	static Slider Slider(GameObject panel, string name, float min, float max, bool label)
	{
		Slider slider = Obj(name, panel).AddComponent<Slider>();
		// The bounds only clamp later assignments to value, and the starting value is left as it
		// is.
		slider.minValue = min;
		slider.maxValue = max;
		if (label)
		{
			Obj("Text", slider.gameObject).AddComponent<Text>();
		}
		return slider;
	}

	static void BuildMenu()
	{
		MenuObject(false);
		// The menu scene's player has no PlayerStats, so the report finds it by the Player tag but
		// prints no health.
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<No_mouse>();
		player.AddComponent<AudioSource>();
		MainCamera(null, 1);
	}

	static Material[] DoorMaterials()
	{
		return new Material[] { new Material("Door_frame"), new Material("Door_light") };
	}

	static void BuildLevel()
	{
		// The floor is a 40 by 40 slab one unit thick, centred at -0.5, so its top face is at y =
		// 0.
		Box(Obj("Floor", null, 0, -0.5f, 0), 40, 1, 40);

		// The canvas: HUD, tasks, hint, sight, subtitles and the loading panel.
		GameObject canvas = Obj("Canvas");
		Loading_icon loading = Off(canvas.AddComponent<Loading_icon>());
		loading.icon = Icons();
		loading.show = Obj("LoadImage", canvas);
		loading.show.AddComponent<RawImage>();
		GameObject hud = Obj("HUD", canvas);
		// The colour is red with alpha 0, so the HUD overlay starts fully transparent.
		hud.AddComponent<RawImage>().color = new Color(1, 0, 0, 0);
		hud.AddComponent<Animator>();
		Obj("Task", canvas).AddComponent<Animator>();
		GameObject info = Obj("IterInfo", canvas);
		info.AddComponent<Animator>();
		Obj("Text", info).AddComponent<Text>();
		Obj("Sight", canvas);
		Obj("Panel", canvas).SetActive(false);
		GameObject subtitles = Obj("Subtitles", canvas);
		subtitles.AddComponent<Animator>().SetBool("PopUp", false);
		Obj("Text", subtitles).AddComponent<Text>();

		GameObject menu = MenuObject(true);
		// The level's menu copy starts inactive, with Main hidden because pause is true, and
		// No_mouse receives it below.
		menu.SetActive(false);

		// The player rig: controller, camera, gun and the trigger that lowers the gun near walls.
		GameObject player = Obj("First Person Controller", null, 0, 1.05f, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		No_mouse settings = player.AddComponent<No_mouse>();
		settings.Canvas_main = canvas;
		settings.Menu = menu;
		player.AddComponent<Autosave>();
		player.AddComponent<SoundCatcher>();
		player.AddComponent<PlayerStats>();
		player.AddComponent<Input_device>();
		player.AddComponent<OutlineController>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<CharacterMotor>();
		// With sensitivityY at 0, the body only turns left and right. The camera's MouseLook below
		// has sensitivityX at 0 and only pitches, so the body never tilts.
		player.AddComponent<MouseLook>().sensitivityY = 0;
		player.AddComponent<Addition_Movement>();
		player.AddComponent<Crouch>();
		player.AddComponent<ClimbStairs>();
		backlightObject look = player.AddComponent<backlightObject>();
		look.Canvas = canvas;
		look.FPC = player;
		look.distance = 3;
		player.AddComponent<Drug_and_Drop>().distance = 3;
		GameObject gunOff = Obj("GunOff", player, 0, 0.8f, 0.9f);
		Box(gunOff, 0.4f, 0.4f, 0.6f, true);
		// The body is kinematic so that physics does not push this trigger box away from the
		// player it is parented to.
		gunOff.AddComponent<Rigidbody>().isKinematic = true;
		gunOff.AddComponent<GunOff>();

		// The camera sits at local y 0.8 on a player standing at 1.05, which puts the eye at world
		// y 1.85. That is the height given to the Field, mirror, platform, receiver, console and
		// cube, so a level view meets them.
		GameObject cam = MainCamera(player, 0.8f);
		cam.AddComponent<MouseLook>().sensitivityX = 0;
		cam.AddComponent<CameraFade>();
		GameObject gunCamera = Obj("GunCamera", cam);
		gunCamera.AddComponent<Animator>();
		GameObject gun = Obj("Gun", gunCamera);
		gun.AddComponent<Animator>();
		GameObject firePos = Obj("FirePos", gun, 0.2f, -0.2f, 0.7f);
		firePos.AddComponent<AudioSource>();

		GameObject bullet = Obj("FireBall");
		Box(bullet, 0.1f, 0.1f, 0.1f);
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<MeshRenderer>().material = new Material("Glow_blue");
		bullet.AddComponent<AudioSource>();
		Bullet shot = bullet.AddComponent<Bullet>();
		shot.speed = 20;
		shot.bulletHole = EngineHost.TakeOut(Obj("BulletHole"));
		shot.sparks = EngineHost.TakeOut(Obj("Sparks"));
		shot.FieldSparks = EngineHost.TakeOut(Obj("FieldSparks"));
		PlayerShoot shoot = cam.AddComponent<PlayerShoot>();
		shoot.gunCamera = cam;
		shoot.FirePos = firePos;
		// The gun and the bullet share this one Sparks object.
		shoot.sparks = shot.sparks;
		// The FireBall becomes PlayerShoot's template only after all its Bullet fields are set.
		shoot.FireBall = EngineHost.TakeOut(bullet);

		// Shooting puzzle, ahead: a Field, a mirror turned to the checked platform, which bounces
		// the shot to the receiver, which opens the door.
		GameObject field = Obj("Field", null, 0, 1.85f, 3);
		Box(field, 2, 2, 0.5f, true);
		field.AddComponent<Field>().mat = new Material("Glow_low");
		GameObject mirror = Obj("Mirror", null, 0, 1.85f, 6);
		// The mirror is turned 135 degrees about the vertical axis, so it faces diagonally and not
		// straight back along z.
		mirror.transform.rotation = Quaternion.Euler(0, 135, 0);
		Box(mirror, 1, 1, 0.2f);
		mirror.AddComponent<Platform>().Mirror = true;
		GameObject platform = Obj("Platform", null, 4, 1.85f, 2.4f);
		Box(platform, 1, 1, 1);
		Platform check = platform.AddComponent<Platform>();
		check.isCheck = true;
		check.Lamps_ON = new Material("Lamps_ON");
		// The lamps start with Lamps_OFF, and the Platform script holds Lamps_ON separately.
		Obj("Lamps", platform).AddComponent<MeshRenderer>().material = new Material("Lamps_OFF");

		GameObject door = Obj("Door", null, 10, 1, 10);
		Box(door, 3, 3, 3, true);
		door.AddComponent<Animator>();
		door.AddComponent<AudioSource>();
		Automatic_door opener = door.AddComponent<Automatic_door>();
		opener.door = Obj("Frame", door);
		// Each side gets its own array of new materials from DoorMaterials, so the two sides share
		// no Material instance.
		Obj("Left", opener.door).AddComponent<MeshRenderer>().materials = DoorMaterials();
		Obj("Right", opener.door).AddComponent<MeshRenderer>().materials = DoorMaterials();
		// The door starts inactive; the receiver below names it as ObjToActivate, and the lock
		// holds the same object.
		door.SetActive(false);
		GameObject doorLock = Obj("DoorLock", null, 10, 1, 14);
		Box(doorLock, 3, 3, 1, true);
		LockDoor locker = doorLock.AddComponent<LockDoor>();
		locker.door = door;
		locker.OFF = new Material("Door_off");
		locker.obj_OFF = Obj("LockLight", null, 10, 3, 14);

		GameObject reciever = Obj("Reciever", null, 1.5f, 1.85f, 0);
		Box(reciever, 1, 1, 1);
		reciever.AddComponent<MeshRenderer>().material = new Material("Reciever_off");
		reciever.AddComponent<AudioSource>();
		Reciever target = reciever.AddComponent<Reciever>();
		// The receiver is tied only to the checked platform, not to the mirror.
		target.platforms = new GameObject[] { platform };
		target.ObjToActivate = door;
		target.activated = new Material("Reciever_on");

		// Behind: an "Iter" console whose trigger shows a note and adds task 1.
		GameObject console = Obj("Console", null, 0, 1.85f, -3);
		console.tag = "Iter";
		Box(console, 1, 1, 1);
		console.AddComponent<MeshRenderer>();
		console.AddComponent<AudioSource>();
		// The note starts disabled, with one phrase key shown for 2 seconds and no sound clips.
		// The Trigger's option with Ouputtext set points back at this same console.
		Outputtext note = Off(console.AddComponent<Outputtext>());
		note.phrase = new string[] { "m_01_01" };
		note.time = new float[] { 2 };
		note.sound = new AudioClip[0];
		note.show = subtitles;
		Trigger use = console.AddComponent<Trigger>();
		use.Enabled = true;
		use.Switch_BackL_once = true;
		use.condition_objects = new GameObject[0];
		use.objects = new options[] { new options { ObjectToTrig = console, Ouputtext = true, Add_Task = 1 } };

		// Left: a cube to carry.
		GameObject cube = Obj("Cube", null, -3, 1.85f, 0);
		// Autosave finds the objects it saves and restores by the Cube tag.
		cube.tag = "Cube";
		Box(cube, 0.5f, 0.5f, 0.5f);
		cube.AddComponent<MeshRenderer>();
		cube.AddComponent<Rigidbody>().mass = 2;

		// A checkpoint zone that adds task 2, then saves, once.
		GameObject checkpoint = Obj("Checkpoint", null, -8, 1, -8);
		Box(checkpoint, 2, 3, 2, true);
		Trigger save = checkpoint.AddComponent<Trigger>();
		save.Enabled = true;
		save.DestroyCallingObject = true;
		save.condition_objects = new GameObject[0];
		save.objects = new options[] { new options { Add_Task = 2 }, new options { Save_Load = true } };
		checkpoint.AddComponent<En_by_trig>();

		// A laser, pointing back, whose beam ends at a wall.
		GameObject laser = Obj("Laser", null, 6, 1.5f, -4);
		// Turned 180 degrees, the laser at z = -4 points along -z toward LaserWall at z = -8, four
		// units away.
		laser.transform.rotation = Quaternion.Euler(0, 180, 0);
		laser.AddComponent<LineRenderer>();
		laser.AddComponent<Laser>();
		GameObject beam = Obj("LaserTrigger", laser);
		// Parenting keeps the world rotation, so a fresh child of the turned laser would carry a
		// local turn of 180 degrees. Resetting the local rotation makes the beam trigger point the
		// same way as the laser.
		beam.transform.localRotation = Quaternion.identity;
		Box(beam, 0.1f, 0.1f, 1, true);
		beam.AddComponent<LaserTrigger>();
		beam.AddComponent<AudioSource>();
		GameObject cursor = Obj("Cursor", laser);
		// The same reset makes the cursor face along the laser.
		cursor.transform.localRotation = Quaternion.identity;
		cursor.AddComponent<LineRenderer>();
		cursor.AddComponent<LaserCursor>();
		Box(Obj("LaserWall", null, 6, 1.5f, -8), 3, 3, 0.2f);

		// A music zone that fades its clip in.
		GameObject music = Obj("MusicSource", null, -8, 3, 8);
		AudioSource source = music.AddComponent<AudioSource>();
		// The source starts at 0.5, and Mus_TRIG holds 0.8 as the volume for its clip.
		source.volume = 0.5f;
		music.AddComponent<Music>();
		GameObject zone = Obj("MusicZone", null, -8, 1, 8);
		// The zone is a 4-unit trigger cube centred at y = 1, and the source hangs above it at y =
		// 3.
		Box(zone, 4, 4, 4, true);
		Mus_TRIG swap = zone.AddComponent<Mus_TRIG>();
		swap.volume = 0.8f;
		swap.Source = music;
		swap.SoundToChange = new AudioClip("ambient_lab", 60);
	}
}
