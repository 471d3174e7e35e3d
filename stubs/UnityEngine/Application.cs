// Part of the stand-in for the Unity engine: the running application; never Android here. Its data
// folder is the user's application-data folder (~/.config on Linux)/TrafficRacer, unless the host
// points it elsewhere (EngineHost.SetPersistentDataPath).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static string sPersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TrafficRacer");

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static string persistentDataPath
		{
			get { return sPersistentDataPath; }
		}
	}
}
