/*
 * Maps values on a 0-to-range scale onto an NGUI slider, drawing a maximum as a placed sprite, a
 * minimum as a sprite's width, and values in labels. Each setter divides by mRange when it runs,
 * so nothing already drawn is redone if the range later changes.
 */
using System;
using UnityEngine;

public class UISliderMinMax : MonoBehaviour
{
    public UISlider Slider;
    public UISprite MinSprite;
    public UISprite MaxSprite;
    public UILabel ValueLabel;
	public UILabel MaxValueLabel;
	public string LabelStringFormat = "0";
    private float mMinValue;
    private float mRange = 1.0f;
    private float mMaxValue = 1.0f;
    public float Range
    {
        set
        {
            if(value > 0.0f)
            {
                if(value < mRange)
                {
                    mRange = value;
                }

                mRange = value;
            }
        }
    }

    public float MaxValue
    {
        set
        {
            if (value > 0.0f)
            {
                if (value > mRange)
                {
                    mRange = value;
                }
                mMaxValue = value; 
                // The marker sits along 98% of the bar width measured from its left edge, plus 8:
                // width 200, value 0.5 and range 1 give -98 + 98 + 8 = 8.
                MaxSprite.transform.localPosition = new Vector3(- Slider.foregroundWidget.width * 0.98f / 2.0f + (value / mRange * (Slider.foregroundWidget.width * 0.98f)) + 8.0f, 0.0f, 0.0f);

				if(MaxValueLabel != null){
					MaxValueLabel.text = "/ " + value.ToString(LabelStringFormat);
				}
            }
        }
    }

    public float MinValue
    {
        set
        {
            mMinValue = value;
            MinSprite.width = Mathf.RoundToInt(value / mRange * Slider.foregroundWidget.width * 0.98f + 8.0f);
        }
    }

    public float Value
    {
        get { return Slider.value * mRange; }
        set
        {
            Slider.value = value / mRange;
			
			if(ValueLabel != null){
				ValueLabel.text = value.ToString(LabelStringFormat);
			}
        }
    }
}
