/*
 * Drives the menu scene and the Level_1 pause menu through Menu methods and the settings panels.
 * The checks cover Animator flags, the selected button, UI sound, scene loads and the contents of
 * the options file. Most facts start with Game.Start, while OptionsFile and UnreadableOptionsFile
 * begin with Game.Fresh and boot through Load so first-run reading and writing of the file runs.
 * Settings reach the file through panel Apply methods or No_mouse.Save_options. They are read back
 * by reopening a panel or by loading Level_1. Each fact asserts that EngineHost recorded no
 * exceptions.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The options file is read directly from this relative path to check what the game wrote.
	/// </summary>
	const string Options = "Data\\Options.xml";

	/// <summary>Job 1: each panel opens and closes through its Animator bool, sound and button; _2 and _3 re-apply settings.</summary>
	[Fact]
	public void MainMenuPanels()
	{
		Game.Start();
		Menu m = Game.Get<Menu>("Menu");
		Animator anim = Game.Get<Animator>("Menu");
		AudioSource ui = Game.Get<AudioSource>("UI_SOUND");
		// Each tuple gives the open and close methods and the Animator bool they toggle. It also
		// names the panel and button selected on open, the panel whose Game button is selected on
		// close, and whether closing re-applies settings.
		var panels = new (Action open, Action back, string flag, string panel, string button, string backTo, bool reapply)[]
		{
			(m.Open_Episodes, m.Return, "New_Game", "NEW_GAME_PANEL", "NO", "Main", false),
			(m.Open_Options, m.Return_opt, "Option", "Options", "Game", "Main", false),
			(m.Open_Game_opt, m.Return_game_opt, "Game_opt", "Game_settings", "Back", "Options", false),
			(m.Open_Graphic, m.Return_game_opt_2, "Graphic", "Graphic_setings", "Back", "Options", true),
			(m.Open_Sound, m.Return_game_opt_3, "Sound", "Sound", "Back", "Options", true),
			(m.Open_Controls, m.Return_game_opt_4, "Controls", "Controls", "Back", "Options", false),
		};
		foreach (var p in panels)
		{
			// The UI sound is stopped before each call, so isPlaying proves that this call played
			// it.
			ui.Stop();
			p.open();
			Assert.True(anim.GetBool(p.flag));
			Assert.True(ui.isPlaying);
			Assert.Equal(Game.Find(p.panel).transform.Find(p.button).gameObject, EngineHost.selectedButton.gameObject);
			ui.Stop();
			// Volume is zeroed before closing. The graphic and sound returns must set it back to
			// 1, and the others must leave it at 0.
			AudioListener.volume = 0;
			p.back();
			Assert.False(anim.GetBool(p.flag));
			Assert.True(ui.isPlaying);
			Assert.Equal(Game.Find(p.backTo).transform.Find("Game").gameObject, EngineHost.selectedButton.gameObject);
			Assert.Equal(p.reapply ? 1 : 0, AudioListener.volume);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 2: a new game saves additional 0, deletes the save and loads Level_1 with the loading icon.</summary>
	[Fact]
	public void NewGame()
	{
		Game.Start();
		No_mouse player = Game.Get<No_mouse>("Player");
		// additional is saved as 1 and a save file is written, so StartLevel can be seen to store
		// 0 and delete the save.
		player.additional = 1;
		player.Save_options();
		File.WriteAllText(Application.persistentDataPath + "/player.dat", "save");
		Game.Get<Menu>("Menu").StartLevel();
		Loading_icon icon = Game.Get<Loading_icon>("Menu");
		// The loading icon must run forever and the EventSystem must be off before the scene
		// changes. Level_1 is loaded one frame later.
		Assert.True(icon.enabled && icon.forever);
		Assert.False(Game.Find("EventSystem").activeSelf);
		Assert.Contains("<Additional>0</Additional>", File.ReadAllText(Options));
		Assert.False(File.Exists(Application.persistentDataPath + "/player.dat"));
		EngineHost.Step();
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 3: from the pause menu, MainMenu restores time and loads "Menu"; Exit quits.</summary>
	[Fact]
	public void BackToMenuAndExit()
	{
		Game.Start("Level_1");
		// Cancel pauses first, so MainMenu must put timeScale back to 1.
		Game.Press(1, "Cancel");
		Game.Get<Menu>("Menu").MainMenu();
		Assert.Equal(1, Time.timeScale);
		EngineHost.Step();
		Assert.Equal("Menu", Application.loadedLevelName);
		Game.Get<Menu>("Menu").Exit();
		Assert.True(EngineHost.quit);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 4: each dropdown position sets its quality level and effects, and reads back from the file.</summary>
	[Fact]
	public void GraphicsDropdown()
	{
		Game.Start();
		Menu m = Game.Get<Menu>("Menu");
		m.Open_Settings();
		Dropdown drop = Game.Get<Dropdown>("Dropdown");
		Camera cam = Camera.main;
		// Dropdown positions 0, 1 and 2 give quality levels 0, 3 and 5. Only position 2 turns on
		// fog and the four camera effects.
		int[] levels = { 0, 3, 5 };
		for (int v = 2; v >= 0; v--)
		{
			drop.value = v;
			m.Apply_qual();
			bool high = v == 2;
			Assert.Equal(levels[v], QualitySettings.GetQualityLevel());
			Assert.Equal(high, RenderSettings.fog);
			Assert.Equal(high, cam.GetComponent<CameraMotionBlur>().enabled);
			Assert.Equal(high, cam.GetComponent<ScreenSpaceAmbientOcclusion>().enabled);
			Assert.Equal(high, cam.GetComponent<Antialiasing>().enabled);
			Assert.Equal(high, cam.GetComponent<SunShafts>().enabled);
			// The dropdown is moved to another value, and Open_Settings must restore the applied
			// one from the file.
			drop.value = (v + 1) % 3;
			m.Open_Settings();
			Assert.Equal(v, drop.value);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 5: defaults from the machine are written, then a file is read back and applied.</summary>
	[Fact]
	public void OptionsFile()
	{
		Game.Fresh();
		// Russian, 1024 of graphics memory and a 1920 by 1080 desktop are set before the first
		// boot. The defaults written from them must be ru, graphics 1 and resolution 14.
		EngineHost.systemLanguage = SystemLanguage.Russian;
		EngineHost.graphicsMemorySize = 1024;
		EngineHost.SetDesktop(1920, 1080);
		Load();
		No_mouse p = Game.Get<No_mouse>("Player");
		Assert.Equal(("ru", 1, 14), (p.language, p.quality, p.resol));
		string file = File.ReadAllText(Options);
		Assert.Contains("<Language>ru</Language>", file);
		Assert.Contains("<Graphics>1</Graphics>", file);
		Assert.Contains("<Resolution>14</Resolution>", file);
		Assert.Equal((3, 1, true), (QualitySettings.GetQualityLevel(), QualitySettings.vSyncCount, RenderSettings.fog));
		// apply_resol(3) must set the screen to 1280 by 720.
		p.apply_resol(3);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));
		// A hand-written file with Italian, sensitivity 1.5, invert, no vsync, brightness 0.5,
		// master 0.4 and graphics 2 must all be applied when Level_1 loads.
		File.WriteAllText(Options, "<Information><Language>it</Language><Sensitivity>1.5</Sensitivity><Invert>true</Invert><VSync>0</VSync>"
			+ "<Brightness>0.5</Brightness><Master>0.4</Master><Graphics>2</Graphics></Information>");
		Application.LoadLevel("Level_1");
		EngineHost.Step(2);
		Camera cam = Camera.main;
		Assert.Equal("it", Game.Get<No_mouse>("First Person Controller").language);
		// Sensitivity 1.5 is expected as 2.7 on the controller's X and -2.7 on the camera's Y, the
		// sign coming from Invert true. Graphics 2 gives quality level 5, the same as dropdown
		// position 2.
		Assert.Equal(2.7f, Game.Get<MouseLook>("First Person Controller").sensitivityX, 4);
		Assert.Equal(-2.7f, cam.GetComponent<MouseLook>().sensitivityY, 4);
		Assert.True(cam.GetComponent<MouseLook>().defaultSensY < 0);
		Assert.Equal((5, 0, 0.5f, 0.4f), (QualitySettings.GetQualityLevel(), QualitySettings.vSyncCount, cam.GetComponent<BrightnessEffect>().brightness, AudioListener.volume));
		Assert.True(cam.GetComponent<GlobalFog>().enabled);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Rule: an options file with text where a number belongs is replaced by the defaults.</summary>
	[Fact]
	public void UnreadableOptionsFile()
	{
		Game.Fresh();
		// Sensitivity holds text, so the whole file falls back to defaults, and even the readable
		// Language it becomes en-US.
		File.WriteAllText(Options, "<Information><Language>it</Language><Sensitivity>fast</Sensitivity></Information>");
		Load();
		No_mouse p = Game.Get<No_mouse>("Player");
		Assert.Equal(("en-US", 1f), (p.language, p.sensitivity));
		string file = File.ReadAllText(Options);
		Assert.Contains("<Language>en-US</Language>", file);
		Assert.Contains("<Sensitivity>1</Sensitivity>", file);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 6: the game panel shows the player's settings, its buttons and sliders update labels, Apply stores, saves and closes.</summary>
	[Fact]
	public void GameSettingsPanel()
	{
		Game.Start();
		No_mouse p = Game.Get<No_mouse>("Player");
		(p.language, p.sensitivity, p.invert) = ("it", 2, true);
		Game.Get<Menu>("Menu").Open_Game_opt();
		EngineHost.Step();
		settingsGame_ s = Game.Get<settingsGame_>("Game_settings");
		// The player's it, 2 and true must show as slider values 2, 2 and 1, with the labels
		// Italiano and V.
		Assert.Equal((2f, 2f, 1f), (s.Lang_slider.value, s.Sensitivity.value, s.Invert_slider.value));
		Assert.Equal(("Italiano", "V"), (Label(s.Lang_slider), Label(s.Invert_slider)));
		// Lang_minus from 2 shows Русский at position 1. Three Lang_plus calls then stop at 3,
		// Chinese, rather than reaching 4.
		s.Lang_minus();
		Assert.Equal("Русский", Label(s.Lang_slider));
		s.Lang_plus();
		s.Lang_plus();
		s.Lang_plus();
		Assert.Equal((3f, "Chinese"), (s.Lang_slider.value, Label(s.Lang_slider)));
		s.Invert_slider.value = 0;
		Assert.Equal("X", Label(s.Invert_slider));
		s.Sensitivity.value = 0.5f;
		s.Apply();
		// Chinese is stored as zh-CHS, both on the player and in the file.
		Assert.Equal(("zh-CHS", 0.5f, false), (p.language, p.sensitivity, p.invert));
		Assert.Contains("<Language>zh-CHS</Language>", File.ReadAllText(Options));
		Assert.False(Game.Get<Animator>("Menu").GetBool("Game_opt"));
		Assert.Equal(Game.Find("Options").transform.Find("Game").gameObject, EngineHost.selectedButton.gameObject);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 7: the sound panel shows the volumes, master is heard at once as its slider moves, Apply stores, saves and closes.</summary>
	[Fact]
	public void SoundPanel()
	{
		Game.Start();
		No_mouse p = Game.Get<No_mouse>("Player");
		(p.master, p.music) = (0.6f, 0.3f);
		Game.Get<Menu>("Menu").Open_Sound();
		EngineHost.Step();
		Sound s = Game.Get<Sound>("Sound");
		Assert.Equal((0.6f, 0.3f), (s.Master_vol.value, s.Music.value));
		// Master must reach AudioListener as soon as its slider moves, before Apply is called.
		s.Master_vol.value = 0.2f;
		Assert.Equal(0.2f, AudioListener.volume);
		s.Music.value = 0.8f;
		s.Apply();
		Assert.Equal((0.2f, 0.8f), (p.master, p.music));
		string file = File.ReadAllText(Options);
		Assert.Contains("<Master>0.2</Master>", file);
		Assert.Contains("<Music>0.8</Music>", file);
		Assert.False(Game.Get<Animator>("Menu").GetBool("Sound"));
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>Job 8: "Cancel" pauses the level and resumes it, hiding the submenus, and pauses again; the menu scene never pauses.</summary>
	[Fact]
	public void PauseMenu()
	{
		Game.Start("Level_1");
		File.WriteAllText(Application.persistentDataPath + "/player.dat", "save");
		GameObject player = Game.Player, menu = Game.Find("Menu"), canvas = Game.Find("Canvas");
		Camera cam = Camera.main;
		// Three Cancel presses give pause, resume and pause again, so i == 1 is the resume.
		for (int i = 0; i < 3; i++)
		{
			Game.Press(1, "Cancel");
			bool paused = i != 1;
			Assert.Equal(paused ? 0 : 1, Time.timeScale);
			Assert.Equal((paused, !paused, paused), (menu.activeSelf, canvas.activeSelf, Cursor.visible));
			Assert.Equal(!paused, player.GetComponent<FPSInputController>().enabled && player.GetComponent<CharacterMotor>().enabled);
			Assert.Equal(!paused, player.GetComponent<MouseLook>().enabled && cam.GetComponent<MouseLook>().enabled);
			Assert.Equal(!paused, cam.GetComponent<PlayerShoot>().enabled);
			Assert.Equal(paused, cam.GetComponent<Blur>().enabled);
			if (paused)
			{
				Assert.True(Game.Find("Main").activeSelf && Game.Find("Continue").activeSelf);
				// Options is opened while paused, so the resume step can show that both the Main
				// and Options submenus get hidden.
				Game.Get<Menu>("Menu").Open_Options();
			}
			else
			{
				Assert.False(Game.Find("Main").activeSelf || Game.Find("Options").activeSelf);
			}
		}
		Assert.Empty(EngineHost.exceptions);
		Game.Start();
		No_mouse p = Game.Get<No_mouse>("Player");
		// In the menu scene, Menu and Canvas_main point at a new inactive Pause object. Cancel
		// must still leave time running and the cursor hidden.
		p.Canvas_main = p.Menu = new GameObject("Pause");
		p.Menu.SetActive(false);
		Game.Press(1, "Cancel");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Cursor.visible);
	}

	/// <summary>Job 9: Continue saves additional 1 and loads the checkpoint.</summary>
	[Fact]
	public void Continue()
	{
		Game.Start("Level_1");
		Game.Place(-5, 5, 90);
		// The save holds (-5, 5) facing 90. The player is then moved so that Last_Checkpoint has
		// to restore the position.
		Game.Player.GetComponent<Autosave>().SaveData();
		Game.Place(0, 0, 0);
		Game.Press(1, "Cancel");
		Game.Get<Menu>("Menu").Last_Checkpoint();
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("<Additional>1</Additional>", File.ReadAllText(Options));
		EngineHost.Step(2);
		Assert.Equal(new Vector3(-5, 1.05f, 5), Game.Player.transform.position);
		Assert.Empty(EngineHost.exceptions);
	}

	/// <summary>
	/// Registers the scenes, boots the first scene and steps one frame. The options-file facts use
	/// this in place of Game.Start.
	/// </summary>
	static void Load()
	{
		Scenes.Register();
		EngineHost.LoadFirst();
		EngineHost.Step();
	}

	/// <summary>
	/// Returns the text of the slider's Text child, which the settings panel updates as the slider
	/// changes.
	/// </summary>
	static string Label(Slider slider)
	{
		return slider.transform.Find("Text").GetComponent<Text>().text;
	}
}
