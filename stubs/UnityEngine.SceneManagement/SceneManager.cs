// Stand-in for the Unity engine's scene loading: a scene is whatever the host registered under its
// name, built on the next frame.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		/// <summary>
		/// Both modes add the scene to what is loaded; an unregistered name is logged as an error.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			EngineHost.LoadScene(sceneName);
		}
	}
}
