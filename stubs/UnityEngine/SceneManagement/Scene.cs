// Part of the stand-in for the Unity engine: a handle on a scene; the default value is an invalid scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal readonly int mHandle;
		private readonly string mName;
		private readonly int mBuildIndex;

		internal Scene(int aHandle, string aName, int aBuildIndex)
		{
			mHandle = aHandle;
			mName = aName;
			mBuildIndex = aBuildIndex;
		}

		public string name
		{
			get { return mName; }
		}

		public int buildIndex
		{
			get { return mHandle == 0 ? -1 : mBuildIndex; }
		}

		public bool IsValid()
		{
			return mHandle != 0;
		}
	}
}
