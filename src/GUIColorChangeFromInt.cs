/*
 * Colors the sibling UIWidget from the Colors entry picked by Value.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class GUIColorChangeFromInt : MonoBehaviour
{
    public Color[] Colors;

    UIWidget mWidget;
    int mOldValue;

	// Use this for initialization
    void Awake()
    {
        this.mWidget = this.GetComponent<UIWidget>();
        this.mOldValue = -1;
    }

	void Start () 
    {
	
	}

    public int Value
    {
        set
        {
            // Because out-of-range values are still stored, setting 2, then 9, then 2 repaints on
            // the third set.
            if (this.mWidget != null && Colors.Length > 0 && mOldValue != value && value >= 0 && value < Colors.Length)
            {
                this.mWidget.color = Colors[value];
            }
            this.mOldValue = value;
        }
    }
}
