// Part of the stand-in for the Unity engine: finds a script's message method by name on any access level and calls it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<(Type, string), MethodInfo[]> sCache = new Dictionary<(Type, string), MethodInfo[]>();

		private static MethodInfo[] Candidates(Type aType, string aName)
		{
			MethodInfo[] methods;
			if (sCache.TryGetValue((aType, aName), out methods))
			{
				return methods;
			}
			List<MethodInfo> found = new List<MethodInfo>();
			for (Type type = aType; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(Flags))
				{
					if (method.Name == aName && method.GetParameters().Length <= 1 && !method.ContainsGenericParameters)
					{
						found.Add(method);
					}
				}
			}
			methods = found.ToArray();
			sCache[(aType, aName)] = methods;
			return methods;
		}

		// Calls the method of that name on a script with the value (or without one); false where it has none.
		internal static bool Send(Component aTarget, string aName, object aValue)
		{
			if (!(aTarget is MonoBehaviour) || aTarget.mDestroyed)
			{
				return false;
			}
			MethodInfo chosen = null;
			foreach (MethodInfo method in Candidates(aTarget.GetType(), aName))
			{
				ParameterInfo[] parameters = method.GetParameters();
				bool fits = parameters.Length == 0 || aValue == null || parameters[0].ParameterType.IsInstanceOfType(aValue);
				if (fits && (chosen == null || (parameters.Length == 1 && aValue != null && chosen.GetParameters().Length == 0)))
				{
					chosen = method;
				}
			}
			if (chosen == null)
			{
				return false;
			}
			object[] arguments = null;
			ParameterInfo[] chosenParameters = chosen.GetParameters();
			if (chosenParameters.Length == 1)
			{
				Type parameterType = chosenParameters[0].ParameterType;
				arguments = new object[] { aValue ?? (parameterType.IsValueType ? Activator.CreateInstance(parameterType) : null) };
			}
			try
			{
				chosen.Invoke(aTarget, arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}
	}
}
