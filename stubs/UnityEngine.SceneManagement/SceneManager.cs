// Stand-in of Unity's engine: SceneManager, loading a scene of the build at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Application.LoadLevelAsync(sceneName); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Application.LoadLevelAsync(sceneBuildIndex); }
	}
}
