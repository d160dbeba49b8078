// Stand-in for UnityEngine.Application and AsyncOperation (Unity 5 API):
// scene loads go through EngineHost (the load happens at the end of the frame).
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get { return EngineHost.s_PersistentDataPath; } }
		// The game's data folder ("Data" in the save folder), there from the start as the player's data folder is.
		public static string dataPath { get { return Directory.CreateDirectory (Path.Combine (EngineHost.s_PersistentDataPath, "Data")).FullName; } }
		public static int targetFrameRate { get; set; } = -1;

		public static int loadedLevel { get { return EngineHost.s_SceneIndex; } }
		public static string loadedLevelName { get { return EngineHost.s_SceneName; } }
		public static void LoadLevel (string name) { EngineHost.LoadScene (name); }
		public static AsyncOperation LoadLevelAsync (string name) { return EngineHost.LoadSceneAsync (name); }

		/// <summary>No browser: the address is printed.</summary>
		public static void OpenURL (string url) { EngineHost.Write ("Open URL: " + url); }
	}

	// A background scene load (Application.LoadLevelAsync): progress rises to 0.9 over a few frames, then the scene is
	// activated at the end of a frame once allowSceneActivation is true (progress 1, isDone).
	public class AsyncOperation : YieldInstruction
	{
		internal string m_Scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
