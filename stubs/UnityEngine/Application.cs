// Stand-in of Unity's engine: Application (scene loading, quit, the machine's facts) and SystemLanguage.
namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }
		public static SystemLanguage systemLanguage { get { return EngineHost.systemLanguage; } }

		// A load requested during a frame happens at the end of the frame.
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(EngineHost.SceneIndex(name)); }

		/// <summary>
		/// Queued as LoadLevel is; the operation returned has no progress or isDone.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		/// <summary>
		/// Quit only sets a flag; Step goes on running frames.
		/// </summary>
		public static void Quit() { EngineHost.quit = true; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}
}
