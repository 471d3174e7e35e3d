/*
 * Runs once on Awake when Enabled is set. It groups child MeshFilters whose enabled renderers have
 * the same materials in the same order, and bakes each group into one world-space mesh on a target
 * taken from MergedObjects. The source renderers are then switched off. Groups are matched to
 * MergedObjects slots in dictionary enumeration order, and a shared counter moves to the next slot
 * even when a target is skipped.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Rendering;

public class MeshCombiner2 : MonoBehaviour
{
	/// <summary>
	/// Compares material arrays by content, so separate arrays holding the same materials in the
	/// same order map to one dictionary key.
	/// </summary>
	private class MyEqualityComparer : IEqualityComparer<Material[]>
	{
		public bool Equals(Material[] x, Material[] y)
		{
			if (x.Length != y.Length)
			{
				return false;
			}

			for (int i = 0; i < x.Length; i++)
			{
				if (x[i] != y[i]) return false;
			}

			return true;
		}

		public int GetHashCode(Material[] obj)
		{
			int hashcode = 17;
			for (int i = 0; i < obj.Length; i++)
			{
				// Order matters here: for example, [A,B] gives (17*23+hA)*23+hB, which differs
				// from [B,A]. Equals also rejects reordered arrays.
				hashcode = hashcode * 23 + obj[i].GetHashCode();
			}

			return hashcode;
		}
	}

	public bool Enabled;
	public bool CorrectScales;

	public GameObject[] MergedObjects;

	void Awake()
	{
		if (!Enabled)
		{
			return;
		}

		MeshFilter[] meshFilters = this.GetComponentsInChildren<MeshFilter>();
		MeshRenderer[] renderers = new MeshRenderer[meshFilters.Length];
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		// Each key is a material list. Its value holds the filters that will be merged into one
		// mesh drawn with those materials.
		Dictionary<Material[], List<MeshFilter>> matDict = new Dictionary<Material[], List<MeshFilter>>(new MyEqualityComparer());

		//collect filters by materials array
		int i = 0;
		for (; i < meshFilters.Length; i++)
		{
			MeshRenderer mr = meshFilters[i].GetComponent<MeshRenderer>();

			// Filters whose renderer is disabled are left out, so hidden parts are not baked in.
			if (mr.enabled)
			{
				Material[] materialsArray = mr.sharedMaterials;

				if (materialsArray != null && materialsArray.Length > 0)
				{
					if (matDict.ContainsKey(materialsArray))
					{
						List<MeshFilter> filtersList = matDict[materialsArray];
						filtersList.Add(meshFilters[i]);
						matDict[materialsArray] = filtersList;
					}
					else
					{
						List<MeshFilter> filtersList = new List<MeshFilter>();
						filtersList.Add(meshFilters[i]);
						matDict.Add(materialsArray, filtersList);
					}
				}
			}
		}

		// Reuses i as the index into MergedObjects, with one slot for each material group.
		i = 0;

		//now combine meshes
		foreach (KeyValuePair<Material[], List<MeshFilter>> kvp in matDict)
		{
			CombineInstance[] combines = new CombineInstance[kvp.Value.Count];

			for (int j = 0; j < kvp.Value.Count; j++)
			{
				combines[j].mesh = kvp.Value[j].sharedMesh;
				// The localToWorldMatrix bakes each source into world space inside the combined
				// mesh.
				combines[j].transform = kvp.Value[j].transform.localToWorldMatrix;

				// Hiding the source renderers leaves only the merged mesh visible.
				kvp.Value[j].gameObject.GetComponent<Renderer>().enabled = false;
			}

			GameObject go = MergedObjects[i];

			if (go == null)
			{
				Debug.Log("Meshcombiner error merged objects is null in " + gameObject.name);
				// Incrementing before continue keeps the next group matched to its own slot.
				i++;
				continue;
			}

			MeshFilter mf = go.AddComponent<MeshFilter>();
			MeshRenderer mrenderer = go.AddComponent<MeshRenderer>();

			if (mrenderer == null || mf == null)
			{
				Debug.Log("Meshcombiner mr or mf is null in " + gameObject.name);
				i++;
				continue;
			}

			mrenderer.receiveShadows = false;
			mrenderer.shadowCastingMode = ShadowCastingMode.Off;

			mf.mesh = new Mesh();
			// The second argument merges all sources into a single submesh, and the third applies
			// each instance's matrix.
			mf.mesh.CombineMeshes(combines, true, true);
			mrenderer.materials = kvp.Key;

			// The combiner's world-to-local matrix undoes the combiner's own placement, so the
			// combined mesh, baked in world space, lines up under a target that is its child.
			Matrix4x4 m = transform.worldToLocalMatrix;

			go.transform.localPosition = DRAVATROSingletone<DRAVATROUtils>.Instance.GetPosition(m);
			go.transform.localRotation = DRAVATROSingletone<DRAVATROUtils>.Instance.GetRotation(m);
			go.transform.localScale = DRAVATROSingletone<DRAVATROUtils>.Instance.GetScale(m);

			if (CorrectScales)
			{
				// Negating two axes, for example turning (1,1,1) into (-1,-1,1), equals a 180°
				// turn about z, so triangle winding is unchanged.
				go.transform.localScale = new Vector3(-go.transform.localScale.x, -go.transform.localScale.y,
					go.transform.localScale.z);
			}

			i++;
		}

		transform.gameObject.SetActive(true);
		// Clearing the flag makes any later Awake on this component, or on a copy made from it,
		// return at once.
		Enabled = false;
	}
}
