// Stand-in for Unity's Application: paths of the run, level loading through the scene table, Quit and OpenURL.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Engine.persistentFolder);
				return Engine.persistentFolder;
			}
		}

		public static string dataPath
		{
			get { return Engine.dataFolder; }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(Engine.dataFolder, "StreamingAssets"); }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static SystemLanguage systemLanguage
		{
			// Fixed to English here; Unity reports the device's language.
			get { return SystemLanguage.English; }
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestLoad(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, true);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.Quit();
		}

		public static void OpenURL(string url)
		{
			// Only logged here; Unity opens the URL.
			Debug.Log("Application.OpenURL " + url);
		}
	}
}
