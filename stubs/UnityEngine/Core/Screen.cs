// Stand-in for UnityEngine.Screen (1280x720) and UnityEngine.Handheld (movies are printed, not played), Unity 5 API.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public enum FullScreenMovieControlMode { Full = 0 }
	public enum FullScreenMovieScalingMode { Fill = 3 }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			EngineHost.Write ("Play movie: " + path);
			return true;
		}
	}
}
