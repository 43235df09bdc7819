/*
 * Loads, applies and saves the player's settings, and toggles the in-game pause menu. On start it
 * reads an XML options file from a Data folder and recreates it with defaults if it is missing or
 * fails to parse. It then pushes the values to mouse look, vsync, quality tiers, brightness and
 * master volume. Each frame, the Cancel button swaps between the gameplay canvas and the menu,
 * pausing time and disabling or re-enabling player components in matching pairs. The fields are
 * read by the pause menu's UI and written back with Save_options.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using SmartLocalization;

/// <summary>
/// Sits on the player object: GetComponent calls here expect movement, MouseLook, SoundCatcher,
/// AudioSource and a child named GunOff on the same GameObject.
/// </summary>
public class No_mouse : MonoBehaviour {
	private LanguageManager thisMan;
	private int i;
	private Animator anim;
	private Tasks tasks;
	
	[HideInInspector]
	public string language = "en-US";
	[HideInInspector]
	public float sensitivity = 1f;
	[HideInInspector]
	public bool invert;
	[HideInInspector]
	public int resol;
	[HideInInspector]
	public bool vsync = true;
	[HideInInspector]
	public float brightness = 1f;
	[HideInInspector]
	public float master = 1f;
	[HideInInspector]
	public float music = 1f;
	[HideInInspector]
	public int quality;
	
	/// <summary>
	/// Both must be assigned for the Cancel toggle in Update to run; if either is null the pause
	/// menu never opens.
	/// </summary>
	public GameObject Canvas_main;
	public GameObject Menu;
	
	public bool[] active_tasks = new bool[20];
	[HideInInspector]
	public bool[] removed_tasks = new bool[20];
	/// <summary>
	/// Saved and loaded with the other options; the defaults reset it to 0.
	/// </summary>
	[HideInInspector]
	public float additional;
	/// <summary>
	/// Set only by Load_settings when reading or parsing throws; Start then treats the file as
	/// corrupt.
	/// </summary>
	bool setting_error;
	
	
	void Start()
	{
		// Brightness starts from 1 so a file without a Brightness element still gives a known
		// value.
		brightness = 1f;
		// Resets any timeScale of 0 left by a pause menu that was open when the scene changed.
		Time.timeScale = 1f;
		// The path is relative to the process working directory, not persistentDataPath.
		if (!System.IO.Directory.Exists("Data\\"))
		{
			System.IO.Directory.CreateDirectory("Data\\");
		}
		if (System.IO.File.Exists("Data\\Options.xml"))
		{
			Load_settings();
		}
		// A parse failure is handled the same as a missing file: delete it, recreate it and write
		// defaults.
		if (!System.IO.File.Exists("Data\\Options.xml") || setting_error)
		{
			if (setting_error)
			{
				System.IO.File.Delete("Data\\Options.xml");
			}
			// Close releases the handle from File.Create so Save_options inside default_setings
			// can overwrite the file.
			System.IO.File.Create("Data\\Options.xml").Close();
			default_setings();
		}
		// Runs on both the loaded and the default path, so the in-memory fields always reach the
		// engine.
		apply_setings();
		// The cursor stays hidden during play; the pause menu shows it again.
		Cursor.visible = false; 
	}

	
	void Update()
	{
		// Fetched lazily on the first frame, so the language chosen in Start is applied one frame
		// later.
		if(thisMan == null)
			{		
			// Get the LanguageManager reference.
			thisMan = SmartLocalization.LanguageManager.Instance;
			thisMan.ChangeLanguage(language);
		}
		if(Canvas_main != null && Menu != null)
		{
			// Each frame, audio stays unpaused while the menu is closed, even if another script
			// paused it.
			if (!Menu.activeSelf && AudioListener.pause == true)
			{
				AudioListener.pause = false;
			}
			// Scene index 0 never opens this menu, so Cancel there does nothing.
			if (Input.GetButtonDown("Cancel") && Application.loadedLevel != 0 )
			{
				if (Menu.activeSelf == false)
				{
					GetComponent<AudioSource>().Stop();
					
					// Setting timeScale to 0 freezes physics and time-based animation but not
					// Update, so this toggle still works while paused.
					Time.timeScale = 0f;
					Canvas_main.SetActive(false);
					Menu.SetActive(true);
					
					// Continue is shown only when a player.dat save exists under
					// persistentDataPath; otherwise it keeps its scene state.
					if (System.IO.File.Exists(Application.persistentDataPath + "/player.dat"))
					{
						// Find by name fails with a NullReferenceException if the Menu, Main or
						// Continue hierarchy is renamed.
						GameObject.Find("Menu").transform.Find("Main").Find("Continue").gameObject.SetActive(true);
					}
					
					Menu.GetComponent<Animator>().SetBool("Meeting_off", true);
					
					Cursor.visible = true;
					
					// Each component turned off here is turned back on in the resume branch below;
					// any new pause-time change needs a matching undo there.
					Camera.main.GetComponent<MouseLook>().enabled = false;
					GetComponent<MouseLook>().enabled = false;
					
					// Selecting a button gives keyboard and gamepad navigation a starting point.
					GameObject.Find("Menu").transform.Find("Main").Find("Game").GetComponent<Button> ().Select ();
					
					GetComponent<FPSInputController>().enabled = false;
					GetComponent<Addition_Movement>().enabled = false;
					GetComponent<CharacterMotor>().enabled = false;
					
					GetComponent<SoundCatcher>().SoundPause();
					
					Camera.main.GetComponent<Blur>().enabled = true;
					if(Camera.main.transform.Find("Camera") != null)
					{
						Camera.main.transform.Find("Camera").GetComponent<Blur>().enabled = true;
					}
					Camera.main.GetComponent<PlayerShoot>().enabled = false;
					// GunOff would switch shooting back on while paused; closing the menu enables it again.
					transform.Find("GunOff").GetComponent<GunOff>().enabled = false;
					Camera.main.GetComponent<CameraFade>().enabled = false;
					
					Menu.GetComponent<Loading_icon>().enabled = false;
					
					// The unchecked Find calls in this class throw if a panel is missing, but
					// Settings and LoadImage are optional and are checked first.
					if (Menu.transform.Find("Settings"))
					{
						Menu.transform.Find("Settings").gameObject.SetActive(false);
					}
					
					if (Menu.transform.Find("LoadImage"))
					{
						Menu.transform.Find("LoadImage").gameObject.SetActive(false);
					}
				}
				else if(Menu.activeSelf)
				{
					// Restoring timeScale to 1 resumes normal game time.
					Time.timeScale = 1f;
					

					GetComponent<FPSInputController>().enabled = true;
					GetComponent<Addition_Movement>().enabled = true;
					GetComponent<CharacterMotor>().enabled = true;
					
					GetComponent<SoundCatcher>().SoundPlay();
					
					Camera.main.GetComponent<Blur>().enabled = false;
					if(Camera.main.transform.Find("Camera") != null)
					{
						Camera.main.transform.Find("Camera").GetComponent<Blur>().enabled = false;
					}
					
					transform.Find("GunOff").GetComponent<GunOff>().enabled = true;
					// Shooting stays off while a STARTCanvas object exists in the scene.
					if(GameObject.Find("STARTCanvas") == null)
					{
						Camera.main.GetComponent<PlayerShoot>().enabled = true;
					}
					Camera.main.GetComponent<CameraFade>().enabled = true;
					
					// All submenu panels are hidden, so the menu reopens on a clean state, not the
					// last submenu.
					Menu.transform.Find("Main").gameObject.SetActive(false);
					
					Menu.transform.Find("NEW_GAME_PANEL").gameObject.SetActive(false);
					
					Menu.transform.Find("Options").gameObject.SetActive(false);
					Menu.transform.Find("Game_settings").gameObject.SetActive(false);
					Menu.transform.Find("Graphic_setings").gameObject.SetActive(false);
					Menu.transform.Find("Sound").gameObject.SetActive(false);
					Menu.transform.Find("Controls").gameObject.SetActive(false);
					
					Canvas_main.SetActive(true);
					Menu.SetActive(false);
					
					Cursor.visible = false;
					
					Camera.main.GetComponent<MouseLook>().enabled = true;
					GetComponent<MouseLook>().enabled = true;
				}
			
			}
		}
	}
	
	/// <summary>
	/// Freezes movement, look and shooting without opening the menu or touching timeScale;
	/// FPSInputController is left as it is.
	/// </summary>
	public void DisablePlayer()
	{
		GetComponent<Addition_Movement>().enabled = false;
		GetComponent<CharacterMotor>().enabled = false;
		Camera.main.GetComponent<MouseLook>().enabled = false;
		GetComponent<MouseLook>().enabled = false;
		Camera.main.GetComponent<PlayerShoot>().enabled = false;
		
	}
	
	/// <summary>
	/// Undoes DisablePlayer component by component; unlike the menu resume path it enables
	/// PlayerShoot without checking for STARTCanvas.
	/// </summary>
	public void EnablePlayer()
	{
		GetComponent<Addition_Movement>().enabled = true;
		GetComponent<CharacterMotor>().enabled = true;
		Camera.main.GetComponent<MouseLook>().enabled = true;
		GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<PlayerShoot>().enabled = true;
		
	}
	
	/// <summary>
	/// Builds a new document with root Information and one child per setting, replacing the whole
	/// file each save.
	/// </summary>
	public void Save_options()
	{
		XmlDocument xml_doc = new XmlDocument();	
		XmlNode element_info = xml_doc.CreateElement("Information");			
		xml_doc.AppendChild(element_info);
		
		XmlNode element_lang = xml_doc.CreateElement("Language");
		element_lang.InnerText = language;				
		element_info.AppendChild(element_lang);	

		XmlNode element_sens = xml_doc.CreateElement("Sensitivity");
		// XmlConvert writes in invariant culture, so 1.5 is stored as "1.5" whatever the system
		// locale, matching XmlConvert.ToSingle in Load_settings.
		element_sens.InnerText = XmlConvert.ToString(sensitivity);			
		element_info.AppendChild(element_sens);
		
		XmlNode element_inv = xml_doc.CreateElement("Invert");
		element_inv.InnerText = XmlConvert.ToString(invert);				
		element_info.AppendChild(element_inv);
		
		XmlNode element_res = xml_doc.CreateElement("Resolution");
		element_res.InnerText = XmlConvert.ToString(resol);				
		element_info.AppendChild(element_res);
		
		XmlNode element_vsync = xml_doc.CreateElement("VSync");
		// VSync is stored as "1" or "0" instead of XmlConvert's true/false, and Load_settings
		// parses it as an integer.
		if(vsync == true)
		{
			element_vsync.InnerText = "1";				
		}
		else
		{
			element_vsync.InnerText = "0";
		}
		element_info.AppendChild(element_vsync);
		
		XmlNode element_brg = xml_doc.CreateElement("Brightness");
		element_brg.InnerText = XmlConvert.ToString(brightness);				
		element_info.AppendChild(element_brg);
		
		XmlNode element_mst = xml_doc.CreateElement("Master");
		element_mst.InnerText = XmlConvert.ToString(master);				
		element_info.AppendChild(element_mst);
		
		XmlNode element_msc = xml_doc.CreateElement("Music");
		element_msc.InnerText = XmlConvert.ToString(music);				
		element_info.AppendChild(element_msc);
		
		XmlNode element_graph = xml_doc.CreateElement("Graphics");
		element_graph.InnerText = XmlConvert.ToString(quality);			
		element_info.AppendChild(element_graph);
		
		XmlNode element_add = xml_doc.CreateElement("Additional");
		element_add.InnerText = XmlConvert.ToString(additional);				
		element_info.AppendChild(element_add);
		
		// Throws if the Data folder does not exist; Start creates it before anything calls this.
		xml_doc.Save("Data\\Options.xml");
	}

	/// <summary>
	/// Maps the tier 0 to 3 onto an engine quality level plus a set of camera effects; each higher
	/// tier adds effects, and any other value gets the tier 0 set.
	/// </summary>
	public void Apply_quality()
	{
		if (quality == 0)
		{
			// The first argument is an index into the project's Quality Settings list; true also
			// applies expensive changes such as anti-aliasing immediately.
			QualitySettings.SetQualityLevel(3, true);
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.screenSpaceReflection.enabled = false;
			Camera.main.GetComponent<CC_Sharpen>().enabled = false;
			Camera.main.GetComponent<GlobalFog>().enabled = false;
			RenderSettings.fog = false;
			
			Camera.main.gameObject.GetComponent<SunShafts>().enabled = false;
		}
		else 
		if (quality == 1)
		{
			QualitySettings.SetQualityLevel(3, true);
			
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.screenSpaceReflection.enabled = false;
			Camera.main.GetComponent<CC_Sharpen>().enabled = true;
			Camera.main.GetComponent<GlobalFog>().enabled = false;
			RenderSettings.fog = true;
			
			Camera.main.gameObject.GetComponent<SunShafts>().enabled = false;
		}
		else
		if (quality == 2)
		{
			QualitySettings.SetQualityLevel(5, true);
			
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.screenSpaceReflection.enabled = false;
			Camera.main.GetComponent<CC_Sharpen>().enabled = true;
			Camera.main.GetComponent<GlobalFog>().enabled = true;
			RenderSettings.fog = true;
			
			Camera.main.gameObject.GetComponent<SunShafts>().enabled = true;
		}
		else
		if (quality == 3)
		{
			QualitySettings.SetQualityLevel(5, true);
			
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = true;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.screenSpaceReflection.enabled = true;
			Camera.main.GetComponent<CC_Sharpen>().enabled = true;
			Camera.main.GetComponent<GlobalFog>().enabled = true;
			RenderSettings.fog = true;
			
			Camera.main.gameObject.GetComponent<SunShafts>().enabled = true;
		}
		else
		{
			QualitySettings.SetQualityLevel(3, true);
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			Camera.main.GetComponent<PostProcessingBehaviour>().profile.screenSpaceReflection.enabled = false;
			Camera.main.GetComponent<CC_Sharpen>().enabled = false;
			Camera.main.GetComponent<GlobalFog>().enabled = false;
			RenderSettings.fog = false;
			
			Camera.main.gameObject.GetComponent<SunShafts>().enabled = false;
		}
	}
	
	
	/// <summary>
	/// Streams the file and copies each known element into its field, matching by element name, so
	/// child order does not matter and unknown elements are skipped.
	/// </summary>
	public void Load_settings()
	{
		XmlTextReader reader = new XmlTextReader("Data\\Options.xml");
		// A null resolver keeps the reader from loading any external DTD or entity the file refers
		// to.
		reader.XmlResolver = null;
		
		try
		{
			// Empty elements are skipped, so their fields keep their prior values.
			while (reader.Read())
			{
				if (reader.IsStartElement("Language"))
				{
					if(!reader.IsEmptyElement)
					{
						
						language = reader.ReadString();
					}
				}
				if (reader.IsStartElement("Sensitivity"))
				{
					if(!reader.IsEmptyElement)
					{
						sensitivity = XmlConvert.ToSingle(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Invert"))
				{
					if(!reader.IsEmptyElement)
					{
						invert = XmlConvert.ToBoolean(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Resolution"))
				{
					if(!reader.IsEmptyElement)
					{
						resol = XmlConvert.ToInt32(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Graphics"))
				{
					if(!reader.IsEmptyElement)
					{
						quality = XmlConvert.ToInt32(reader.ReadString());
						// Quality is applied as soon as it is read, before apply_setings applies
						// it again.
						Apply_quality();
					}
				}
				if (reader.IsStartElement("VSync"))
				{
					if(!reader.IsEmptyElement)
					{
						// Only "1" turns vsync on; "0" or any other integer turns it off, and
						// non-numeric text throws into the catch.
						if (XmlConvert.ToInt32(reader.ReadString()) == 1)
						{
							vsync = true;
						}
						else
						{
							vsync = false;
						}
					}
				}
				if (reader.IsStartElement("Brightness"))
				{
					if(!reader.IsEmptyElement)
					{
						brightness = XmlConvert.ToSingle(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Master"))
				{
					if(!reader.IsEmptyElement)
					{
						master = XmlConvert.ToSingle(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Music"))
				{
					if(!reader.IsEmptyElement)
					{
						music = XmlConvert.ToSingle(reader.ReadString());
					}
				}
				if (reader.IsStartElement("Additional"))
				{
					if(!reader.IsEmptyElement)
					{
						additional = XmlConvert.ToSingle(reader.ReadString());
					}
				}
			}
		}
		catch
		{
			// Any bad value, for example "abc" for Sensitivity, stops the read here; fields read
			// before it keep their parsed values until Start replaces them with defaults.
			setting_error = true;
		}
		
		reader.Close();
	}

	/// <summary>
	/// Sets every field from the platform and hardware, then writes them to the options file.
	/// </summary>
	public void default_setings()
	{
		// Only Russian, Italian and the three Chinese system languages get their own code; every
		// other language falls back to en-US.
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			language = "ru";
		}
		else
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			language = "it";
		}
		else
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
		{
			language = "zh-CHS";
		}
		else
		{
			language = "en-US";
		}
		
		sensitivity = 1f;
		invert = false;
		Init_resol();
		// Switches to the desktop resolution in fullscreen, which Init_resol has just mapped to an
		// index.
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		
		// Tier from video memory in MB, for example 1024 meets 900 but not 1400 and gives tier 1,
		// while 2100 or more gives tier 3.
		if(SystemInfo.graphicsMemorySize < 900)
		{
			quality = 0;
		}
		else
		if(SystemInfo.graphicsMemorySize >= 900 && SystemInfo.graphicsMemorySize < 1400)
		{
			quality = 1;
		}
		else
		if(SystemInfo.graphicsMemorySize >= 1400 && SystemInfo.graphicsMemorySize < 2100)
		{
			quality = 2;
		}
		else
		{
			quality = 3;
		}
		vsync = true;
		brightness = 1f;
		master = 1f;
		music = 1f;
		additional = 0f;
		
		// Writing defaults right away means the next Start finds a valid file.
		Save_options();
	}
	
	/// <summary>
	/// Maps the desktop resolution to an index in the same table apply_resol uses, for example
	/// 1920x1080 gives 14; a resolution not in the table leaves resol unchanged.
	/// </summary>
	void Init_resol()
	{
		if (Screen.currentResolution.width == 800)
		{
			if(Screen.currentResolution.height == 600)
			{
				resol = 0;
				return;
			}
		}
		if (Screen.currentResolution.width == 1024)
		{
			if(Screen.currentResolution.height == 768)
			{
				resol = 1;
				return;
			}
		}
		if (Screen.currentResolution.width == 1152)
		{
			if(Screen.currentResolution.height == 864)
			{
				resol = 2;
				return;
			}
		}
		if (Screen.currentResolution.width == 1280)
		{
			if(Screen.currentResolution.height == 720)
			{
				resol = 3;
				return;
			}
		}
		if (Screen.currentResolution.width == 1280)
		{
			if(Screen.currentResolution.height == 768)
			{
				resol = 4;
				return;
			}
		}
		if (Screen.currentResolution.width == 1280)
		{
			if(Screen.currentResolution.height == 800)
			{
				resol = 5;
				return;
			}
		}
		if (Screen.currentResolution.width == 1280)
		{
			if(Screen.currentResolution.height == 960)
			{
				resol = 6;
				return;
			}
		}
		if (Screen.currentResolution.width == 1280)
		{
			if(Screen.currentResolution.height == 1024)
			{
				resol = 7;
				return;
			}
		}
		if (Screen.currentResolution.width == 1360)
		{
			if(Screen.currentResolution.height == 768)
			{
				resol = 8;
				return;
			}
		}
		if (Screen.currentResolution.width == 1366)
		{
			if(Screen.currentResolution.height == 768)
			{
				resol = 9;
				return;
			}
		}
		if (Screen.currentResolution.width == 1600)
		{
			if(Screen.currentResolution.height == 900)
			{
				resol = 10;
				return;
			}
		}
		if (Screen.currentResolution.width == 1600)
		{
			if(Screen.currentResolution.height == 1024)
			{
				resol = 11;
				return;
			}
		}
		if (Screen.currentResolution.width == 1600)
		{
			if(Screen.currentResolution.height == 1200)
			{
				resol = 12;
				return;
			}
		}
		if (Screen.currentResolution.width == 1680)
		{
			if(Screen.currentResolution.height == 1050)
			{
				resol = 13;
				return;
			}
		}
		if (Screen.currentResolution.width == 1920)
		{
			if(Screen.currentResolution.height == 1080)
			{
				resol = 14;
				return;
			}
		}
		if (Screen.currentResolution.width == 1920)
		{
			if(Screen.currentResolution.height == 1200)
			{
				resol = 15;
				return;
			}
		}
		if (Screen.currentResolution.width == 1920)
		{
			if(Screen.currentResolution.height == 1440)
			{
				resol = 16;
				return;
			}
		}
		if (Screen.currentResolution.width == 2048)
		{
			if(Screen.currentResolution.height == 1536)
			{
				resol = 17;
				return;
			}
		}
		if (Screen.currentResolution.width == 2560)
		{
			if(Screen.currentResolution.height == 1440)
			{
				resol = 18;
				return;
			}
		}
		if (Screen.currentResolution.width == 2560)
		{
			if(Screen.currentResolution.height == 1600)
			{
				// The last entry needs no return because nothing follows it.
				resol = 19;
			}
		}
	}
	
	/// <summary>
	/// Indices 0 to 19 match Init_resol, always in fullscreen; any other value does nothing.
	/// </summary>
	public void apply_resol(int buff)
	{
		switch (buff)
		{
			case 0:
				Screen.SetResolution(800, 600, true);
			break;
			case 1:
				Screen.SetResolution(1024, 768, true);
			break;
			case 2:
				Screen.SetResolution(1152, 864, true);
			break;
			case 3:
				Screen.SetResolution(1280, 720, true);
			break;
			case 4:
				Screen.SetResolution(1280, 768, true);
			break;
			case 5:
				Screen.SetResolution(1280, 800, true);
			break;
			case 6:
				Screen.SetResolution(1280, 960, true);
			break;
			case 7:
				Screen.SetResolution(1280, 1024, true);
			break;
			case 8:
				Screen.SetResolution(1360, 768, true);
			break;
			case 9:
				Screen.SetResolution(1366, 768, true);
			break;
			case 10:
				Screen.SetResolution(1600, 900, true);
			break;
			case 11:
				Screen.SetResolution(1600, 1024, true);
			break;
			case 12:
				Screen.SetResolution(1600, 1200, true);
			break;
			case 13:
				Screen.SetResolution(1680, 1050, true);
			break;
			case 14:
				Screen.SetResolution(1920, 1080, true);
			break;
			case 15:
				Screen.SetResolution(1920, 1200, true);
			break;
			case 16:
				Screen.SetResolution(1920, 1440, true);
			break;
			case 17:
				Screen.SetResolution(2048, 1536, true);
			break;
			case 18:
				Screen.SetResolution(2560, 1440, true);
			break;
			case 19:
				Screen.SetResolution(2560, 1600, true);
			break;
		}
	}
	
	/// <summary>
	/// Pushes the current fields to mouse look, vsync, quality, brightness and master volume; Start
	/// calls it after loading or defaults.
	/// </summary>
	public void apply_setings()
	{
		// Looks up the Player-tagged object and the main camera each time; with no Player-tagged
		// object, GetComponent throws before any setting is applied.
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>())
		{	
			GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>().sensitivityX = 1.8f * sensitivity;
			// Player Y and camera X are multiplied by sensitivity from their current values, while
			// player X and camera Y are set outright, for example 1.8 × 1.5 = 2.7.
			GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>().sensitivityY *= sensitivity;
			
			Camera.main.GetComponent<MouseLook>().sensitivityX  *= sensitivity;
			Camera.main.GetComponent<MouseLook>().sensitivityY = 1.8f * sensitivity;
		}
		
		if(Camera.main.GetComponent<MouseLook>())
		{	
			if (invert == true)
			{
				// The absolute value lets invert set the sign without stacking, so repeated calls
				// give the same sign.
				Camera.main.GetComponent<MouseLook>().defaultSensY = -Math.Abs(Camera.main.GetComponent<MouseLook>().defaultSensY);
				Camera.main.GetComponent<MouseLook>().sensitivityY = -Math.Abs(Camera.main.GetComponent<MouseLook>().sensitivityY);
			}
			else
			{
				Camera.main.GetComponent<MouseLook>().defaultSensY = Math.Abs(Camera.main.GetComponent<MouseLook>().defaultSensY);
				Camera.main.GetComponent<MouseLook>().sensitivityY = Math.Abs(Camera.main.GetComponent<MouseLook>().sensitivityY);
			}
		}
		
		// A count of 1 waits for every vertical blank; 0 turns vsync off.
		if(vsync == true)
		{
			QualitySettings.vSyncCount = 1;
		}
		else
		{
			QualitySettings.vSyncCount = 0;
		}
		
		Apply_quality();
		// Throws if the main camera has no BrightnessEffect component.
		Camera.main.GetComponent<BrightnessEffect>().SetBrightness(brightness);
		AudioListener.volume = master;
	}
}
