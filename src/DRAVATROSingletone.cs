/*
 * Creates one plain T through Activator on first Instance access and keeps it for each T.
 * IsDestroyed only reports that no instance exists yet.
 */
using System;

public abstract class DRAVATROSingletone<T> where T : class, new()
{
	private static T _instance;
	public static T Instance
	{
		get
		{
			if (DRAVATROSingletone<T>._instance == null)
			{
				DRAVATROSingletone<T>._instance = Activator.CreateInstance<T>();
			}
			return DRAVATROSingletone<T>._instance;
		}
	}
	public static bool IsDestroyed
	{
		get
		{
			return DRAVATROSingletone<T>._instance == null;
		}
	}
	protected DRAVATROSingletone()
	{
	}
}
