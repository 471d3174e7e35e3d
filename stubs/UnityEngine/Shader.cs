// Part of the stand-in for the Unity engine: a shader, known only by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		// Every shader name is known: the same name gives the same shader.
		public static Shader Find(string name)
		{
			Shader lShader;
			if (!sShaders.TryGetValue(name, out lShader))
			{
				lShader = new Shader();
				lShader.name = name;
				sShaders[name] = lShader;
			}
			return lShader;
		}
	}
}
