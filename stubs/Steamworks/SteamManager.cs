// Stand-in of the Steamworks.NET SteamManager script: Steam is always initialized.
public static class SteamManager
{
	public static bool Initialized
	{
		get { return true; }
	}
}
