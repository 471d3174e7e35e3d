/*
 * Unit tests for UI widgets, gauges, HUD pieces and world behaviours, run under xUnit against an
 * engine host that steps frames on demand. WidgetTest holds the shared helpers: Build fills a
 * component's fields before Unity calls its Awake, Child parents a new component at a local
 * position, Run and EngineHost.Step advance time, and Near and NearAngle compare with a tolerance.
 * Each test creates objects, drives them through public members or SendMessage, advances time,
 * then asserts on active state, transforms, colours and label text. Static state changed by the
 * IphoneX and drag tests (UIRootUtils' cache, Config.Game.IsIphoneX, Gesture.OnDragging,
 * UICamera.lastEventPosition) is put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers of the widget tests: objects set up before their Awake, as a scene sets its fields.
/// </summary>
public abstract class WidgetTest : WorldTest
{
	/// <summary>
	/// Pure red, used where a test needs a colour that differs from the defaults and from
	/// Color.gray.
	/// </summary>
	protected static readonly Color Red = new Color(1f, 0f, 0f, 1f);

	/// <summary>
	/// Creates the object inactive, so Unity defers the added component's Awake and OnEnable until
	/// SetActive(true); aSetup therefore fills fields the way a loaded scene would, before Awake
	/// runs. With aParent null the object stays at the root, and passing false keeps its transform
	/// values as given.
	/// </summary>
	protected static T Build<T>(string aName, Action<T> aSetup, Transform aParent = null) where T : Component
	{
		GameObject lGo = new GameObject(aName);
		lGo.transform.SetParent(aParent, false);
		lGo.SetActive(false);
		T lComponent = lGo.AddComponent<T>();
		aSetup(lComponent);
		lGo.SetActive(true);
		return lComponent;
	}

	/// <summary>
	/// Parenting with worldPositionStays false makes aLocal relative to aParent: local (-50,0,0)
	/// under a parent at world x 100 lands at world x 50.
	/// </summary>
	protected static T Child<T>(string aName, Component aParent, Vector3 aLocal = default(Vector3)) where T : Component
	{
		T lComponent = Make<T>(aName);
		lComponent.transform.SetParent(aParent.transform, false);
		lComponent.transform.localPosition = aLocal;
		return lComponent;
	}

	/// <summary>
	/// Tests call this to let time-driven animations progress, mostly running past an animation's
	/// length, for example 0.3 s for a 0.2 s fade.
	/// </summary>
	protected static void Run(float aSeconds)
	{
		EngineHost.RunFor(aSeconds);
	}

	/// <summary>
	/// Reads activeSelf, not activeInHierarchy, so a widget still counts as on under an inactive
	/// parent; the GameObjectDisable check uses activeInHierarchy for that reason.
	/// </summary>
	protected static bool On(Component aComponent)
	{
		return aComponent.gameObject.activeSelf;
	}

	/// <summary>
	/// Passes only when the distance is strictly below aTolerance; a failure message prints both
	/// vectors.
	/// </summary>
	protected static void Near(Vector3 aExpected, Vector3 aActual, float aTolerance = 0.01f)
	{
		Assert.True((aExpected - aActual).magnitude < aTolerance, "expected " + aExpected + " got " + aActual);
	}

	/// <summary>
	/// localEulerAngles come back in 0..360, so -135 reads as 225; Mathf.DeltaAngle wraps the
	/// difference into -180..180, so both forms match.
	/// </summary>
	protected static void NearAngle(float aExpected, float aActual, float aTolerance = 0.01f)
	{
		Assert.InRange(Mathf.DeltaAngle(aExpected, aActual), -aTolerance, aTolerance);
	}
}

/// <summary>
/// Show and hide by fade, slide and scale: the active state, the callbacks, a second call meanwhile.
/// </summary>
public class WidgetAnimatedEnableTests : WidgetTest
{
	/// <summary>
	/// Showing a hidden sprite activates it at once at alpha 0. A second Show while showing still
	/// has its callback run, logged ahead of the first ("2s"); a second Hide while hiding drops its
	/// callback, so "x" never appears.
	/// </summary>
	[Fact]
	public void FadeShowsFromHiddenAlphaAndHidesThenDeactivates()
	{
		UISprite lSprite = Make<UISprite>("s");
		FadeAnimatedEnable lAE = new FadeAnimatedEnable(lSprite, 0.2f, 0f, 0f);
		string lLog = "";
		lSprite.gameObject.SetActive(false);
		lAE.Show(() => lLog += "s");
		Assert.True(On(lSprite) && lAE.IsShowing);
		Assert.Equal(0f, lSprite.alpha);
		lAE.Show(() => lLog += "2");
		Run(0.1f);
		Assert.InRange(lSprite.alpha, 0.3f, 0.7f);
		Run(0.2f);
		Assert.Equal(1f, lSprite.alpha);
		Assert.Equal("2s", lLog);
		lAE.Hide(() => lLog += "h");
		lAE.Hide(() => lLog += "x");
		Run(0.3f);
		Assert.False(On(lSprite) || lAE.IsRunning);
		Assert.Equal("2sh", lLog);
		// Shown again while it still fades out: it ends shown.
		lAE.Show();
		Run(0.3f);
		lAE.Hide();
		Run(0.1f);
		// Comes 0.1 s into the fade-out; the asserts expect the sprite on at alpha 1 with only "b"
		// added.
		lAE.Show(() => lLog += "b");
		Run(0.5f);
		Assert.True(On(lSprite));
		Assert.Equal(1f, lSprite.alpha);
		Assert.Equal("2shb", lLog);
		// A hide cancelled on the way leaves the next hide free to run.
		lAE.Hide();
		// Cancel(true) right after a Hide; the fresh Hide must still finish and log "c", so the
		// cancelled hide does not block it.
		lAE.Cancel(true);
		lAE.Hide(() => lLog += "c");
		Run(0.3f);
		Assert.False(On(lSprite));
		Assert.Equal("2shbc", lLog);
	}

	/// <summary>
	/// Hide slides from local x 10 by the offset -100 to -90, then deactivates; at 0.1 s x lies
	/// inside the -80..-20 window. Show activates at once and slides back to 10, both Show
	/// callbacks run as with the fade ("h2s"), and when a Show cuts into a hide the hide's "x"
	/// callback is never logged.
	/// </summary>
	[Fact]
	public void PositionSlidesByTheOffsetAndBack()
	{
		UISprite lSprite = Make<UISprite>("p");
		lSprite.transform.localPosition = new Vector3(10f, 0f, 0f);
		PositionAnimatedEnable lAE = new PositionAnimatedEnable(lSprite, 0.2f, 0f, new Vector3(-100f, 0f, 0f));
		string lLog = "";
		lAE.Hide(() => lLog += "h");
		lAE.Hide(() => lLog += "x");
		Run(0.1f);
		Assert.InRange(lSprite.transform.localPosition.x, -80f, -20f);
		Run(0.2f);
		Assert.False(On(lSprite));
		Assert.Equal(new Vector3(-90f, 0f, 0f), lSprite.transform.localPosition);
		lAE.Show(() => lLog += "s");
		lAE.Show(() => lLog += "2");
		Assert.True(On(lSprite));
		Run(0.3f);
		Assert.Equal(new Vector3(10f, 0f, 0f), lSprite.transform.localPosition);
		Assert.Equal("h2s", lLog);
		// Shown again while it still slides out: it ends shown, in place.
		lAE.Hide(() => lLog += "x");
		Run(0.1f);
		lAE.Show(() => lLog += "b");
		Run(0.5f);
		Assert.True(On(lSprite));
		Assert.Equal(new Vector3(10f, 0f, 0f), lSprite.transform.localPosition);
		Assert.Equal("h2sb", lLog);
	}

	/// <summary>
	/// Show on a hidden sprite sets the hide scale (1,0,1) at once and grows y to 1, after which
	/// Showing is false. Unlike the fade, the second Show's "x" callback never runs, and neither
	/// does the repeated Hide's: the log ends "sh".
	/// </summary>
	[Fact]
	public void ScaleGrowsFromHideScaleAndShrinksBack()
	{
		UISprite lSprite = Make<UISprite>("c");
		ScaleAnimatedEnable lAE = new ScaleAnimatedEnable(lSprite, 0.2f, 0f, new Vector3(1f, 0f, 1f));
		string lLog = "";
		lSprite.gameObject.SetActive(false);
		lAE.Show(() => lLog += "s");
		Assert.True(On(lSprite) && lAE.Showing);
		Assert.Equal(new Vector3(1f, 0f, 1f), lSprite.transform.localScale);
		lAE.Show(() => lLog += "x");
		Run(0.1f);
		Assert.InRange(lSprite.transform.localScale.y, 0.3f, 0.95f);
		Run(0.2f);
		Assert.Equal(Vector3.one, lSprite.transform.localScale);
		Assert.False(lAE.Showing);
		lAE.Hide(() => lLog += "h");
		lAE.Hide(() => lLog += "x");
		Run(0.3f);
		Assert.False(On(lSprite));
		Assert.Equal(new Vector3(1f, 0f, 1f), lSprite.transform.localScale);
		Assert.Equal("sh", lLog);
	}
}

/// <summary>
/// Toggles and tabs.
/// </summary>
public class WidgetToggleTests : WidgetTest
{
	/// <summary>
	/// Before SetState the knob is at alpha 0, the disable list on and the enable list off. At 0.05
	/// s Checked is still false; by 0.15 s alpha is 1, Checked is true and the lists have swapped,
	/// so state and lists change when the fade ends.
	/// </summary>
	[Fact]
	public void ToggleOnOffSwapsItsListsWhenTheFadeEnds()
	{
		UISprite lKnob = Make<UISprite>("k");
		UIWidget lOff = Make<UIWidget>("off");
		UIWidget lOn = Make<UIWidget>("on");
		ToggleOnOff lToggle = Build<ToggleOnOff>("t", t => { t.ToggleSprite = lKnob; t.DisableList = new[] { lOff }; t.EnableList = new[] { lOn }; });
		Assert.Equal(0f, lKnob.alpha);
		Assert.True(On(lOff) && !On(lOn));
		lToggle.SetState(true);
		Run(0.05f);
		Assert.False(lToggle.Checked);
		Run(0.1f);
		Assert.Equal(1f, lKnob.alpha);
		Assert.True(lToggle.Checked && !On(lOff) && On(lOn));
	}

	/// <summary>
	/// Toggle at world x 100, knob at local -50, reference at world x 150: after the click the
	/// knob's local x is 150 - 100 = 50, putting it on the reference. The UIButton is added inside
	/// the setup, so it exists before Awake.
	/// </summary>
	[Fact]
	public void ToggleAnimationClickSlidesTheKnobOntoTheReference()
	{
		UIWidget lReference = Make<UIWidget>("r");
		lReference.transform.position = new Vector3(150f, 0f, 0f);
		ToggleAnimation lToggle = Build<ToggleAnimation>("t", t =>
		{
			t.transform.position = new Vector3(100f, 0f, 0f);
			t.ToggleSprite = Child<UISprite>("k", t, new Vector3(-50f, 0f, 0f));
			t.ReferenceWidgetTransform = lReference;
			t.gameObject.AddComponent<UIButton>();
		});
		Assert.False(lToggle.IsChecked);
		// SendMessage calls the component's OnClick handler directly, as a tap would.
		lToggle.gameObject.SendMessage("OnClick");
		Run(0.2f);
		Assert.True(lToggle.IsChecked);
		Near(new Vector3(50f, 0f, 0f), lToggle.ToggleSprite.transform.localPosition);
	}

	/// <summary>
	/// Button 1 opens panel 0 and shows the mark. Button 2 closes panel 0, then opens panel 1
	/// within 0.5 s, with the mark at the second button's world position (0,-40,0) and alpha 1.
	/// Button 2 again closes panel 1 and the mark.
	/// </summary>
	[Fact]
	public void TabControlOpensOneTabClosingTheOtherFirstAndClosesItOnASecondTap()
	{
		UIWidget[] lPanels = { Make<UIWidget>("p0"), Make<UIWidget>("p1") };
		Transform[] lButtons = { Make<UIWidget>("b0").transform, Make<UIWidget>("b1").transform };
		lButtons[1].position = new Vector3(0f, -40f, 0f);
		UISprite lMark = Make<UISprite>("mark");
		UITabControl lTabs = Build<UITabControl>("tabs", t => { t.Widgets = lPanels; t.ButtonTransforms = lButtons; t.CurrentActiveSprite = lMark; });
		// One step lets the control's start-up work run; all panels and the mark must then be off.
		EngineHost.Step();
		Assert.False(On(lPanels[0]) || On(lPanels[1]) || On(lMark));
		lTabs.OnButton1Clicked();
		Run(0.3f);
		Assert.True(On(lPanels[0]) && On(lMark));
		Assert.Equal(Vector3.one, lPanels[0].transform.localScale);
		lTabs.OnButton2Clicked();
		Run(0.5f);
		Assert.True(!On(lPanels[0]) && On(lPanels[1]) && On(lMark));
		Assert.Equal(lButtons[1].position, lMark.transform.position);
		Assert.Equal(1f, lMark.alpha);
		lTabs.OnButton2Clicked();
		Run(0.3f);
		Assert.False(On(lPanels[1]) || On(lMark));
		// Without a highlight, the tapped tab still opens once the open one has closed.
		UITabControl lPlain = Build<UITabControl>("plain", t => { t.Widgets = lPanels; t.ButtonTransforms = lButtons; });
		EngineHost.Step();
		lPlain.OnButton1Clicked();
		Run(0.3f);
		lPlain.OnButton2Clicked();
		Run(0.5f);
		Assert.True(!On(lPanels[0]) && On(lPanels[1]));
	}

	/// <summary>
	/// After one step only the first panel is on. OnButton3Clicked switches with no time run: panel
	/// 2 alone is on, the tapped button's hover colour is ActivatedColor and button 0's default
	/// colour is DisabledColor.
	/// </summary>
	[Fact]
	public void TabControlType2ShowsTheFirstTabThenTheTappedOneInTheActiveColour()
	{
		UIWidget[] lPanels = { Make<UIWidget>("p0"), Make<UIWidget>("p1"), Make<UIWidget>("p2") };
		UIButton[] lButtons = { Make<UIButton>("b0"), Make<UIButton>("b1"), Make<UIButton>("b2") };
		UITabControlType2 lTabs = Build<UITabControlType2>("tabs", t => { t.Widgets = lPanels; t.Buttons = lButtons; t.ActivatedColor = Red; t.DisabledColor = Color.gray; });
		EngineHost.Step();
		Assert.True(On(lPanels[0]) && !On(lPanels[1]) && !On(lPanels[2]));
		lTabs.OnButton3Clicked();
		Assert.True(!On(lPanels[0]) && !On(lPanels[1]) && On(lPanels[2]));
		Assert.Equal(Red, lButtons[2].hover);
		Assert.Equal(Color.gray, lButtons[0].defaultColor);
	}

	/// <summary>
	/// Adding UITweenStarter to the active object sets the scale to the tween's from value at once.
	/// After 0.3 s the 0.2 s tween has reached one, and a disable/enable cycle puts it back to
	/// zero, so each enable replays from the start.
	/// </summary>
	[Fact]
	public void TweenStarterReplaysItsTweensFromTheStartOnEachEnable()
	{
		GameObject lGo = new GameObject("t");
		TweenScale lTween = lGo.AddComponent<TweenScale>();
		lTween.from = Vector3.zero;
		lTween.duration = 0.2f;
		lGo.AddComponent<UITweenStarter>();
		Assert.Equal(Vector3.zero, lGo.transform.localScale);
		Run(0.3f);
		Assert.Equal(Vector3.one, lGo.transform.localScale);
		lGo.SetActive(false);
		lGo.SetActive(true);
		Assert.Equal(Vector3.zero, lGo.transform.localScale);
	}
}

/// <summary>
/// Labels, colours, slider and meters.
/// </summary>
public class WidgetValueTests : WidgetTest
{
	/// <summary>
	/// Value indexes Colors: 1 gives gray, 0 gives red; 2 and -1 fall outside the two entries and
	/// leave the colour unchanged.
	/// </summary>
	[Fact]
	public void ColorFromIntPicksTheColourAndLeavesItForAValueOutOfRange()
	{
		UIWidget lWidget = Make<UIWidget>("w");
		GUIColorChangeFromInt lChange = lWidget.gameObject.AddComponent<GUIColorChangeFromInt>();
		lChange.Colors = new[] { Red, Color.gray };
		lChange.Value = 1;
		Assert.Equal(Color.gray, lWidget.color);
		lChange.Value = 2;
		lChange.Value = -1;
		Assert.Equal(Color.gray, lWidget.color);
		lChange.Value = 0;
		Assert.Equal(Red, lWidget.color);
	}

	/// <summary>
	/// Units 1 gives "MPH" or "MIL" and 0 gives "KMH" or "KM", picked by isSpeed. Units is set on
	/// the shared PlayerData instance before the label object is built, and the text is read after
	/// one step.
	/// </summary>
	[Theory]
	[InlineData(1, true, "MPH")]
	[InlineData(1, false, "MIL")]
	[InlineData(0, true, "KMH")]
	[InlineData(0, false, "KM")]
	public void KMtoMILNamesThePlayersUnit(int aUnits, bool aIsSpeed, string aExpected)
	{
		PlayerData.Instance.Units = aUnits;
		UILabel lLabel = Make<UILabel>("l");
		Build<UIKMtoMIL>("u", u => { u.label = lLabel; u.isSpeed = aIsSpeed; });
		EngineHost.Step();
		Assert.Equal(aExpected, lLabel.text);
	}

	/// <summary>
	/// With Range 200, MaxValue 100, MinValue 50 and Value 50 on a 200-wide bar, the slider value
	/// is 0.25, matching 50 / 200. The labels read "50" and "/ 100", the max mark sits at local x
	/// 8, and the min mark is 57 wide.
	/// </summary>
	[Fact]
	public void SliderMinMaxPlacesItsMarksOnTheBar()
	{
		UISliderMinMax lMinMax = Make<UISliderMinMax>("m");
		lMinMax.Slider = Make<UISlider>("s");
		lMinMax.Slider.foregroundWidget = Make<UIWidget>("f");
		lMinMax.Slider.foregroundWidget.width = 200;
		lMinMax.MinSprite = Make<UISprite>("min");
		lMinMax.MaxSprite = Make<UISprite>("max");
		lMinMax.ValueLabel = Make<UILabel>("v");
		lMinMax.MaxValueLabel = Make<UILabel>("mv");
		lMinMax.Range = 200f;
		lMinMax.MaxValue = 100f;
		lMinMax.MinValue = 50f;
		lMinMax.Value = 50f;
		Near(new Vector3(8f, 0f, 0f), lMinMax.MaxSprite.transform.localPosition);
		Assert.Equal(57, lMinMax.MinSprite.width);
		Assert.Equal(0.25f, lMinMax.Slider.value);
		Assert.Equal("50", lMinMax.ValueLabel.text);
		Assert.Equal("/ 100", lMinMax.MaxValueLabel.text);
		// Raising MaxValue to 400 moves the max mark to x 106, and Value is expected to read 100
		// afterwards.
		lMinMax.MaxValue = 400f;
		Assert.Equal(100f, lMinMax.Value);
		Near(new Vector3(106f, 0f, 0f), lMinMax.MaxSprite.transform.localPosition);
	}

	/// <summary>
	/// Both meters read 52.5 as half scale: the needle at 0° and the fill at 0.5, which is 52.5 /
	/// 105. Speed 200 puts the needle at -135°, the end opposite 135°.
	/// </summary>
	[Fact]
	public void SpeedometerAndLinearMeterFollowTheValueWithinTheirRange()
	{
		Speedometer lSpeedometer = Make<Speedometer>("s");
		lSpeedometer.gross = Make<UIWidget>("n");
		lSpeedometer.Speed = 52.5f;
		NearAngle(0f, lSpeedometer.gross.transform.localEulerAngles.z);
		lSpeedometer.Speed = 200f;
		NearAngle(-135f, lSpeedometer.gross.transform.localEulerAngles.z);
		RPMMeterLinear lLinear = Make<RPMMeterLinear>("l");
		lLinear.needle = Make<UISprite>("f");
		lLinear.Value = 52.5f;
		Assert.Equal(0.5f, lLinear.needle.fillAmount, 3);
	}

	/// <summary>
	/// The needle turns 270° over 105 units, starting from 135° at minValue. A meter from 35 points
	/// at 135° for 35, and Value 10 from 0 gives 135 - 10 × 270 / 105 ≈ 109.3°. The effect takes
	/// color1 at 10 and color2 at 50.
	/// </summary>
	[Fact]
	public void RPMMeterTurnsAndColoursAndBlinksAboveTheLastThreshold()
	{
		RPMMeter lFrom35 = Build<RPMMeter>("r35", m => { m.needle = Make<UIWidget>("n35"); m.minValue = 35f; });
		lFrom35.Value = 35f;
		NearAngle(135f, lFrom35.needle.transform.localEulerAngles.z, 0.1f);
		Color lGreen = new Color(0f, 1f, 0f, 1f);
		RPMMeter lMeter = Make<RPMMeter>("r");
		lMeter.needle = Make<UIWidget>("n");
		lMeter.Effect = Make<UISprite>("e");
		lMeter.color1 = lGreen;
		lMeter.color2 = Color.gray;
		lMeter.color3 = Red;
		lMeter.color1Threshold = 30f;
		lMeter.color2Threshold = 70f;
		lMeter.color3BlinkTime = 0.4f;
		lMeter.Value = 10f;
		NearAngle(135f - 10f * 270f / 105f, lMeter.needle.transform.localEulerAngles.z, 0.1f);
		Assert.Equal(lGreen, lMeter.Effect.color);
		lMeter.Value = 50f;
		Assert.Equal(Color.gray, lMeter.Effect.color);
		// Stepping 0.05 s per frame and setting Value 100 each time gives seven red frames, then
		// five non-red ones, repeating; "w" stands for any colour other than color3.
		string lColours = "";
		for (int i = 0; i < 24; i++)
		{
			EngineHost.Step(0.05f);
			lMeter.Value = 100f;
			lColours += lMeter.Effect.color == Red ? "r" : "w";
		}
		Assert.Equal("rrrrrrrwwwwwrrrrrrrwwwww", lColours);
	}

	/// <summary>
	/// 270° over 0..100 centred on midAngle is 2.7° per unit, and the y angle falls as the value
	/// rises: 75 is 25 above the middle 50, so -67.5°. The first value applies at once. Later moves
	/// are capped at MaxSpeed units per second: one 1/60 s frame at 600 allows 10 units, 75 to 65,
	/// giving -40.5°. After a disable/enable, 25 jumps straight to 67.5°, and on 20..100 the middle
	/// value 60 gives 0°.
	/// </summary>
	[Fact]
	public void AnalogGaugeJumpsOnItsFirstValueThenMovesAtMostMaxSpeed()
	{
		GameObject lNeedle = new GameObject("n");
		AnalogGauge lGauge = Build<AnalogGauge>("g", g => { g.needle = lNeedle; g.midAngle = 0f; g.maxValue = 100f; g.MaxSpeed = 600f; });
		lGauge.Value = 75f;
		NearAngle(-67.5f, lNeedle.transform.localEulerAngles.y);
		EngineHost.Step(1f / 60f);
		lGauge.Value = 0f;
		NearAngle(-40.5f, lNeedle.transform.localEulerAngles.y);
		lGauge.gameObject.SetActive(false);
		lGauge.gameObject.SetActive(true);
		lGauge.Value = 25f;
		NearAngle(67.5f, lNeedle.transform.localEulerAngles.y);
		AnalogGauge lFrom20 = Build<AnalogGauge>("g20", g => { g.needle = lNeedle; g.minValue = 20f; g.maxValue = 100f; });
		lFrom20.Value = 60f;
		NearAngle(0f, lNeedle.transform.localEulerAngles.y);
	}
}

/// <summary>
/// The root's size, the iPhone X margin, platform switch, disabling, drag.
/// </summary>
public class WidgetRootTests : WidgetTest
{
	/// <summary>
	/// Clears UIRootUtils' private static mCalculated flag by reflection, so the measurements are
	/// taken again under IsIphoneX. It is cleared again in finally, so later tests do not reuse
	/// them. With the root scaled 0.5, RootCoordinates doubles (1,2,0) to (2,4,0), the inverse of
	/// that scale.
	/// </summary>
	[Fact]
	public void IphoneXWidensTheRootAndShiftsTheAnchorAndRootUtilsMeasureIt()
	{
		FieldInfo lCalculated = typeof(UIRootUtils).GetField("mCalculated", BindingFlags.NonPublic | BindingFlags.Static);
		lCalculated.SetValue(null, false);
		Config.Game.IsIphoneX = true;
		try
		{
			UIRoot lRoot = Make<UIRoot>("root");
			lRoot.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			UIWidget lPanel = Child<UIWidget>("panel", lRoot);
			lPanel.leftAnchor.target = lRoot.transform;
			lPanel.rightAnchor.target = lRoot.transform;
			lPanel.rightAnchor.absolute = 300;
			lRoot.gameObject.AddComponent<IphoneXUI>().ParentAnchor = lPanel;
			lRoot.gameObject.AddComponent<UIRootUtils>();
			EngineHost.Step();
			Assert.Equal(1380, lRoot.manualWidth);
			Assert.Equal(200, lPanel.width);
			Assert.Equal(200f, lPanel.transform.localPosition.x);
			Assert.Equal(1380f, UIRootUtils.Width);
			Assert.Equal(776f, UIRootUtils.Height);
			Assert.Equal(new Vector3(2f, 4f, 0f), UIRootUtils.RootCoordinates(new Vector3(1f, 2f, 0f)));
		}
		finally
		{
			Config.Game.IsIphoneX = false;
			lCalculated.SetValue(null, false);
		}
	}

	/// <summary>
	/// With IsAndroid false the object turns itself off during Build, while one made with the
	/// defaults stays on. Disable is checked through a child's activeInHierarchy, after one step.
	/// </summary>
	[Fact]
	public void AndroidSwitchHidesItselfOffAndroidAndDisableTurnsTheTreeOff()
	{
		Assert.False(On(Build<UIGoogleAndroidSwithc>("g", g => g.IsAndroid = false)));
		Assert.True(On(Make<UIGoogleAndroidSwithc>("a")));
		GameObjectDisable lDisable = Make<GameObjectDisable>("d");
		UIWidget lChild = Child<UIWidget>("c", lDisable);
		EngineHost.Step();
		lDisable.Disable();
		Assert.False(lChild.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// OnDragging is a static event, so the listener is removed and lastEventPosition reset in
	/// finally. The delta (3,4) must arrive unchanged, and the last event position (960,2000) must
	/// arrive as the screen fraction (0.5,1).
	/// </summary>
	[Fact]
	public void DragDetectorHandsTheDragOnInScreenFractions()
	{
		DragInfo lDrag = null;
		Action<DragInfo> lListener = d => lDrag = d;
		Gesture.OnDragging += lListener;
		UICamera.lastEventPosition = new Vector2(960f, 2000f);
		try
		{
			Make<UIDragDetector>("d").gameObject.SendMessage("OnDrag", new Vector2(3f, 4f));
			Assert.Equal(new Vector2(0.5f, 1f), lDrag.Position);
			Assert.Equal(new Vector2(3f, 4f), lDrag.Delta);
		}
		finally
		{
			Gesture.OnDragging -= lListener;
			UICamera.lastEventPosition = new Vector2(0f, 0f);
		}
	}
}

/// <summary>
/// Things that move in the world: the follow camera, the sun flare, turbines, merged meshes, sound.
/// </summary>
public class WidgetWorldTests : WidgetTest
{
	/// <summary>
	/// With the target at (1,0,2) facing +z, the camera settles at (1,5,-8): 10 behind and 5 above.
	/// After a 90° yaw the target faces +x. One step moves the camera only part way (x between 0
	/// and 0.9), and after 5 s it sits at (-9,5,2), looking at the target.
	/// </summary>
	[Fact]
	public void SmoothFollowStaysBehindAndAboveAndTurnsWithTheTarget()
	{
		Transform lTarget = new GameObject("t").transform;
		lTarget.position = new Vector3(1f, 0f, 2f);
		SmoothFollow lFollow = Make<SmoothFollow>("cam");
		lFollow.target = lTarget;
		EngineHost.Step();
		Near(new Vector3(1f, 5f, -8f), lFollow.transform.position);
		lTarget.rotation = Quaternion.Euler(0f, 90f, 0f);
		EngineHost.Step();
		Assert.InRange(lFollow.transform.position.x, 0f, 0.9f);
		Run(5f);
		Near(new Vector3(-9f, 5f, 2f), lFollow.transform.position, 0.05f);
		Near(lFollow.transform.forward, (lTarget.position - lFollow.transform.position).normalized);
	}

	/// <summary>
	/// After three steps the flare sits at the camera (5,0,0) plus offset (0,100,50) = (5,100,50),
	/// with its rotation reset to identity. The turbine with zSpeed 2 has turned 6° about z, 2° for
	/// each step.
	/// </summary>
	[Fact]
	public void SunFlareFollowsTheCameraUnturnedAndTurbineSpinsEachFrame()
	{
		Transform lCamera = new GameObject("cam").transform;
		SunLensFlareMotion lSun = Make<SunLensFlareMotion>("sun");
		lSun.PlayCamera = lCamera;
		lSun.Offset = new Vector3(0f, 100f, 50f);
		lSun.transform.rotation = Quaternion.Euler(10f, 20f, 30f);
		WindTurbineRotate lTurbine = Make<WindTurbineRotate>("w");
		lTurbine.speed = 0f;
		lTurbine.zSpeed = 2f;
		lCamera.position = new Vector3(5f, 0f, 0f);
		EngineHost.Steps(3);
		Assert.Equal(new Vector3(5f, 100f, 50f), lSun.transform.position);
		Assert.Equal(Quaternion.identity, lSun.transform.rotation);
		NearAngle(6f, lTurbine.transform.localEulerAngles.z);
	}

	/// <summary>
	/// Each part's one-vertex mesh sits at its own origin, so each merged vertex equals a part
	/// position. Stone, met first, goes to target 0 with the parts at x 1 and 3, and glass goes to
	/// target 1 with glass as its material. The disabled part at x 4 is left out. Afterwards
	/// Enabled is false and every renderer under the combiner is disabled.
	/// </summary>
	[Fact]
	public void MeshCombinerMergesEnabledRenderersByMaterialsIntoTheTargets()
	{
		Material lStone = new Material((Shader)null);
		Material lGlass = new Material((Shader)null);
		GameObject[] lTargets = { new GameObject("m0"), new GameObject("m1") };
		MeshCombiner2 lCombiner = Build<MeshCombiner2>("c", c =>
		{
			c.Enabled = true;
			c.MergedObjects = lTargets;
			Part(c, new Vector3(1f, 0f, 0f), lStone, true);
			Part(c, new Vector3(2f, 0f, 0f), lGlass, true);
			Part(c, new Vector3(3f, 0f, 0f), lStone, true);
			Part(c, new Vector3(4f, 0f, 0f), lStone, false);
		});
		Assert.False(lCombiner.Enabled);
		Assert.Equal(new[] { new Vector3(1f, 0f, 0f), new Vector3(3f, 0f, 0f) }, lTargets[0].GetComponent<MeshFilter>().mesh.vertices);
		Assert.Equal(new[] { new Vector3(2f, 0f, 0f) }, lTargets[1].GetComponent<MeshFilter>().mesh.vertices);
		Assert.Same(lGlass, lTargets[1].GetComponent<MeshRenderer>().sharedMaterial);
		foreach (MeshRenderer lRenderer in lCombiner.GetComponentsInChildren<MeshRenderer>())
		{
			Assert.False(lRenderer.enabled);
		}
	}

	/// <summary>
	/// The combiner sits at x 10, turned 90° about y, so the part's local (1,0,0) is world
	/// (10,0,-1). The merged vertex holds that point, and the target's transform must map it onto
	/// itself, so the mesh shows where the part was although the target was placed at local
	/// (0,2,0).
	/// </summary>
	[Fact]
	public void MeshCombinerAwayFromTheOriginLeavesTheMergedMeshWhereItsPartsWere()
	{
		GameObject lTarget = new GameObject("m");
		Build<MeshCombiner2>("c", c =>
		{
			c.transform.position = new Vector3(10f, 0f, 0f);
			c.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			lTarget.transform.SetParent(c.transform, false);
			lTarget.transform.localPosition = new Vector3(0f, 2f, 0f);
			c.Enabled = true;
			c.MergedObjects = new[] { lTarget };
			Part(c, new Vector3(1f, 0f, 0f), new Material((Shader)null), true);
		});
		Vector3 lVertex = lTarget.GetComponent<MeshFilter>().mesh.vertices[0];
		Near(new Vector3(10f, 0f, -1f), lVertex);
		Near(lVertex, lTarget.transform.TransformPoint(lVertex));
	}

	/// <summary>
	/// Adds a MeshFilter child at aPosition holding a new one-vertex mesh and a MeshRenderer with
	/// aMaterial as its only material, enabled by aEnabled.
	/// </summary>
	private static void Part(Component aParent, Vector3 aPosition, Material aMaterial, bool aEnabled)
	{
		MeshFilter lFilter = Child<MeshFilter>("part", aParent, aPosition);
		lFilter.sharedMesh = new Mesh();
		lFilter.sharedMesh.vertices = new[] { Vector3.zero };
		MeshRenderer lRenderer = lFilter.gameObject.AddComponent<MeshRenderer>();
		lRenderer.sharedMaterials = new[] { aMaterial };
		lRenderer.enabled = aEnabled;
	}

	/// <summary>
	/// The first call moves the level only part way in 0.2 s. The second call, to 0.2, replaces it,
	/// and 1.5 s later the level is exactly 0.2.
	/// </summary>
	[Fact]
	public void EnvManagerReachesTheSoundLevelAndASecondCallReplacesTheFirst()
	{
		EnvManager.Instance.SetSoundLevelSmoothly(1f, 1f);
		Run(0.2f);
		Assert.InRange(EnvManager.Instance.GetSmoothSoundLevel(), 0.01f, 0.9f);
		EnvManager.Instance.SetSoundLevelSmoothly(0.2f, 0.3f);
		Run(1.5f);
		Assert.Equal(0.2f, EnvManager.Instance.GetSmoothSoundLevel());
	}
}

/// <summary>
/// The race HUD: overtake popups, the combo bar, the multiplier badge, the controls, counters and
/// the start countdown.
/// </summary>
public class WidgetHudTests : WidgetTest
{
	/// <summary>
	/// Direction 1 puts the container at x 250 and prefixes "+", while -1 puts it at -250. At 0.5 s
	/// the label is on, mid-rise. A new overtake while it still fades reuses it with alpha back at
	/// 1, and after the full run it is off at y 300.
	/// </summary>
	[Fact]
	public void OvertakePopupRisesAndFadesAndALabelStillFadingIsReused()
	{
		UIWidget lContainer = Make<UIWidget>("c");
		UILabel lLabel = Child<UILabel>("l", lContainer);
		UIOvertake lOvertake = Make<UIOvertake>("o");
		lOvertake.Containers = new[] { lContainer };
		lOvertake.OvertakeLabels = new[] { lLabel };
		EngineHost.Step();
		Assert.False(On(lLabel));
		lOvertake.Overtake(1, "100");
		Assert.Equal("+100", lLabel.text);
		Assert.Equal(250f, lContainer.transform.localPosition.x);
		Run(0.5f);
		Assert.True(On(lLabel));
		Assert.InRange(lLabel.transform.localPosition.y, 10f, 290f);
		lOvertake.Overtake(-1, "50");
		Assert.Equal(-250f, lContainer.transform.localPosition.x);
		Assert.Equal(1f, lLabel.alpha);
		Run(1.5f);
		Assert.False(On(lLabel));
		Assert.Equal(300f, lLabel.transform.localPosition.y);
	}

	/// <summary>
	/// After one step the combo is off and parked at x 570, away from its place at 400. SetCombo on
	/// the running timer shows "3". After 1 s it is on at x 400 with the fill near 0.5, and by 2.2
	/// s the timer has stopped and the combo is off.
	/// </summary>
	[Fact]
	public void OvertakeComboSlidesInEmptiesWithItsTimerAndLeavesWhenItRunsOut()
	{
		UIWidget lRoot = Make<UIWidget>("root");
		lRoot.width = 1000;
		UIWidget lCombo = Child<UIWidget>("combo", lRoot, new Vector3(400f, 0f, 0f));
		UIOvertakeCombo lUI = Make<UIOvertakeCombo>("ui");
		lUI.ComboWidget = lCombo;
		lUI.AnimationRoot = lRoot;
		lUI.ComboLabel = Child<UILabel>("l", lCombo);
		lUI.ComboSprite = Child<UISprite>("s", lCombo);
		EngineHost.Step();
		Assert.False(On(lCombo));
		Assert.Equal(570f, lCombo.transform.localPosition.x);
		DRAVATROTimer lTimer = new DRAVATROTimer(2f, "Combo", 1.1f, true);
		lTimer.Start(lUI);
		lUI.SetCombo(3, lTimer);
		Assert.Equal("3", lUI.ComboLabel.text);
		Run(1f);
		Assert.True(On(lCombo));
		Assert.Equal(400f, lCombo.transform.localPosition.x);
		Assert.InRange(lUI.ComboSprite.fillAmount, 0.45f, 0.55f);
		Run(1.2f);
		Assert.False(On(lCombo) || lTimer.IsRunning);
	}

	/// <summary>
	/// Multiplier 2 scales badge 1 in and tints the label red. 4 adds badge 2 and moves badge 1 to
	/// x -50. Back to 2 hides badge 2 and returns badge 1 to x 0. 1 hides both and turns the label
	/// white.
	/// </summary>
	[Fact]
	public void ScoreMultiplierScalesInAtTwoMovesForFourAndStepsBackDown()
	{
		ScoreMultipliedHandler lHandler = Make<ScoreMultipliedHandler>("h");
		lHandler.MultiplierWidget1 = Make<UIWidget>("w1");
		lHandler.MultiplierWidget2 = Make<UIWidget>("w2");
		lHandler.Widget1PositionTween = Tween<TweenPosition>(lHandler.MultiplierWidget1);
		lHandler.Widget1PositionTween.to = new Vector3(-50f, 0f, 0f);
		lHandler.Widget1ScaleTween = Tween<TweenScale>(lHandler.MultiplierWidget1);
		lHandler.Widget1ScaleTween.from = Vector3.zero;
		lHandler.Widget2ScaleTween = Tween<TweenScale>(lHandler.MultiplierWidget2);
		lHandler.Widget2ScaleTween.from = Vector3.zero;
		lHandler.LabelTweenColor = Tween<TweenColor>(Make<UILabel>("x"));
		lHandler.LabelTweenColor.to = Red;
		EngineHost.Step();
		Assert.Equal("00", Shown(lHandler));
		lHandler.SetMultiplier(2);
		Run(0.3f);
		Assert.Equal("10", Shown(lHandler));
		Assert.Equal(Vector3.one, lHandler.MultiplierWidget1.transform.localScale);
		Assert.Equal(Red, lHandler.LabelTweenColor.GetComponent<UILabel>().color);
		lHandler.SetMultiplier(4);
		Run(0.3f);
		Assert.Equal("11", Shown(lHandler));
		Assert.Equal(new Vector3(-50f, 0f, 0f), lHandler.MultiplierWidget1.transform.localPosition);
		lHandler.SetMultiplier(2);
		Run(0.3f);
		Assert.Equal("10", Shown(lHandler));
		Assert.Equal(Vector3.zero, lHandler.MultiplierWidget1.transform.localPosition);
		lHandler.SetMultiplier(1);
		Run(0.3f);
		Assert.Equal("00", Shown(lHandler));
		Assert.Equal(Color.white, lHandler.LabelTweenColor.GetComponent<UILabel>().color);
	}

	/// <summary>
	/// The 0.2 s duration lets each 0.3 s Run in the test finish the tween.
	/// </summary>
	private static T Tween<T>(Component aOn) where T : UITweener
	{
		T lTween = aOn.gameObject.AddComponent<T>();
		lTween.duration = 0.2f;
		return lTween;
	}

	/// <summary>
	/// One character per badge: "1" when its GameObject is active, else "0".
	/// </summary>
	private static string Shown(ScoreMultipliedHandler aHandler)
	{
		return (On(aHandler.MultiplierWidget1) ? "1" : "0") + (On(aHandler.MultiplierWidget2) ? "1" : "0");
	}

	/// <summary>
	/// Mode 1 shows only the second controller, and -1 shows none. SetGearboxUIController(true)
	/// hides the manual gear buttons and false shows them. Reset returns the wheel sprite to no
	/// rotation and the car's steer from 0.5 to 0.
	/// </summary>
	[Fact]
	public void ControllerManagerShowsOneControllerTheGearButtonsAndCentresTheWheels()
	{
		GameObject[] lControllers = { new GameObject("c0"), new GameObject("c1") };
		UIControllerManager lManager = Make<UIControllerManager>("m");
		lManager.Controllers = lControllers;
		lManager.ManualGearButtons = new[] { new GameObject("up") };
		UISteeringWheel lWheel = Make<UISteeringWheel>("w");
		lWheel.SteeeringWheel = Make<UISprite>("s");
		lWheel.SteeeringWheel.transform.localRotation = Quaternion.Euler(0f, 0f, 30f);
		lManager.SteeringWheels = new[] { lWheel };
		PlayerVehicleController lCar = Make<PlayerVehicleController>("car");
		lCar.SetSteer(0.5f);
		lManager.SetControllerMode(1);
		Assert.True(!lControllers[0].activeSelf && lControllers[1].activeSelf);
		lManager.SetControllerMode(-1);
		Assert.False(lControllers[0].activeSelf || lControllers[1].activeSelf);
		lManager.SetGearboxUIController(true);
		Assert.False(lManager.ManualGearButtons[0].activeSelf);
		lManager.SetGearboxUIController(false);
		Assert.True(lManager.ManualGearButtons[0].activeSelf);
		lManager.Reset();
		Assert.Equal(Quaternion.identity, lWheel.SteeeringWheel.transform.localRotation);
		Assert.Equal(0f, lCar.GetSteer());
	}

	/// <summary>
	/// A null prefix picks the overload without a prefix argument. Counting 0 to 12.346 over 0.5 s,
	/// the label at 0.25 s lies between 4 and 8 (TrimStart drops "+" so it parses) and the callback
	/// has not run. By 0.55 s the text is 12, 12.3 or +12.35, rounded from 12.346, and the callback
	/// has run.
	/// </summary>
	[Theory]
	[InlineData(PointsCounter.EPointsCounterFormat.INTEGER, null, "12")]
	[InlineData(PointsCounter.EPointsCounterFormat.ONE_DECIMAL_DIGIT, "", "12.3")]
	[InlineData(PointsCounter.EPointsCounterFormat.TWO_DECIMAL_DIGIT, "+", "+12.35")]
	public void PointsCounterCountsUpAndEndsOnTheValueInItsFormat(PointsCounter.EPointsCounterFormat aFormat, string aPrefix, string aEnd)
	{
		UILabel lLabel = Make<UILabel>("l");
		bool lDone = false;
		if (aPrefix == null)
		{
			new PointsCounter(string.Empty, lLabel, aFormat, 0f, 12.346f, 0.5f, () => lDone = true);
		}
		else
		{
			new PointsCounter(string.Empty, lLabel, aFormat, 0f, 12.346f, 0.5f, aPrefix, () => lDone = true);
		}
		Run(0.25f);
		Assert.InRange(float.Parse(lLabel.text.TrimStart('+')), 4f, 8f);
		Assert.False(lDone);
		Run(0.3f);
		Assert.Equal(aEnd, lLabel.text);
		Assert.True(lDone);
	}

	/// <summary>
	/// The list starts with the label text right after SetStartingRaceState and grows only when the
	/// text changes, so it holds the distinct texts in order. The 245-step cap ends the loop if the
	/// race never starts. Once started, the main widget is off 0.3 s later.
	/// </summary>
	[Fact]
	public void MultiplayerStartCountsDownFourThreeTwoOneThenStartsTheRace()
	{
		UIMultiplayerStartMenu lMenu = Make<UIMultiplayerStartMenu>("menu");
		lMenu.MainWidget = Make<UIWidget>("main");
		lMenu.StartingLabel = Make<UILabel>("start");
		EngineHost.Step();
		bool lStarted = false;
		lMenu.SetStartingRaceState(true, () => lStarted = true);
		List<string> lShown = new List<string> { lMenu.StartingLabel.text };
		for (int i = 0; i < 245 && !lStarted; i++)
		{
			EngineHost.Step();
			if (lShown[lShown.Count - 1] != lMenu.StartingLabel.text)
			{
				lShown.Add(lMenu.StartingLabel.text);
			}
		}
		Assert.Equal(new[] { "4", "3", "2", "1" }, lShown);
		Assert.True(lStarted);
		Run(0.3f);
		Assert.False(On(lMenu.MainWidget));
	}
}
