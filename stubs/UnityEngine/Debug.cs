// Stand-in for UnityEngine's Debug: writes the log to the console and counts errors.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// Number of LogError and LogException calls; the host may reset it.
		public static int errorCount;

		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Console.Out.WriteLine("[warning] " + message); }
		public static void LogError(object message) { errorCount++; Console.Out.WriteLine("[error] " + message); }
		public static void LogException(Exception exception) { errorCount++; Console.Out.WriteLine("[error] " + exception); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}
