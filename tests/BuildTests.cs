/*
 * Exercises the game's small building blocks by hand. Each test builds its objects, advances
 * frames through EngineHost and compares what they report with numbers worked out in advance. The
 * two string helpers turn a run of frames or inputs into a string of 1s and 0s, so one assertion
 * checks a whole sequence. Tests that depend on Start, Update, coroutines or destruction step the
 * host before asserting. Singletons and PlayerData are reached through Instance, and
 * EngineHost.Reset clears the scene between uses.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The first commit's small parts as the game uses them: timers and filters, pickers, singletons,
/// output channels, delayed calls.
/// </summary>
public class BuildTests : WorldTest
{
	// Steps aFrames frames of aDt and writes what aTick gives after each: 1 for true, 0 for false.
	private static string Pulses(int aFrames, float aDt, Func<bool> aTick)
	{
		string lOut = string.Empty;
		for (int i = 0; i < aFrames; i++)
		{
			EngineHost.Step(aDt);
			// Tick is read after the step, so character n already covers (n + 1) frames: with 0.25
			// s frames the first character is at 0.25 s.
			lOut += aTick() ? "1" : "0";
		}
		return lOut;
	}

	// Feeds the inputs ("1"/"0") to aRun one by one and writes its outputs the same way.
	private static string Feed(string aInputs, Func<bool, bool> aRun)
	{
		string lOut = string.Empty;
		foreach (char c in aInputs)
		{
			// Only '1' maps to true; any other character counts as false.
			lOut += aRun(c == '1') ? "1" : "0";
		}
		return lOut;
	}

	[Fact]
	public void TimerCountsRealSecondsResumesAfterPauseAndRestartsItselfWhenAuto()
	{
		Timer lTimer = new Timer(1f, true, "t");
		// The timer counts down from 1. At time scale 0.5, a 0.3 s step still removes the full 0.3
		// and leaves 0.7, so it counts real seconds.
		Time.timeScale = 0.5f;
		EngineHost.Step(0.3f);
		Assert.False(lTimer.Tick());
		Assert.Equal(0.7f, lTimer.Value, 4);
		// Pause followed by Start keeps the remaining 0.7 rather than starting over.
		lTimer.Pause();
		lTimer.Start();
		Assert.Equal(0.7f, lTimer.Value, 4);
		// 0.8 s more takes the 0.7 below zero, so Tick reports true once. With AutoStart off, the
		// timer then stops.
		EngineHost.Step(0.8f);
		Assert.True(lTimer.Tick());
		Assert.False(lTimer.IsRunning);
		// With AutoStart on, reaching zero after 1.1 s restarts the timer at its full 1 s instead
		// of stopping it.
		lTimer.AutoStart = true;
		lTimer.Start();
		EngineHost.Step(1.1f);
		Assert.True(lTimer.Tick());
		Assert.True(lTimer.IsRunning);
		Assert.Equal(1f, lTimer.Value);
	}

	[Fact]
	public void PulserGivesHighThenLowForEachOfItsPulses()
	{
		// At 0.25 s frames, each of the two pulses reads high for three frames and low for three.
		// The thirteenth frame shows it stays low once both are spent, and IsRunning is then
		// false.
		Pulser lPulser = new Pulser(0.5f, 1f, 2);
		lPulser.Start();
		Assert.Equal("111000" + "111000" + "0", Pulses(13, 0.25f, lPulser.Output));
		Assert.False(lPulser.IsRunning);
	}

	[Fact]
	public void LerpAndDampersMoveTowardTheirTargets()
	{
		DRAVATROLerp lLerp = new DRAVATROLerp(0f, 10f, 1f);
		// The first call returns the start value. Each 0.5 s call then moves half of the 1 s span,
		// giving 5 and then 10, and later calls stay at 10.
		Assert.Equal(new[] { 0f, 5f, 10f, 10f }, new[] { lLerp.Lerp(0.5f), lLerp.Lerp(0.5f), lLerp.Lerp(0.5f), lLerp.Lerp(0.5f) });
		lLerp.Reset();
		// After Reset, with 2 as the second argument, a 0.5 step covers a quarter of the way, 2.5.
		Assert.Equal(new[] { 0f, 2.5f }, new[] { lLerp.Lerp(0.5f, 2f), lLerp.Lerp(0.5f, 2f) });

		// The velocity is kept between calls: a second step from the same place goes further.
		DRAVATROSmoothDamp lDamp = new DRAVATROSmoothDamp();
		float lFirst = lDamp.SmoothDamp(0f, 10f, 0.2f, float.PositiveInfinity, 0.02f);
		Assert.True(lDamp.SmoothDamp(0f, 10f, 0.2f, float.PositiveInfinity, 0.02f) > lFirst);
		float lValue = 0f;
		// From 350 to 10 the angle damper goes the short way up through 360 and ends at 370, not
		// back down at 10. InRange checks every frame that it never overshoots.
		float lAngle = 350f;
		DRAVATROSmoothDampAngle lAngleDamp = new DRAVATROSmoothDampAngle();
		for (int i = 0; i < 200; i++)
		{
			lValue = lDamp.SmoothDamp(lValue, 10f, 0.2f, float.PositiveInfinity, 0.02f);
			lAngle = lAngleDamp.SmoothDampAngle(lAngle, 10f, 0.2f, float.PositiveInfinity, 0.02f);
			Assert.InRange(lAngle, 350f, 370.01f);
		}
		// 200 frames of 0.02 s, 4 s in all, settle both dampers to within two decimals.
		Assert.Equal(10f, lValue, 2);
		Assert.Equal(370f, lAngle, 2);
	}

	[Fact]
	public void DelayTimersAndEdgeFollowTheirInput()
	{
		DRAVATROOnDelayTimer lOn = new DRAVATROOnDelayTimer(0.5f);
		// Input held true adds 0.2 a frame: 0.2, 0.4, then 0.6, which reaches 0.5 on the fourth
		// frame. The output stays high until the input drops on the sixth frame.
		Assert.Equal("000110", Feed("011110", aIn => lOn.Run(aIn, 0.2f)));
		DRAVATROOffDelayTimer lOff = new DRAVATROOffDelayTimer(0.5f);
		// After the input falls, off time grows to 0.2 and 0.4, keeping the output high, then 0.6
		// passes 0.5 and it drops on the fifth frame.
		Assert.Equal("011100", Feed("010000", aIn => lOff.Run(aIn, 0.2f)));
		// The input coming back during the countdown starts the delay afresh.
		lOff = new DRAVATROOffDelayTimer(0.25f);
		// With 0.1 s frames and a 0.25 s delay, the true at frame 3 clears the count from frame 2.
		// After the last true at frame 6, frames 7 and 8 (0.1 and 0.2 s) stay high and frame 9
		// (0.3 s) drops.
		Assert.Equal("1111111100", Feed("1011110000", aIn => lOff.Run(aIn, 0.1f)));
		SBKREdge lEdge = new SBKREdge();
		// IsRised is true only on a false-to-true change, so a held true and a fall both give 0.
		Assert.Equal("010001", Feed("011101", lEdge.IsRised));
	}

	[Fact]
	public void StackQueueTakesFromBothEnds()
	{
		StackQueue<int> lQueue = new StackQueue<int>();
		lQueue.Push_back(1);
		lQueue.Push_back(2);
		lQueue.Push_front(0);
		// Push_front puts 0 before 1 and 2, so the front is 0, At(1) is 1, the back is 2 and there
		// are three items.
		Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { lQueue.Peek_front(), lQueue.At(1), lQueue.Peek_back(), lQueue.Count });
		Assert.Equal(2, lQueue.Pop_back());
		Assert.Equal(0, lQueue.Pop_front());
		Assert.Equal(1, lQueue.Count);
	}

	[Fact]
	public void BezierPointMovesEvenlyAlongTheLength()
	{
		// Both handles sit near the start, so the curve's own parameter runs unevenly along x.
		LTBezier lCurve = new LTBezier(Vector3.zero, new Vector3(0.1f, 0f, 0f), new Vector3(0.2f, 0f, 0f), new Vector3(3f, 0f, 0f), 0.05f);
		// point takes a fraction of the length, so 0.5 lands near 1.5 of the 3 units along x.
		Assert.Equal(3f, lCurve.length, 3);
		Assert.Equal(0f, lCurve.point(0f).x, 3);
		Assert.Equal(1.5f, lCurve.point(0.5f).x, 1);
		Assert.Equal(3f, lCurve.point(1f).x, 3);
	}

	[Fact]
	public void ObviousRandomWalksItsTableAndEachClassKeepsItsOwnPlace()
	{
		ObviousRandomVehicleID.Seed(1);
		ObviousRandomVehiclePositions.Seed(1);
		ObviousRandomRoadSequence.Seed(20);
		// 35 % and 80 % of 0..10, then a one-value range that takes no step, then 15 %.
		Assert.Equal(new[] { 4, 8, 3, 2 }, new[] { ObviousRandomVehicleID.Range(0, 11), ObviousRandomVehicleID.Range(0, 11), ObviousRandomVehicleID.Range(3, 4), ObviousRandomVehicleID.Range(0, 11) });
		// Seeded like ObviousRandomVehicleID, this class still gives 35 on its first draw over
		// 0..100, so ObviousRandomVehicleID's draws did not move its place.
		Assert.Equal(35, ObviousRandomVehiclePositions.Range(0, 101));
		// Seed 20 gives 40 and then 50 over 0..100.
		Assert.Equal(new[] { 40, 50 }, new[] { ObviousRandomRoadSequence.Range(0, 101), ObviousRandomRoadSequence.Range(0, 101) });
	}

	[Fact]
	public void SmoothingSpeedsUpThenBrakesOntoTheTargetEitherWay()
	{
		Common.Smoothing lSmoothing = new Common.Smoothing();
		float lValue = 0f;
		// The targets take the value up, then down across zero, then back up a little, so both
		// directions and a reversal are checked.
		foreach (float lTarget in new[] { 10f, -2f, -1f })
		{
			int lFrames = 0;
			// lFrames caps each approach at 1000 frames, so a value that never lands exactly on
			// the target fails below instead of looping forever.
			while (lValue != lTarget && lFrames++ < 1000)
			{
				float lNext = lSmoothing.Smooth(0.02f, lValue, lTarget, 5f, 10f);
				// Never back, never past full speed plus one step's speeding up.
				Assert.InRange((lNext - lValue) * Math.Sign(lTarget - lValue), 0f, 0.105f);
				lValue = lNext;
			}
			// The comparison is exact: the smoothing has to land on the target, not only come near
			// it.
			Assert.Equal(lTarget, lValue);
		}
	}

	[Fact]
	public void InertialDampAndTheDateNumbers()
	{
		// InertialDamp(10, 0, 0.5, 0.1) is expected to give 8 to four places.
		Assert.Equal(8f, Common.InertialDamp(10f, 0f, 0.5f, 0.1f), 4);
		// GetDate is the local date and hour as a yyyyMMddHH number. GetDateWithSeconds starts
		// with the same digits and is 14 digits long.
		string lHour = DateTime.Now.ToString("yyyyMMddHH");
		Assert.Equal(lHour, Common.GetDate().ToString());
		Assert.StartsWith(lHour, Common.GetDateWithSeconds().ToString());
		Assert.Equal(14, Common.GetDateWithSeconds().ToString().Length);
		// GetTimeSeconds counts UTC seconds from a fixed epoch. The range lets it be up to 2 s
		// behind the value computed here.
		Assert.InRange(Common.GetTimeSeconds(), (long)(DateTime.UtcNow - new DateTime(2015, 1, 1)).TotalSeconds - 2, (long)(DateTime.UtcNow - new DateTime(2015, 1, 1)).TotalSeconds);
	}

	[Fact]
	public void ScreenManagerConvertsWorldUnitsToPixelsAndInches()
	{
		DRAVATROScreenManager lScreen = DRAVATROScreenManager.Instance;
		Camera lCamera = Make<Camera>("camera");
		lCamera.orthographicSize = 5f;
		// 1920 x 1080 pixels show 10 units high: 108 pixels a unit both ways.
		Vector3 lPixels = lScreen.ConvertOthographicSizeToScreenPixels(new Vector3(1f, 1f, 2f), lCamera);
		Assert.Equal(new Vector3(108f, 108f, 2f).ToString(), lPixels.ToString());
		// The stand-in screen's 400 dpi is held to 320: 1080 pixels are 3.375 inches.
		Assert.Equal(3.375f, lScreen.getScreenHeightInches(), 4);
		// 160 gives 270 and 320 gives 400 with the same second argument, so the result does not
		// scale in proportion to the first argument.
		Assert.Equal(270f, lScreen.CalcuateNeededOrthoGraphicSize(160f, 1f), 3);
		Assert.Equal(400f, lScreen.CalcuateNeededOrthoGraphicSize(320f, 1f), 3);
	}

	[Fact]
	public void FpsCounterShowsEachIntervalAndAveragesTheSaneReadings()
	{
		SBKFPS lFps = SBKFPS.Instance;
		string lText = null;
		float lRate = 0f;
		Action<int, float> lRun = (aFrames, aDt) =>
		{
			for (int i = 0; i < aFrames; i++)
			{
				EngineHost.Step(aDt);
				lText = lFps.GetFPS();
				lRate = lFps.GetFPSInterval(0.25f);
			}
		};
		// Four frames of 0.125 s give 8 a second, both as the text and as the interval rate.
		lRun(4, 0.125f);
		Assert.Equal("8.00", lText);
		Assert.Equal(8f, lRate);
		// The new interval of 0.25 s now holds: one frame of 0.25 s gives the next rate.
		lRun(1, 0.25f);
		Assert.Equal(4f, lRate);
		lRun(1, 0.25f);
		Assert.Equal("4.00", lText);
		// The two sane readings so far average (8 + 4) / 2 = 6.
		Assert.Equal(6f, lFps.GetAverageFPS());
		// 128 per second is out of the sane range: shown but not averaged.
		lRun(64, 1f / 128f);
		Assert.Equal("128.00", lText);
		Assert.Equal(6f, lFps.GetAverageFPS());
		lRun(2, 0.25f);
		// Two more 0.25 s frames add one more reading of 4, so the average is (8 + 4 + 4) / 3 =
		// 16/3. The 128 reading is still left out.
		Assert.Equal(16f / 3f, lFps.GetAverageFPS(), 4);
	}

	[Fact]
	public void CrypRoundTripsAndFallsBackOnDataThatDoesNotDecode()
	{
		// The encrypted text differs from the plain one. Decrypt returns its third argument when
		// the input is not Base64 or is empty.
		string lSaved = Cryp.Encrypt("cash=1500", "key");
		Assert.NotEqual("cash=1500", lSaved);
		Assert.Equal("cash=1500", Cryp.Decrypt(lSaved, "key", "0"));
		Assert.Equal("0", Cryp.Decrypt("not base64!", "key", "0"));
		Assert.Equal("0", Cryp.Decrypt(string.Empty, "key", "0"));
	}

	[Theory]
	[InlineData("#damaged#")]
	[InlineData("AAAA")]
	public void ADamagedSaveStartsWithTheDefaults(string aSave)
	{
		// Each row stores a save under PlayerData's key that cannot be read, before GameLoader
		// starts. The loader must still create the purchase manager and fall back to a default
		// PlayerData, compared through its JSON.
		PlayerPrefs.SetString(PlayerData.SaveKey, aSave);
		// Clearing the instance first makes the NotNull below show that the loader created it.
		DRAVATROPurchaseManager.Instance = null;
		Make<GameLoader>("Loader");
		Assert.NotNull(DRAVATROPurchaseManager.Instance);
		Assert.Equal(JsonUtility.ToJson(new PlayerData()), JsonUtility.ToJson(PlayerData.Instance));
	}

	[Fact]
	public void PerformanceDataWritesEveryDistanceInOrder()
	{
		// Only three distances are set. The file still holds all 40 lines in distance order, each
		// with two decimals, and unset ones read 0.00.
		VehiclePerformanceData lData = new VehiclePerformanceData();
		lData._800MeterSeconds = 41.5f;
		lData._1000MeterSeconds = 50f;
		lData._20000MeterSeconds = 600f;
		string lFile = Path.GetTempFileName();
		lData.SerializeToFile(lFile);
		// TrimEnd drops the final newline, so Split does not yield an empty last line.
		string[] lLines = File.ReadAllText(lFile).TrimEnd('\n').Split('\n');
		File.Delete(lFile);
		Assert.Equal(40, lLines.Length);
		Assert.Equal(new[] { "800 METER : \t41.50", "1000 METER : \t50.00", "1600 METER : \t0.00" }, lLines[..3]);
		Assert.Equal("20000 METER : \t600.00", lLines[39]);
	}

	[Fact]
	public void WheelHitInfoGivesTheSurfaceOrGravelForAnUnknownOne()
	{
		WheelHitInfoManager lManager = WheelHitInfoManager.Instance;
		// Surface 24 is asphalt with a lateral friction multiplier of 1.3. An id with no entry,
		// such as 99, gets the gravel entry.
		Assert.Equal("asphalt", lManager.getWheelHitInfo(24).Name);
		Assert.Equal(1.3f, lManager.getWheelHitInfo(24).LatFrictionMultiplier);
		Assert.Equal("gravel", lManager.getWheelHitInfo(99).Name);
	}

	[Fact]
	public void SingleManagerFindsTheOneInTheSceneElseMakesOne()
	{
		// With none in the scene, Instance creates an object named after the type and returns that
		// same one on later calls.
		OutputManager lMade = OutputManager.Instance;
		Assert.Equal("OutputManager", lMade.gameObject.name);
		Assert.Same(lMade, OutputManager.Instance);
		// Reset destroys the scene, which IsDestroyed reports. A manager placed afterwards is the
		// one Instance then finds.
		EngineHost.Reset();
		Assert.True(OutputManager.IsDestroyed);
		OutputManager lPlaced = Make<OutputManager>("hud");
		Assert.Same(lPlaced, OutputManager.Instance);
	}

	[Fact]
	public void SinglePrefabFindsTheOneInTheSceneElseLoadsThePrefabOfItsName()
	{
		// The factory is registered under the type's name. The loaded copy is renamed to that name
		// but keeps the prefab's layer 5.
		EngineHost.RegisterPrefab("PlayerVehicleShaderAdjustmentData", () =>
		{
			GameObject lPrefab = new GameObject("prefab");
			lPrefab.layer = 5;
			lPrefab.AddComponent<PlayerVehicleShaderAdjustmentData>();
			return lPrefab;
		});
		PlayerVehicleShaderAdjustmentData lLoaded = PlayerVehicleShaderAdjustmentData.Instance;
		Assert.Equal(new object[] { "PlayerVehicleShaderAdjustmentData", 5 }, new object[] { lLoaded.gameObject.name, lLoaded.gameObject.layer });
		Assert.Same(lLoaded, PlayerVehicleShaderAdjustmentData.Instance);
		UnityEngine.Object.Destroy(lLoaded.gameObject);
		// The step lets the destruction take effect before a new component is placed, so the next
		// Instance returns the placed one.
		EngineHost.Step();
		PlayerVehicleShaderAdjustmentData lPlaced = Make<PlayerVehicleShaderAdjustmentData>("placed");
		Assert.Same(lPlaced, PlayerVehicleShaderAdjustmentData.Instance);
	}

	// An output node bound to aName (a property, else the method taking aArg) of a new T, registered by its Start.
	private static T Node<T>(OutputManager.EOutputChannel aChannel, string aName, string aArg) where T : Component
	{
		GameObject lObject = new GameObject("node");
		// The object starts inactive, so the node's fields are set before its Awake and Start run.
		// Activating it at the end starts both.
		lObject.SetActive(false);
		T lTarget = lObject.AddComponent<T>();
		OutputNode lNode = lObject.AddComponent<OutputNode>();
		lNode.channel = aChannel;
		lNode.componentName = typeof(T).Name;
		// A non-empty aArg leaves PropertyName empty, binding the node to the method aName that
		// takes that type. Otherwise aName is used as the property.
		lNode.PropertyName = aArg == string.Empty ? aName : string.Empty;
		lNode.MethodName = aName;
		lNode.MethodArg = aArg;
		lObject.SetActive(true);
		return lTarget;
	}

	[Fact]
	public void OutputChannelReachesBoundPropertiesAndMethodsButSkipsDisabledNodes()
	{
		UILabel lProgress = Node<UILabel>(OutputManager.EOutputChannel.TWENTY, "text", string.Empty);
		UILabel lOff = Node<UILabel>(OutputManager.EOutputChannel.TWENTY, "text", string.Empty);
		UIControllerManager lControls = Node<UIControllerManager>(OutputManager.EOutputChannel.THREE, "SetControllerMode", "System.Int32");
		lControls.Controllers = new[] { new GameObject("wheel"), new GameObject("buttons") };
		// The step runs the nodes' Start, which registers them. Disabling lOff afterwards shows
		// that a registered but disabled node is skipped.
		EngineHost.Step();
		lOff.GetComponent<OutputNode>().enabled = false;
		// Channel TWENTY writes 45.678 into the label text with two decimals. Channel THREE calls
		// SetControllerMode with 1, which leaves only the second controller active.
		OutputManager.Instance.SetData(OutputManager.EOutputChannel.TWENTY, 45.678f);
		OutputManager.Instance.SetData(OutputManager.EOutputChannel.THREE, 1);
		Assert.Equal("45.68", lProgress.text);
		Assert.Equal(string.Empty, lOff.text);
		Assert.Equal(new[] { false, true }, Array.ConvertAll(lControls.Controllers, aObject => aObject.activeSelf));
	}

	[Fact]
	public void DelayedInvokeWaitsRealSecondsAndCancelStopsIt()
	{
		UILabel lHost = Make<UILabel>("host");
		string lLog = string.Empty;
		// With time scale 0, waits in scaled time would never end. The calls below still fire, so
		// DelayedInvoke waits in real time.
		Time.timeScale = 0f;
		// A delay of 0 fires on the first frame. The 0.5 s call has not fired after 0.45 s but has
		// after 0.55 s, and the cancelled 0.3 s call never adds 7.
		new DelayedInvoke(lHost, 0f, () => lLog += "now ");
		new DelayedInvoke(lHost, 0.5f, () => lLog += "late ");
		DelayedInvoke lCancelled = new DelayedInvoke();
		lCancelled.InvokeLater(lHost, 0.3f, (int aValue) => lLog += aValue, 7);
		lCancelled.Cancel();
		EngineHost.RunFor(0.45f);
		Assert.Equal("now ", lLog);
		EngineHost.RunFor(0.1f);
		Assert.Equal("now late ", lLog);
	}

	[Fact]
	public void CoroutineThreadTicksForItsRunTimeThenEndsOnceUnlessCancelled()
	{
		UILabel lHost = Make<UILabel>("host");
		int[] lCounts = new int[4];
		EngineHost.Step(0.1f);
		CoroutineThread lThread = new CoroutineThread();
		// Five 0.1 s frames give five ticks and no end yet within the 0.45 s run time. Three more
		// frames end it once, with no further ticks.
		lThread.Tick(lHost, 0.45f, () => lCounts[0]++, () => lCounts[1]++);
		EngineHost.Steps(5, 0.1f);
		Assert.Equal(new[] { 5, 0 }, lCounts[..2]);
		EngineHost.Steps(3, 0.1f);
		Assert.Equal(new[] { 5, 1 }, lCounts[..2]);
		Assert.False(lThread.IsRunning);
		// Every 0.25 s for one second, at 20 frames a second.
		lThread.TickWithDelta(lHost, 1f, 0.25f, () => lCounts[2]++, () => lCounts[3]++);
		// 1.5 s of 0.05 s frames gives four ticks, one every 0.25 s over the 1 s, and one end.
		EngineHost.RunFor(1.5f, 0.05f);
		Assert.Equal(new[] { 4, 1 }, lCounts[2..]);
		// Restarted with 10 s, the two frames before Cancel bring the tick count from 5 to 8.
		// After Cancel neither callback runs, so the end count stays 1 even past the 10 s.
		lThread.Tick(lHost, 10f, () => lCounts[0]++, () => lCounts[1]++);
		EngineHost.Steps(2, 0.1f);
		lThread.Cancel();
		Assert.False(lThread.IsRunning);
		EngineHost.RunFor(11f, 0.1f);
		Assert.Equal(new[] { 8, 1 }, lCounts[..2]);
	}

	[Fact]
	public void SideParticlesHideOnlyInTheViewFromBehind()
	{
		SideParticleEnableDisable lSide = Make<SideParticleEnableDisable>("side");
		lSide.EnableDisableObject = new GameObject("particles").transform;
		// In the Outside view the particles object is turned off, and Inside turns it back on.
		// Each change takes effect on the next frame.
		PlayerData.Instance.CameraMode = (int)CameraController.ECameraMode.Outside;
		EngineHost.Step();
		Assert.False(lSide.EnableDisableObject.gameObject.activeSelf);
		PlayerData.Instance.CameraMode = (int)CameraController.ECameraMode.Inside;
		EngineHost.Step();
		Assert.True(lSide.EnableDisableObject.gameObject.activeSelf);
	}
}
