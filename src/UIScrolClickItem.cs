using UnityEngine;
/// <summary>
/// Tapping an item springs its scroll panel so the item sits at the panel origin, clamped to the
/// list ends.
/// </summary>
public class UIScrolClickItem : MonoBehaviour
{
	public UIScrollClickItemManager mManager;
	public string ItemName;
	public int ID = -1;
	
	private float mTotalItemLength = 100.0f;
	
	private void Awake()
	{
		mManager.Add(this);
	}
	
	private void Start()
	{
		mTotalItemLength = mManager.GetTotalItemLength();
	}
	
	public void Shift()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		
        if (sv != null && panel != null && panel.clipping != UIDrawCall.Clipping.None)
		{
            UIScrollView so = panel.GetComponent<UIScrollView>();
            // Negating the item's position in panel space gives the panel offset that brings this
            // item to the origin.
            Vector3 local = -panel.cachedTransform.InverseTransformPoint(transform.position);

            if (!so.canMoveHorizontally)
            {
                local.x = panel.cachedTransform.localPosition.x;
            }

            if (!so.canMoveVertically)
            {
                local.y = panel.cachedTransform.localPosition.y;
            }
			
			mTotalItemLength = mManager.GetTotalItemLength();
			
			// With total length 1000 and panel width 400, maxMove is -600. Clamping x to [-600, 0]
			// stops the panel scrolling past either end; a list shorter than the panel stays at 0.
			float maxMove = Mathf.Min(0.0f, -(mTotalItemLength - panel.width));
			
			if (local.x > 0.0f)
			{
				local.x = 0.0f;
			}
			
			if (local.x < maxMove)
			{
				local.x = maxMove;
			}
			
            // Spring the panel to this calculated position
            SpringPanel.Begin(panel.cachedGameObject, local, 6.0f);
        }
	}
	
	void OnClick()
	{
		Shift();
		mManager.ItemClicked(this);
	}
}
