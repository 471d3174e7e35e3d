// Part of the stand-in for the NGUI widget library: the base of widgets and panels (alpha, anchors).
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		// The object this edge follows; none leaves the edge where it is.
		public Transform target;
		// 0 is the target's left (bottom) edge, 1 its right (top) edge.
		public float relative;
		// Offset in pixels from that point.
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint() { relative = 1f };
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint() { relative = 1f };

	private float mAlpha = 1f;

	public virtual float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}
