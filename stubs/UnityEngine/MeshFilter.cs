// Part of the stand-in for the Unity engine: holds the mesh of its object.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		private Mesh mMesh;

		// The object's mesh; a blank one is made when there is none.
		public Mesh mesh
		{
			get
			{
				if (mMesh == null)
				{
					mMesh = new Mesh();
				}
				return mMesh;
			}
			set { mMesh = value; }
		}

		public Mesh sharedMesh
		{
			get { return mMesh; }
			set { mMesh = value; }
		}
	}
}
