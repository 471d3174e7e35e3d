// Part of the Android bridge stand-in: a Java object; there is no Java side, so each call is only written to the log.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly string mClassName;

		protected AndroidJavaObject(string className)
		{
			mClassName = className;
		}

		// Returns default(T): null for an object.
		public T Call<T>(string methodName, params object[] args)
		{
			Log(mClassName + "." + methodName, args);
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Log(mClassName + "." + methodName, args);
		}

		// Returns default(T): null for an object.
		public T GetStatic<T>(string fieldName)
		{
			Log(mClassName + "." + fieldName, null);
			return default(T);
		}

		private static void Log(string aWhat, object[] aArgs)
		{
			string lArgs = aArgs == null ? "" : "(" + string.Join(", ", aArgs) + ")";
			Console.WriteLine("AndroidJava: " + aWhat + lArgs);
		}
	}
}
