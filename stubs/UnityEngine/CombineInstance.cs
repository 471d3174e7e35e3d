// Part of the stand-in for the Unity engine: one mesh and its matrix, for Mesh.CombineMeshes.
namespace UnityEngine
{
	public struct CombineInstance
	{
		public Mesh mesh;

		public Matrix4x4 transform;
	}
}
