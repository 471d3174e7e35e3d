/*
 * Slides a toggle sprite onto a target point, either this object's position or the reference
 * widget's, when the button is clicked, tweening over TranstitionTime. Whether the toggle reads as
 * checked comes from where the sprite sits, not from the Checked field.
 */
using UnityEngine;

public class ToggleAnimation : MonoBehaviour 
{
	#region variables
	public bool Checked = false;
	public UIButton Button;
	[SerializeField] public UISprite ToggleSprite;
	public UIWidget ReferenceWidgetTransform;
	public bool ForceGlobelPositionAnimation = false;
	
	public float TranstitionTime = 0.1f;
	#endregion
	public bool IsChecked
	{
		get
		{
			// Both branches overwrite the 100 start value; the result is a squared distance, so
			// 0.02 means within about 0.14 world units of the target.
			float dist = 100f;
			if(ReferenceWidgetTransform == null)
				dist = (ToggleSprite.transform.position - transform.position).sqrMagnitude;
			else
				dist = (ToggleSprite.transform.position - ReferenceWidgetTransform.transform.position).sqrMagnitude;
				
			return dist < 0.02f;
		}
	}
	
	#region MonoBehavior function
	/// <summary>
	/// Without a UIButton here or assigned, no click handler is added and SetInitialState is not
	/// called, so the sprite keeps its scene position.
	/// </summary>
	void Awake()
	{
		if(Button == null)
		{
			Button = GetComponent<UIButton>();
		}
		
		if(Button != null)
		{
			Button.onClick.Add(new EventDelegate(OnClick));
			
			SetInitialState(Checked);
		}
	}
	
	void Start()
	{
	
	}
	
	void OnEnable()
	{
		
	}
	#endregion
	
	void OnClick()
	{
		UnityEngine.Transform parent = ToggleSprite.gameObject.transform.parent;
		// With a parent the target is converted to its local space; ForceGlobelPositionAnimation
		// also takes this branch, which needs parent to be non-null.
		if(parent != null || ForceGlobelPositionAnimation)
		{
			if(ReferenceWidgetTransform == null)
			{
				new TweenedPositionTransition(ToggleSprite, 
					parent.InverseTransformPoint(gameObject.transform.position), 
					TranstitionTime, 
					0f,null,null,0,true);
			}
			else
			{
				new TweenedPositionTransition(ToggleSprite, 
					parent.InverseTransformPoint(ReferenceWidgetTransform.transform.position), 
					TranstitionTime, 
					0f,null,null,0,true);
			}
		}
		else
		{
			if(ReferenceWidgetTransform == null)
			{
				new TweenedPositionTransition(ToggleSprite, 
					gameObject.transform.position, 
					TranstitionTime, 
					0f,null,null,0,false);
			}
			else
			{
				new TweenedPositionTransition(ToggleSprite, 
					ReferenceWidgetTransform.transform.position, 
					TranstitionTime, 
					0f,null,null,0,false);
			}
		}
	}

	public void SetInitialState(bool aChecked)
	{
		// Only true moves the sprite, snapping it onto the target without a tween; false leaves
		// its position as is and just records the flag.
		if(aChecked)
		{
			if(ReferenceWidgetTransform == null)
				ToggleSprite.gameObject.transform.position = gameObject.transform.position;
			else
				ToggleSprite.gameObject.transform.position = ReferenceWidgetTransform.gameObject.transform.position;
		}
		Checked = aChecked;
	}
}
