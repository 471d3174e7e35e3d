using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in holds one world, and the game keeps its singletons in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from an empty world and fresh game singletons, with a save
/// folder of its own.
/// </summary>
public abstract class WorldTest : IDisposable
{
	private readonly string mSaveFolder = Directory.CreateTempSubdirectory("save").FullName;

	protected WorldTest()
	{
		EngineHost.SetPersistentDataPath(mSaveFolder);
		Restart();
	}

	public void Dispose()
	{
		Directory.Delete(mSaveFolder, true);
	}

	/// <summary>
	/// A start of the program: an empty world and fresh game singletons; the save stays.
	/// </summary>
	protected static void Restart()
	{
		EngineHost.Reset();
		foreach (Type type in typeof(PlayerData).Assembly.GetTypes())
		{
			Type baseType = type.BaseType;
			if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(DRAVATROSingletone<>))
			{
				baseType.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
		}
	}

	protected static T Make<T>(string aName) where T : Component
	{
		return new GameObject(aName).AddComponent<T>();
	}
}
