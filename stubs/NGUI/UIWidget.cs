// Part of the stand-in for the NGUI widget library: a rectangle centred on its transform, with a colour; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
	private Color mColor = Color.white;
	private int mWidth = 100;
	private int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(0, value); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(0, value); }
	}

	/// <summary>
	/// Moves each anchored edge to its target's point plus the absolute offset, then sets position
	/// and size from the four edges, in the parent's space.
	/// </summary>
	public void UpdateAnchors()
	{
		if (leftAnchor.target == null && rightAnchor.target == null && bottomAnchor.target == null && topAnchor.target == null)
		{
			return;
		}

		Vector3 pos = transform.localPosition;
		float left = pos.x - mWidth * 0.5f;
		float right = pos.x + mWidth * 0.5f;
		float bottom = pos.y - mHeight * 0.5f;
		float top = pos.y + mHeight * 0.5f;

		if (leftAnchor.target != null)
		{
			left = AnchorPosition(leftAnchor, true).x;
		}
		if (rightAnchor.target != null)
		{
			right = AnchorPosition(rightAnchor, true).x;
		}
		if (bottomAnchor.target != null)
		{
			bottom = AnchorPosition(bottomAnchor, false).y;
		}
		if (topAnchor.target != null)
		{
			top = AnchorPosition(topAnchor, false).y;
		}

		transform.localPosition = new Vector3((left + right) * 0.5f, (bottom + top) * 0.5f, pos.z);
		width = Mathf.RoundToInt(right - left);
		height = Mathf.RoundToInt(top - bottom);
	}

	private Vector3 AnchorPosition(AnchorPoint aAnchor, bool aHorizontal)
	{
		// A widget target spans its rectangle; any other target is a point.
		UIWidget widget = aAnchor.target.GetComponent<UIWidget>();
		float half = widget == null ? 0f : (aHorizontal ? widget.width : widget.height) * 0.5f;
		float offset = Mathf.Lerp(-half, half, aAnchor.relative) + aAnchor.absolute;
		Vector3 world = aAnchor.target.TransformPoint(aHorizontal ? new Vector3(offset, 0f, 0f) : new Vector3(0f, offset, 0f));
		Transform parent = transform.parent;
		return parent != null ? parent.InverseTransformPoint(world) : world;
	}
}
