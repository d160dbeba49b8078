// Stand-in for UnityEngine.Resources (Unity 5 API): the prefab the host registered for a path, else a blank placeholder.

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load (string path) { return EngineHost.LoadAsset (path, typeof (Object)); }
		public static T Load<T> (string path) where T : Object { return (T)EngineHost.LoadAsset (path, typeof (T)); }
	}
}
