// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): a load takes effect
// at the host's next frame, through the builder registered under that name.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Host.requestedScene = sceneName;
		}
	}
}
