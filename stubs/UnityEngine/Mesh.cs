// Part of the stand-in for the Unity engine: a mesh, kept as its vertices only.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh : Object
	{
		private Vector3[] mVertices = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])mVertices.Clone(); }
			set { mVertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		// This mesh becomes the vertices of all the instances, each moved by its matrix where useMatrices.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> lVertices = new List<Vector3>();
			foreach (CombineInstance lInstance in combine)
			{
				if (lInstance.mesh == null)
				{
					continue;
				}
				foreach (Vector3 lVertex in lInstance.mesh.mVertices)
				{
					lVertices.Add(useMatrices ? lInstance.transform.MultiplyPoint3x4(lVertex) : lVertex);
				}
			}
			mVertices = lVertices.ToArray();
		}
	}
}
