// Part of the stand-in for the Unity engine: AddComponent adds the component this one needs first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type mType;

		public RequireComponent(Type aType)
		{
			mType = aType;
		}
	}
}
