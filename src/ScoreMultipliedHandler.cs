/*
 * Animates an on-screen score multiplier badge between x1, x2 and x4 states. SetMultiplier
 * compares the new value with mOldMultiplier and plays the two widgets' position, scale and color
 * tweens forward or in reverse, so each step animates from the previous state. The scale tweens'
 * finish callbacks deactivate widgets once a reverse play has shrunk them, because a reversed
 * tween ends with the widget still active.
 */
using UnityEngine;


public class ScoreMultipliedHandler : MonoBehaviour
{

    public UIWidget MultiplierWidget1;
    public TweenPosition Widget1PositionTween;
    public TweenScale Widget1ScaleTween;
    public UIWidget MultiplierWidget2;
    public TweenScale Widget2ScaleTween;
  public TweenColor LabelTweenColor;
  public UIWidget[] texts;
  /// <summary>
  /// Previous multiplier; SetMultiplier picks its transition from this value, so every change must
  /// go through that method.
  /// </summary>
  private int mOldMultiplier;

  EventDelegate on4to2FinishedDelegate;
  EventDelegate on2to1FinishedDelegate;

  public ScoreMultipliedHandler() {
  }
  /// <summary>
  /// With mOldMultiplier at 1, SetMultiplier(1) takes the hide-everything branch, which gives a
  /// hidden, idle starting state. The finish callbacks are attached afterwards.
  /// </summary>
  void Start()
  {
        on4to2FinishedDelegate = new EventDelegate(this.On4to2Finished);
        on2to1FinishedDelegate = new EventDelegate(this.On2to1Finished);
    mOldMultiplier = 1;
    SetMultiplier(1);
        this.Widget1ScaleTween.AddOnFinished(on2to1FinishedDelegate);
        this.Widget2ScaleTween.AddOnFinished(on4to2FinishedDelegate);

  }
  void Update()
  {

  }
  /// <summary>
  /// Tweens also finish after forward plays; the scale check hides the widget only once it has
  /// collapsed, as after a reverse from x4 back to x2.
  /// </summary>
  void On4to2Finished() 
  {
    if(this.MultiplierWidget2.transform.localScale.x < 0.01f) 
    {
      this.MultiplierWidget2.gameObject.SetActive(false);
    }
  }
  /// <summary>
  /// A collapsed first widget means the multiplier is back to x1, so the second widget is hidden as
  /// well.
  /// </summary>
  void On2to1Finished() 
  {
    if(this.MultiplierWidget1.transform.localScale.x < 0.01f) 
    {
      this.MultiplierWidget1.gameObject.SetActive(false);
      this.MultiplierWidget2.gameObject.SetActive(false);
    }
  }
  public void SetMultiplier(int multiplier)
  {
        // A repeated 2 matches neither inner branch and only records the value.
        if (multiplier == 2)
        {
            if (mOldMultiplier == 1)
            {
                this.MultiplierWidget1.gameObject.SetActive(true);
                this.MultiplierWidget2.gameObject.SetActive(false);
                this.Widget1ScaleTween.PlayForward();
                this.LabelTweenColor.PlayForward();
            }
            else if (mOldMultiplier == 4)
            {
                this.Widget1PositionTween.PlayReverse();
                this.Widget2ScaleTween.PlayReverse();
            }
        }
        else if (multiplier == 4)
        {
            this.MultiplierWidget1.gameObject.SetActive(true);
            this.MultiplierWidget2.gameObject.SetActive(true);
            this.LabelTweenColor.PlayForward();
            this.Widget1PositionTween.PlayForward();
            this.Widget2ScaleTween.PlayForward();
        }
        else
        {
            // Any value other than 2 or 4, including 1 and unexpected values, is treated as x1.
            if (mOldMultiplier == 2)
            {
                this.Widget1ScaleTween.PlayReverse();
                this.LabelTweenColor.PlayReverse();
            }
            else
            {
                // Reached from x4 or x1, where no single reverse tween applies, so the badge is
                // hidden at once and its tweens are stopped.
                this.MultiplierWidget1.gameObject.SetActive(false);
                this.MultiplierWidget2.gameObject.SetActive(false);
                this.Widget1PositionTween.enabled = false;
                this.Widget1ScaleTween.enabled = false;
                this.Widget2ScaleTween.enabled = false;
            }
        }
        mOldMultiplier = multiplier;
  }

}
