// Stand-in for Unity's Debug: log lines to standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Write("Log", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning", message);
		}

		public static void LogError(object message)
		{
			Write("Error", message);
		}

		public static void LogException(Exception exception)
		{
			Write("Exception", exception);
		}

		static void Write(string level, object message)
		{
			// Unity sends these to its console and player log.
			Console.Out.WriteLine("[" + level + "] " + (message == null ? "Null" : message.ToString()));
		}
	}
}
