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
	protected static readonly Color Red = new Color(1f, 0f, 0f, 1f);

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

	protected static T Child<T>(string aName, Component aParent, Vector3 aLocal = default(Vector3)) where T : Component
	{
		T lComponent = Make<T>(aName);
		lComponent.transform.SetParent(aParent.transform, false);
		lComponent.transform.localPosition = aLocal;
		return lComponent;
	}

	protected static void Run(float aSeconds)
	{
		EngineHost.RunFor(aSeconds);
	}

	protected static bool On(Component aComponent)
	{
		return aComponent.gameObject.activeSelf;
	}

	protected static void Near(Vector3 aExpected, Vector3 aActual, float aTolerance = 0.01f)
	{
		Assert.True((aExpected - aActual).magnitude < aTolerance, "expected " + aExpected + " got " + aActual);
	}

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
	}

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
	}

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
		lToggle.gameObject.SendMessage("OnClick");
		Run(0.2f);
		Assert.True(lToggle.IsChecked);
		Near(new Vector3(50f, 0f, 0f), lToggle.ToggleSprite.transform.localPosition);
	}

	[Fact]
	public void TabControlOpensOneTabClosingTheOtherFirstAndClosesItOnASecondTap()
	{
		UIWidget[] lPanels = { Make<UIWidget>("p0"), Make<UIWidget>("p1") };
		Transform[] lButtons = { Make<UIWidget>("b0").transform, Make<UIWidget>("b1").transform };
		lButtons[1].position = new Vector3(0f, -40f, 0f);
		UISprite lMark = Make<UISprite>("mark");
		UITabControl lTabs = Build<UITabControl>("tabs", t => { t.Widgets = lPanels; t.ButtonTransforms = lButtons; t.CurrentActiveSprite = lMark; });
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
	}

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
