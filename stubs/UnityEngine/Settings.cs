// Stand-in of Unity's engine: Time, Screen, SystemInfo, Cursor, QualitySettings, RenderSettings, AudioListener, Debug, Event, Resources and the attributes.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal static double clock;
		public static float time { get { return (float)clock; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static Resolution currentResolution { get; internal set; }

		/// <summary>
		/// Here the size changes at once and fullscreen is ignored. Unity switches resolution only
		/// when the current frame ends, and it applies the fullscreen mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SystemInfo
	{
		public static int graphicsMemorySize { get { return EngineHost.graphicsMemorySize; } }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class QualitySettings
	{
		static int level;
		public static int vSyncCount;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public sealed class Event
	{
		public static Event current { get; internal set; }
		public bool isKey { get; internal set; }
		public bool isMouse { get; internal set; }
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return EngineHost.FindComponents<T>(true); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class PropertyAttribute : Attribute
	{
	}
}
