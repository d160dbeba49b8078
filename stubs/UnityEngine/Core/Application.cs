// Stand-in for UnityEngine.Application, AsyncOperation and UnityEngine.SceneManagement.SceneManager/Scene (Unity 5 API):
// scene loads go through EngineHost (the load happens at the end of the frame).
using System.IO;
using UnityEngine.SceneManagement;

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
		public static void LoadLevel (int index) { EngineHost.LoadScene (SceneByIndex (index)); }
		public static AsyncOperation LoadLevelAsync (string name) { return EngineHost.LoadSceneAsync (name); }
		public static AsyncOperation LoadLevelAsync (int index) { return EngineHost.LoadSceneAsync (SceneByIndex (index)); }
		internal static string SceneByIndex (int index) { return EngineHost.SceneName (index) ?? "#" + index; }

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

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string m_Name;
		internal int m_Index;
		public string name { get { return m_Name; } }
		public int buildIndex { get { return m_Index; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { m_Name = EngineHost.s_SceneName, m_Index = EngineHost.s_SceneIndex }; }
		public static void LoadScene (string sceneName) { EngineHost.LoadScene (sceneName); }
		public static void LoadScene (int sceneBuildIndex) { EngineHost.LoadScene (Application.SceneByIndex (sceneBuildIndex)); }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return EngineHost.LoadSceneAsync (sceneName); }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) { return EngineHost.LoadSceneAsync (Application.SceneByIndex (sceneBuildIndex)); }
	}
}
