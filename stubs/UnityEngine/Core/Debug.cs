// Stand-in for UnityEngine.Debug (Unity 5 API): log lines go to EngineHost.Output ("Error: "/"Warning: " prefixes).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { EngineHost.Write (Text (message)); }
		public static void LogWarning (object message) { EngineHost.Write ("Warning: " + Text (message)); }
		public static void LogError (object message)
		{
			EngineHost.CountError ();
			EngineHost.Write ("Error: " + Text (message));
		}

		// "Error: Type: message (at Method in File:line)", the place being the frame that threw.
		public static void LogException (Exception exception)
		{
			EngineHost.CountError ();
			string where = "";
			StackFrame frame = new StackTrace (exception, true).GetFrames () is StackFrame[] frames && frames.Length > 0 ? frames[0] : null;
			if (frame != null && frame.GetMethod () != null) {
				where = " (at " + frame.GetMethod ().DeclaringType?.Name + "." + frame.GetMethod ().Name;
				if (frame.GetFileName () != null)
					where += " in " + System.IO.Path.GetFileName (frame.GetFileName ()) + ":" + frame.GetFileLineNumber ();
				where += ")";
			}
			EngineHost.Write ("Error: " + exception.GetType ().Name + ": " + exception.Message + where);
		}

		public static void DrawLine (Vector3 start, Vector3 end) { }

		static string Text (object message) { return message == null ? "Null" : message.ToString (); }
	}
}
