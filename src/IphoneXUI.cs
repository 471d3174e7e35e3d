/*
 * On a device flagged by Config.Game.IsIphoneX, Awake widens the UIRoot's manual width by
 * LeftMargin and Start offsets ParentAnchor's left edge by the same margin. Each step broadcasts
 * UpdateAnchors so anchored widgets recompute.
 */
using UnityEngine;

public class IphoneXUI : MonoBehaviour {
		public UIWidget ParentAnchor;
		private int LeftMargin = 100;
		private UIRoot mUIRoot;
		private bool firstTick;
		private int tickCount;
		private bool isIphoneX;
		// Use this for initialization
		void Awake () {
				firstTick = true;
				mUIRoot = GetComponent<UIRoot>();

				// Looks for the UIRoot on this object first, then on the parent, then anywhere in
				// the scene.
				if (mUIRoot == null)
				{
						if (transform.parent != null)
						{
								mUIRoot = transform.parent.GetComponent<UIRoot>();
						}
						if (mUIRoot == null)
						{
								mUIRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
						}
				}

				isIphoneX = Config.Game.IsIphoneX;

				if (isIphoneX)
				{
						mUIRoot.manualWidth += LeftMargin; 
				}
				NGUITools.Broadcast("UpdateAnchors");

				tickCount = 0;
		}

		void Start () {
				if(isIphoneX)
				{
						ParentAnchor.leftAnchor.absolute = LeftMargin;        
				}
            
						NGUITools.Broadcast("UpdateAnchors");

		}
}
