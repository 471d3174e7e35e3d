using UnityEngine;

//! Note: This is only safe to use after the UI has been loaded i.e. UIRoot created!!!
public class UIRootUtils : MonoBehaviour {

	static UIRoot mUIRoot = null;

	static float mWidth;
	static float mHeight;

	static bool mCalculated = false;

	void Awake() {
		mUIRoot = GetComponent<UIRoot>();
	}

	// Use this for initialization
	void Start () {
		Calculate();
	}

	static void Calculate() {
		// Computed once for all instances; later screen size changes are not picked up.
		if(mCalculated) return;

		// Height 1080 with activeHeight 720 gives 0.667, so 1920 wide becomes 1280.
		float multiplier = mUIRoot.activeHeight / (float)Screen.height;

		mWidth = Mathf.Ceil(Screen.width*multiplier);
		mHeight = Mathf.Ceil(Screen.height*multiplier);

		mCalculated = true;
	}

	public static Vector3 RootCoordinates (Vector3 worldCoordinates) {
		Calculate();
		return mUIRoot.transform.InverseTransformPoint(worldCoordinates);
	}

	public static float Width {
		get {
			Calculate();
			return mWidth;
		}
	}

	public static float Height {
		get {
			Calculate();
			return mHeight;
		}
	}
}
