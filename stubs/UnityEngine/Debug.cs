// Part of the stand-in for the Unity engine: the log, written to standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object aMessage)
		{
			Console.WriteLine(aMessage);
		}

		public static void LogWarning(object aMessage)
		{
			Console.WriteLine("Warning: " + aMessage);
		}

		public static void LogError(object aMessage)
		{
			Console.WriteLine("Error: " + aMessage);
		}

		internal static void LogException(Exception aException)
		{
			Console.WriteLine("Exception: " + aException);
		}
	}
}
