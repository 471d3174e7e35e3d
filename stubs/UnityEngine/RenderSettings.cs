// Part of the stand-in for the Unity engine: the scene's lighting settings, kept and drawn by nothing.
namespace UnityEngine
{
	public static class RenderSettings
	{
		private static Color sAmbientSkyColor = Color.gray;
		private static Color sFogColor = Color.gray;
		private static Material sSkybox;

		public static Color ambientSkyColor
		{
			get { return sAmbientSkyColor; }
			set { sAmbientSkyColor = value; }
		}

		public static Color fogColor
		{
			get { return sFogColor; }
			set { sFogColor = value; }
		}

		public static Material skybox
		{
			get { return sSkybox; }
			set { sSkybox = value; }
		}
	}
}
