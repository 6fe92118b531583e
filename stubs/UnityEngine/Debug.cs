// Stand-in of the engine's log (UnityEngine.Debug): lines go to EngineHost.Logs.
using System;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static void Write(LogType type, string text)
		{
			string line = (type == LogType.Log ? "" : type + ": ") + text;
			EngineHost.Logs.Add(line);
		}
		static string Str(object o) { return o == null ? "Null" : o.ToString(); }

		public static void Log(object message) { Write(LogType.Log, Str(message)); }
		public static void LogWarning(object message) { Write(LogType.Warning, Str(message)); }
		public static void LogError(object message) { Write(LogType.Error, Str(message)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.ToString()); }
		/// <summary>
		/// This does nothing here, while a Unity development player clears its developer console.
		/// </summary>
		public static void ClearDeveloperConsole() { }
		public static bool developerConsoleVisible { get; set; }
	}
}
