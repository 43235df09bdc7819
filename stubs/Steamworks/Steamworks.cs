// Stand-in of Steam's achievements API (Steamworks.NET), as a running Steam client: SetAchievement marks, StoreStats stores.
using System.Collections.Generic;

namespace Steamworks
{
	public struct CGameID
	{
	}

	public struct AppId_t
	{
	}

	public static class SteamUserStats
	{
		static readonly HashSet<string> set = new HashSet<string>();
		static readonly HashSet<string> stored = new HashSet<string>();

		public static bool SetAchievement(string name)
		{
			set.Add(name);
			return true;
		}

		public static bool StoreStats()
		{
			stored.UnionWith(set);
			return true;
		}

		// Host reading: whether the achievement is stored.
		public static bool GetAchievement(string name, out bool achieved)
		{
			achieved = stored.Contains(name);
			return true;
		}

		internal static void Clear()
		{
			set.Clear();
			stored.Clear();
		}
	}
}
