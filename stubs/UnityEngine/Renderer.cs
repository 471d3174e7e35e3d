// Part of the stand-in for the Unity engine: keeps an object's materials and render switches and draws nothing.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] mMaterials = new Material[0];
		private bool mOwnsMaterials;

		public bool enabled = true;

		public bool receiveShadows = true;

		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;

		public Material sharedMaterial
		{
			get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
			set
			{
				SetFirst(value);
				mOwnsMaterials = false;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])mMaterials.Clone(); }
			set
			{
				mMaterials = value == null ? new Material[0] : (Material[])value.Clone();
				mOwnsMaterials = false;
			}
		}

		// This renderer's own first material: on first use the shared ones are copied, so a change
		// touches only this renderer.
		public Material material
		{
			get
			{
				OwnMaterials();
				return mMaterials.Length > 0 ? mMaterials[0] : null;
			}
			set
			{
				SetFirst(value);
				mOwnsMaterials = true;
			}
		}

		public Material[] materials
		{
			get
			{
				OwnMaterials();
				return (Material[])mMaterials.Clone();
			}
			set
			{
				mMaterials = value == null ? new Material[0] : (Material[])value.Clone();
				mOwnsMaterials = true;
			}
		}

		private void SetFirst(Material aMaterial)
		{
			if (mMaterials.Length == 0)
			{
				mMaterials = new Material[1];
			}
			mMaterials[0] = aMaterial;
		}

		private void OwnMaterials()
		{
			if (mOwnsMaterials)
			{
				return;
			}
			for (int i = 0; i < mMaterials.Length; i++)
			{
				if (mMaterials[i] != null)
				{
					Material lCopy = new Material(mMaterials[i]);
					lCopy.name = mMaterials[i].name + " (Instance)";
					mMaterials[i] = lCopy;
				}
			}
			mOwnsMaterials = true;
		}
	}
}
