// Stand-in for the Unity engine (host, not rebuilt): Debug writes to Stubs.Engine.LogWriter and keeps the lines in Engine.Logs (errors also in Engine.Errors).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string prefix, string message, bool error)
		{
			Stubs.Engine.Logs.Add(message);
			if (error) Stubs.Engine.Errors.Add(message);
			Stubs.Engine.LogWriter?.WriteLine(prefix + message);
		}

		public static void Log(object message) => Write("", message?.ToString() ?? "Null", false);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogWarning(object message) => Write("Warning: ", message?.ToString() ?? "Null", false);
		public static void LogError(object message) => Write("Error: ", message?.ToString() ?? "Null", true);
		public static void LogException(Exception exception) => Write("", exception.ToString(), true);
	}
}
