// Part of the stand-in for the Unity engine: a material that keeps its shader and property values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Shader mShader;
		private Color mColor = Color.white;
		private Dictionary<string, float> mFloats = new Dictionary<string, float>();
		private Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public Material(Shader shader)
		{
			mShader = shader;
		}

		// A copy of source, as a renderer makes for its own use.
		public Material(Material source)
		{
			name = source.name;
			mShader = source.mShader;
			mColor = source.mColor;
			mFloats = new Dictionary<string, float>(source.mFloats);
			mTextures = new Dictionary<string, Texture>(source.mTextures);
		}

		public Shader shader
		{
			get { return mShader; }
			set { mShader = value; }
		}

		public Color color
		{
			get { return mColor; }
			set { mColor = value; }
		}

		public void SetFloat(string name, float value)
		{
			mFloats[name] = value;
		}

		public void SetTexture(string name, Texture value)
		{
			mTextures[name] = value;
		}
	}
}
