/*
 * Tests the player's car, built by Car() with the child transforms and part lists that
 * PlayerVehicleController uses. The tests drive the car through the HUD forwarder, the IOManager
 * singleton or direct setters, then step EngineHost time and read back speed, gears, events, setup
 * values, sound, body rotations, hand targets and camera positions. AI() adds standing cars whose
 * colliders are registered in VehicleManager.AIVehiclesByColliders, so the car's trigger contacts
 * resolve to AIVehicles and count as overtakes or crashes. mBody, mCockpit and mHood are the
 * objects the part lists switch, which the garage and camera tests check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The player's car: its controls, the traffic contacts, its counters and performance, its setup,
/// sound, driver and camera views.
/// </summary>
public class VehicleTests : WorldTest
{
	/// <summary>
	/// Holds the car from the latest Car() call; in the opposite-lane test this is the second car.
	/// </summary>
	private PlayerVehicleController mCar;
	private GameObject mBody;
	private GameObject mCockpit;
	private GameObject mHood;

	/// <summary>
	/// The player's car as its prefab holds it (the controller brings its engine, wheels, setup and
	/// entity); it starts on the next frame.
	/// </summary>
	private PlayerVehicleController Car(float aX = 1.8f, PlayerData.VehicleInfo aInfo = null)
	{
		mCar = Make<PlayerVehicleController>("Car");
		mCar.transform.position = new Vector3(aX, 0f, 0f);
		mCar.VehicleInfo = aInfo ?? new PlayerData.VehicleInfo();
		mCar.GetComponent<PlayerVehicleSetup>().Plates = new[] { Make<UILabel>("Plate") };
		mCar.MainCollider = mCar.gameObject.AddComponent<BoxCollider>();
		mCar.MainCollider.size = new Vector3(2f, 1.5f, 4.5f);
		// The main collider is a trigger, so contacts with traffic come through trigger overlaps.
		mCar.MainCollider.isTrigger = true;
		mCar.DriverTransform = Child(mCar.transform, new Vector3(-0.4f, 1.1f, 0f));
		mCar.HoodTransform = Child(mCar.transform, new Vector3(0f, 1.2f, 1.5f));
		mCar.BackTransform = Child(mCar.transform, new Vector3(0f, 1f, -2f));
		mCar.TopCamTransform = Child(mCar.transform, new Vector3(0f, 0f, 0f));
		mBody = Child(mCar.transform, Vector3.zero).gameObject;
		mCockpit = Child(mCar.transform, Vector3.zero).gameObject;
		mHood = Child(mCar.transform, Vector3.zero).gameObject;
		PlayerVehiclePartEnabler parts = mCar.PartEnabler = mCar.gameObject.AddComponent<PlayerVehiclePartEnabler>();
		// The cockpit is in the exterior, interior and garage-disable lists, and the body only in
		// the exterior and all lists. The garage test expects the cockpit off with the body on,
		// and each camera view expects its own parts on.
		parts.ExterriorList = new List<GameObject> { mBody, mCockpit };
		parts.InterriorList = new List<GameObject> { mCockpit };
		parts.HoodList = new List<GameObject> { mHood };
		parts.AllList = new List<GameObject> { mBody, mCockpit, mHood };
		parts.GarageDisableList = new List<GameObject> { mCockpit };
		parts.MultiplayerList = new List<GameObject>();
		return mCar;
	}

	private static Transform Child(Transform aParent, Vector3 aLocalPosition)
	{
		Transform child = new GameObject("Part").transform;
		// Setting parent keeps the world position of the new object, then localPosition places it
		// relative to the parent.
		child.parent = aParent;
		child.localPosition = aLocalPosition;
		return child;
	}

	/// <summary>
	/// A standing AI car mapped in VehicleManager: its body and its overtake triggers 3 m ahead and behind.
	/// </summary>
	private static AIVehicle AI(float aX, float aZ)
	{
		AIVehicle ai = Make<AIVehicle>("AI");
		ai.gameObject.layer = Config.Layers.AIVehicleLayer;
		ai.transform.position = new Vector3(aX, 0f, aZ);
		ai.ColliderTransform = Box(ai, 0f, new Vector3(2f, 1.5f, 4.5f), false);
		ai.FrontOvertakeColliderTransform = Box(ai, 3f, new Vector3(3.5f, 1.5f, 1f), true);
		ai.BackOvertakeColliderTransform = Box(ai, -3f, new Vector3(4f, 1.5f, 1f), true);
		return ai;
	}

	private static Transform Box(AIVehicle aAI, float aZ, Vector3 aSize, bool aTrigger)
	{
		// Each collider, body or trigger, is added to the static map so that a hit on it resolves
		// to its AIVehicle.
		BoxCollider box = Child(aAI.transform, new Vector3(0f, 0f, aZ)).gameObject.AddComponent<BoxCollider>();
		box.size = aSize;
		box.isTrigger = aTrigger;
		VehicleManager.AIVehiclesByColliders.Add(box, aAI);
		return box.transform;
	}

	/// <summary>
	/// The HUD drives the car. Four seconds of throttle must pass 50, raise the rpm above idle,
	/// shift above first gear, and match the entity's speed to GetSpeedMs. Half a second of right
	/// steer moves it past x 2.5, and releasing returns the steer to 0 at once. The brake must cut
	/// the speed by over 10 and the hand brake by over 5 in half a second.
	/// </summary>
	[Fact]
	public void Hud_buttons_drive_steer_brake_and_shift_the_car()
	{
		Car();
		UIEventForwarder hud = Make<UIEventForwarder>("HUD");
		List<int> shifts = new List<int>();
		mCar.OnShiftGearEvent += shifts.Add;
		mCar.StartRace();
		EngineHost.Step();
		float idleRPM = mCar.GetRPM();

		hud.OnThrottlePressed();
		EngineHost.RunFor(4f);
		float speed = mCar.GetSpeed();
		float rpm = mCar.GetRPM();
		Assert.True(speed > 50f && rpm > idleRPM && mCar.GetGear() > 1 && mCar.transform.position.z > 20f);
		Assert.Equal(mCar.GetGear(), shifts[shifts.Count - 1]);
		Assert.Equal(mCar.GetSpeedMs(), mCar.GetComponent<CarEntity>().Speed);

		hud.OnTurnRightPressed();
		EngineHost.RunFor(0.5f);
		hud.OnTurnRightReleased();
		Assert.True(mCar.transform.position.x > 2.5f);
		Assert.Equal(0f, mCar.GetSteer());

		speed = mCar.GetSpeed();
		rpm = mCar.GetRPM();
		hud.OnThrottleReleased();
		hud.OnBrakePressed();
		EngineHost.RunFor(0.5f);
		Assert.True(mCar.GetSpeed() < speed - 10f && mCar.GetRPM() < rpm && mCar.GetBrakeLights());
		hud.OnBrakeReleased();
		speed = mCar.GetSpeed();
		hud.OnHandBrakePressed();
		EngineHost.RunFor(0.5f);
		Assert.True(mCar.GetSpeed() < speed - 5f && mCar.GetBrakeLights());
		hud.OnHandBrakeReleased();
		Assert.False(mCar.GetBrakeLights());

		// With the automatic gearbox the buttons don't shift; without it each press shifts once.
		int gear = mCar.GetGear();
		hud.OnShiftUpButtonPressed();
		Assert.Equal(gear, mCar.GetGear());
		mCar.SetAutomaticTransmission(false);
		hud.OnShiftUpButtonPressed();
		hud.OnShiftUpButtonReleased();
		Assert.Equal((gear + 1).ToString(), mCar.GetGearStr());
		for (int i = 0; i < gear + 1; i++)
		{
			hud.OnShiftDownButtonPressed();
			hud.OnShiftDownButtonReleased();
		}
		Assert.Equal("N", mCar.GetGearStr());
		hud.OnShiftDownButtonPressed();
		hud.OnShiftDownButtonPressed();
		Assert.Equal("R", mCar.GetGearStr());
		Assert.Equal(-1, shifts[shifts.Count - 1]);
	}

	[Fact]
	public void Steering_wheel_drag_steers_and_release_centres()
	{
		Car();
		Camera camera = Make<Camera>("UICamera");
		camera.orthographic = true;
		camera.orthographicSize = 1f;
		camera.gameObject.AddComponent<UICamera>();
		UISteeringWheel wheel = Make<UISteeringWheel>("Wheel");
		wheel.SteeeringWheel = Make<UISprite>("WheelSprite");
		wheel.ColliderWidget = Make<UIWidget>("WheelCollider");
		EngineHost.Step();

		// Pushed up on the right of its centre, the wheel turns anticlockwise: left.
		UICamera.lastEventPosition = new Vector2(Screen.width * 0.75f, Screen.height * 0.5f);
		wheel.SendMessage("OnPress", true);
		wheel.SendMessage("OnDrag", new Vector2(0f, 10f));
		EngineHost.Step();
		Assert.True(mCar.GetSteer() < 0f);
		wheel.SendMessage("OnPress", false);
		EngineHost.RunFor(1f);
		Assert.Equal(0f, mCar.GetSteer());
	}

	[Fact]
	public void Passing_overtake_triggers_counts_an_overtake_and_hitting_a_body_crashes()
	{
		// The first AI car is one lane over at z 25, and the second is in the player's lane at z
		// 70.
		Make<VehicleManager>("Traffic");
		AI(4f, 25f);
		AI(1.8f, 70f);
		Car();
		List<bool> overtakes = new List<bool>();
		int crashes = 0;
		mCar.OnOverTakeEvent += overtakes.Add;
		mCar.OnCrashEvent += (aPosition, aInfos, aHeadOn) => crashes++;
		mCar.StartRace();
		mCar.SetThrottle(1f);
		EngineHost.RunFor(10f);

		// Passing the first car's triggers counts one overtake with false. The bodies are 4.5 m
		// long, so the crash comes when the centres are 4.5 m apart, at about z 65.5, which is
		// short of 70. The speed drops to 0 and ResetVehicle clears Crashed.
		Assert.Equal(new[] { false }, overtakes);
		Assert.Equal(1, mCar.GetTotalOvertake());
		Assert.True(mCar.Crashed && mCar.transform.position.z < 70f);
		Assert.Equal(1, crashes);
		Assert.Equal(1, mCar.GetCollisionCount());
		Assert.Equal(0f, mCar.GetSpeed());
		mCar.ResetVehicle(true);
		Assert.False(mCar.Crashed);
	}

	[Fact]
	public void Opposite_lane_high_speed_and_nitro_are_timed_and_reported()
	{
		// On a two-way road the car at x −1.8 is in the opposite lane. The second car at x 5.4,
		// starting 50 m back, drives without nitro for comparison. Handlers are attached to the
		// second Car() only, so the event list holds only its events.
		DRAVATROSingletone<GameScenario>.Instance.WayType = GameScenario.EWayType.eTWO_WAY;
		PlayerVehicleController plain = Car(5.4f);
		plain.transform.position = new Vector3(5.4f, 0f, -50f);
		Car(-1.8f);
		List<string> events = new List<string>();
		mCar.OnReverseLineEvent += aOn => events.Add("line " + aOn);
		mCar.OnHighSpeedEvent += aOn => events.Add("speed " + aOn);
		mCar.OnNitroEvent += aOn => events.Add("nitro " + aOn);
		mCar.OnNitroAvailableEvent += aOn => events.Add("available " + aOn);
		mCar.SetNitroLevel(1f);
		mCar.UseNitro(true);
		foreach (PlayerVehicleController car in new[] { plain, mCar })
		{
			car.PauseRace(true);
			car.StartRace();
			car.SetThrottle(1f);
		}
		EngineHost.RunFor(6f);

		Assert.True(mCar.GetSpeed() > plain.GetSpeed() + 5f);
		Assert.True(mCar.GetNitroUsed() && !mCar.UsingNitro());
		Assert.Equal(0f, mCar.GetNitroLevel());
		// Nitro is spent, leaving the car more than 5 faster than the plain car. It has been in
		// the opposite lane for the whole 6 s.
		Assert.InRange(mCar.GetInstantReverseLineSeconds(), 5.9f, 6.1f);
		Assert.True(mCar.GetTotalHighSpeedSeconds() > 0f && mCar.GetMaxReachedSpeed() >= mCar.GetSpeed());
		Assert.Equal(0f, plain.GetTotalReverseLineSeconds());

		// Steering right for 2 s leaves the opposite lane: the current count drops to 0, the total
		// stays above 6 s, and the events close in the order listed.
		mCar.SetSteer(1f);
		EngineHost.RunFor(2f);
		Assert.Equal(0f, mCar.GetInstantReverseLineSeconds());
		Assert.True(mCar.GetTotalReverseLineSeconds() > 6f);
		Assert.Equal(new[] { "available True", "nitro True", "line True", "speed True", "available False", "nitro False", "line False" }, events);
	}

	[Fact]
	public void Performance_simulation_times_the_car_and_upgrades_improve_it()
	{
		// The stepped frame fills Config.Game.PlayerVehiclePerformancedata, whose timings must
		// increase with distance and stay within the ranges below.
		Car();
		EngineHost.Step();
		VehiclePerformanceData data = Config.Game.PlayerVehiclePerformancedata;
		Assert.True(0f < data.AccTimeMil && data.AccTimeMil < data.AccTime && data.AccTime < 15f);
		Assert.InRange(data.TopSpeed, 180f, 300f);
		Assert.True(0f < data._800MeterSeconds && data._800MeterSeconds < data._1000MeterSeconds && data._19200MeterSeconds < data._20000MeterSeconds);
		Assert.True(0f < data.BrakingTimeMil && data.BrakingTimeMil < data.BrakingTime && data.BrakingTime < 5f);

		// A 5 s run with a 0.02 s step cannot reach the default run's top speed or 800 m, so its
		// 800 m time stays 0.
		VehiclePerformanceData shortRun = mCar.PerformanceSimulation(0.02f, 5f);
		Assert.True(shortRun.TopSpeed < data.TopSpeed && shortRun._800MeterSeconds == 0f);

		// Engine and brake upgrades of 60 must shorten the acceleration, braking and 20000 m times
		// compared with the default data.
		mCar.VehicleSetup.EngineUpgrade = 60;
		mCar.VehicleSetup.BrakeUpgrade = 60;
		VehiclePerformanceData upgraded = mCar.CarrierPerformanceSimulation(0.02f);
		Assert.True(upgraded.AccTime < data.AccTime && upgraded.BrakingTime < data.BrakingTime && upgraded._20000MeterSeconds < data._20000MeterSeconds);
	}

	[Fact]
	public void Car_start_loads_the_setup_and_joins_its_entity_and_reflection()
	{
		PlayerData.VehicleInfo info = new PlayerData.VehicleInfo { EngineUpgrade = 40, BrakeUpgrade = 20, HandlingUpgrade = 0.1f, GearRatios = 2, RideHeight = 10, FrontCamber = 4f, RearCamber = 6f, Plate = "34 TR 34", BodyColor = new Color(1f, 0f, 0f, 1f), BodyColorThumbPos = new Vector2(1f, 2f) };
		PlayerVehicleSetup setup = Car(1.8f, info).GetComponent<PlayerVehicleSetup>();
		setup.BodyMaterial = new Material((Shader)null);
		setup.RideHeightAdjustPosition = Child(mCar.transform, Vector3.zero);
		setup.FLCamberTransform = Child(mCar.transform, Vector3.zero);
		setup.FRCamberTransform = Child(mCar.transform, Vector3.zero);
		setup.RLCamberTransform = Child(mCar.transform, Vector3.zero);
		setup.RRCamberTransform = Child(mCar.transform, Vector3.zero);
		// One frame lets the car's setup apply the info. A ride height of 10 gives a local y of
		// 0.01, a front camber of 4 reads as 356° because Euler angles wrap into 0–360, the brake
		// is 200 + 20 − 6 − 0.21 = 213.79, and the handling is 0.8 + 0.1 − 0.02 + 0.07 + 0.07 =
		// 1.02.
		EngineHost.Step();

		EngineSimulator engine = mCar.GetComponent<EngineSimulator>();
		Assert.Equal(40f, engine.AdditionalPower);
		Assert.Equal(setup.StandartPower + 40f, setup.Power, 3);
		Assert.True(setup.Torque > setup.StandartTorque);
		Assert.Equal(2, engine.FinalGearRatioShortness);
		Assert.Equal(0.01f, setup.RideHeightAdjustPosition.localPosition.y, 4);
		Assert.Equal(356f, setup.FLCamberTransform.localEulerAngles.z, 3);
		Assert.Equal(200f + 20f - 4f * 1.5f - 6f * 0.035f, setup.Brake, 3);
		Assert.Equal(0.8f + 0.1f - 0.02f + 0.07f + 0.07f, setup.Handling, 3);
		Assert.Equal("34 TR 34", setup.Plates[0].text);
		Assert.Equal(new Color(1f, 0f, 0f, 1f), setup.BodyMaterial.color);
		// Loading an info with a blue body colour leaves the material red.
		setup.Load(new PlayerData.VehicleInfo { BodyColor = new Color(0f, 0f, 1f, 1f) });
		Assert.Equal(new Color(1f, 0f, 0f, 1f), setup.BodyMaterial.color);
		setup.Load(info);
		PlayerData.VehicleInfo saved = new PlayerData.VehicleInfo();
		// Save must give back every listed field as loaded; BodyColor is not part of the
		// comparison.
		setup.Save(saved);
		Assert.Equal((info.EngineUpgrade, info.BrakeUpgrade, info.HandlingUpgrade, info.GearRatios, info.RideHeight, info.FrontCamber, info.RearCamber, info.Plate, info.BodyColorThumbPos),
			(saved.EngineUpgrade, saved.BrakeUpgrade, saved.HandlingUpgrade, saved.GearRatios, saved.RideHeight, saved.FrontCamber, saved.RearCamber, saved.Plate, saved.BodyColorThumbPos));

		// The reflection under the car mirrors the ride height downwards.
		ReflectionVehicleSetup reflection = Make<ReflectionVehicleSetup>("Reflection");
		reflection.RideHeightAdjustPosition = Child(reflection.transform, Vector3.zero);
		reflection.FLCamberTransform = Child(reflection.transform, Vector3.zero);
		reflection.FRCamberTransform = Child(reflection.transform, Vector3.zero);
		reflection.Plates = new[] { Make<UILabel>("Plate") };
		// The reflection loads the same info with its ride height negated to −0.01, a front camber
		// adjustment of 4, a rear adjustment of 0, and the same plate text.
		reflection.Load(info);
		Assert.Equal(-0.01f, reflection.RideHeightAdjustPosition.localPosition.y, 4);
		Assert.Equal(4f, reflection.FrontCamberAdjustment);
		Assert.Equal(0f, reflection.RearCamberAdjustment);
		Assert.Equal("34 TR 34", reflection.Plates[0].text);

		CarEntity entity = mCar.GetComponent<CarEntity>();
		Assert.True(entity.IsLocal && entity.PlayerVehicle == mCar && entity.MainTransform == mCar.transform);
	}

	[Fact]
	public void Engine_sound_follows_the_rpm_and_stays_off_in_the_garage()
	{
		EngineSound sound = Sound(Car());
		// The sound level is raised over 0.1 s and the car idles for 0.5 s before the baseline
		// pitch and volume are read.
		EnvManager.Instance.SetSoundLevelSmoothly(1f, 0.1f);
		EngineHost.RunFor(0.5f);
		float pitch = sound.EngineHighRPMSource.pitch;
		float volume = sound.EngineHighRPMSource.volume;
		Assert.True(sound.EngineHighRPMSource.isPlaying && sound.EngineLowRPMSource.isPlaying);
		mCar.StartRace();
		mCar.SetThrottle(1f);
		EngineHost.RunFor(2f);
		// Two seconds of full throttle must raise the high source's pitch and volume above idle,
		// keep the low source below full volume, and make the throttle source audible.
		Assert.True(sound.EngineHighRPMSource.pitch > pitch && sound.EngineHighRPMSource.volume > volume);
		Assert.True(sound.EngineLowRPMSource.volume < 1f && sound.EngineThrottleSource.volume > 0f);

		// The garage builder makes a new car with sound. In that scene the sound must be disabled
		// and silent, the cockpit hidden and the body shown.
		EngineHost.RegisterScene("Garage", 1, () => sound = Sound(Car()));
		SceneManager.LoadScene("Garage");
		EngineHost.Step();
		Assert.False(sound.enabled || sound.EngineHighRPMSource.isPlaying);
		Assert.False(mCockpit.activeSelf);
		Assert.True(mBody.activeSelf);
	}

	/// <summary>
	/// All three sources get the same pitch range of 0.5 to 2 and the same volume range of 0.2 to
	/// 1, and RPMNoise is set to 0.
	/// </summary>
	internal static EngineSound Sound(PlayerVehicleController aCar)
	{
		EngineSound sound = aCar.gameObject.AddComponent<EngineSound>();
		sound.RPMNoise = 0f;
		sound.EngineThrottleSource = aCar.gameObject.AddComponent<AudioSource>();
		sound.EngineLowRPMSource = aCar.gameObject.AddComponent<AudioSource>();
		sound.EngineHighRPMSource = aCar.gameObject.AddComponent<AudioSource>();
		sound.EngineThrottleMinPitch = sound.EngineLowRPMMinPitch = sound.EngineHighRPMMinPitch = 0.5f;
		sound.EngineThrottleMaxPitch = sound.EngineLowRPMMaxPitch = sound.EngineHighRPMMaxPitch = 2f;
		sound.EngineThrottleMinVol = sound.EngineLowRPMMinVol = sound.EngineHighRPMMinVol = 0.2f;
		sound.EngineThrottleMaxVol = sound.EngineLowRPMMaxVol = sound.EngineHighRPMMaxVol = 1f;
		return sound;
	}

	/// <summary>
	/// After one second of full steer the wheel turns 60°, the body rolls a little, and it pitches
	/// back: a pitch of −5° reads as 355 because of wrapping. Braking then centres the wheel and
	/// pitches the body forward, between 0.5° and 10°.
	/// </summary>
	[Fact]
	public void Steer_turns_the_wheel_and_the_body_leans_out_of_the_turn_back_and_forward()
	{
		Car();
		CarEntity entity = mCar.GetComponent<CarEntity>();
		mCar.SteeringRotationPoint = Child(mCar.transform, Vector3.zero);
		mCar.LateralRotationPoint = Child(mCar.transform, Vector3.zero);
		mCar.LongitudalRotationPoint = Child(mCar.transform, Vector3.zero);
		mCar.StartRace();
		mCar.SetThrottle(1f);
		mCar.SetSteer(1f);
		EngineHost.RunFor(1f);
		Assert.Equal(60f, entity.SteeringRotationPoint.localEulerAngles.y, 3);
		Assert.InRange(entity.LateralRotationPoint.localEulerAngles.z, 0.1f, 10f);
		Assert.InRange(entity.LongitudalRotationPoint.localEulerAngles.x, 350f, 359.5f);
		mCar.SetSteer(0f);
		mCar.SetThrottle(0f);
		mCar.SetBrake(1f);
		EngineHost.RunFor(0.2f);
		Assert.Equal(0f, entity.SteeringRotationPoint.localEulerAngles.y);
		Assert.InRange(entity.LongitudalRotationPoint.localEulerAngles.x, 0.5f, 10f);
	}

	/// <summary>
	/// With a manual gearbox, a shift up puts the hand on the gear within 0.4 s (posState 1, IK
	/// target at the gear) and returns it to the wheel by 1.9 s. The hand brake gives posState 2
	/// until it is released.
	/// </summary>
	[Fact]
	public void Driver_hands_go_to_the_gear_on_a_shift_and_to_the_hand_brake_and_back()
	{
		Car();
		Transform driver = Child(mCar.transform, Vector3.zero);
		driver.gameObject.AddComponent<Animator>();
		HandsAnimator animator = mCar.DriverHandsAnimator = driver.gameObject.AddComponent<HandsAnimator>();
		animator.rightHandSteer = Child(driver, new Vector3(0.2f, 1f, 0.5f));
		animator.rightHandGear = Child(driver, new Vector3(0.3f, 0.6f, 0.3f));
		animator.rightHandHandbrake = Child(driver, new Vector3(0.3f, 0.5f, -0.1f));
		animator.rightHandFollow = Child(animator.rightHandSteer, Vector3.zero);
		hands ik = mCar.DriverHands = driver.gameObject.AddComponent<hands>();
		ik.rightIkTarget = animator.rightHandSteer;
		ik.rightIkTargetGear = animator.rightHandGear;
		ik.rightIkTargetHandbrake = animator.rightHandHandbrake;
		EngineHost.Step();
		mCar.SetAutomaticTransmission(false);

		DRAVATROSingleManager<IOManager>.Instance.OnShiftUpButtonPressed();
		EngineHost.RunFor(0.4f);
		Assert.True(animator.IsHandOnGear() && animator.rightHandFollow.parent == animator.rightHandGear);
		Assert.Equal(1, ik.posState);
		Assert.True((ik.rightIkTargetRealPosition - ik.rightIkTargetGear.position).magnitude < 0.01f);
		EngineHost.RunFor(1.5f);
		Assert.True(animator.rightHandFollow.parent == animator.rightHandSteer && !animator.IsHandOnGear());
		Assert.Equal(0, ik.posState);
		Assert.True((ik.rightIkTargetRealPosition - ik.rightIkTarget.position).magnitude < 0.01f);

		DRAVATROSingleManager<IOManager>.Instance.OnHandBrakePressed();
		EngineHost.RunFor(0.5f);
		Assert.True(animator.IsHandOnHandbrake());
		Assert.Equal(2, ik.posState);
		DRAVATROSingleManager<IOManager>.Instance.OnHandBrakeReleased();
		EngineHost.RunFor(1f);
		Assert.True(animator.rightHandFollow.parent == animator.rightHandSteer && !animator.IsHandOnHandbrake());
		Assert.Equal(0, ik.posState);
	}

	[Fact]
	public void Change_camera_moves_through_the_views_and_game_over_flies_off()
	{
		Car();
		VehicleManager traffic = Make<VehicleManager>("Traffic");
		Make<TimeOfDayManager>("TimeOfDay").enabled = false;
		CameraController camera = new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<CameraController>();
		camera.LensFlare = new GameObject("Flare").transform;
		camera.AudioListnerObject = new GameObject("Listener").transform;
		// The camera gets the car's top, driver, hood and back points and the car itself, then the
		// car's follow data.
		camera.Init(mCar.GetTopCamTransform(), mCar.GetDriverTransform(), mCar.GetHoodTransform(), mCar.GetBackTransform(), mCar);
		camera.SetCameraFollowData(mCar.GetCameraFollowData());
		EngineHost.Step();
		Transform view = camera.transform;

		// From TrafficRacer (1): Outside, Inside, Hood, then TrafficRacer again.
		Vector3[] positions = { new Vector3(1.8f, 11f, -12f), new Vector3(1.4f, 1.1f, 0f), new Vector3(1.8f, 1.2f, 1.5f), new Vector3(0f, 9f, -7.5f) };
		GameObject[] parts = { mBody, mCockpit, mHood, mBody };
		float[] closeFront = { traffic.ClosePlayerVehicleFront, traffic.ClosePlayerVehicleFrontInCam, traffic.ClosePlayerVehicleFrontInCam, traffic.ClosePlayerVehicleFrontTFCam };
		for (int i = 0; i < positions.Length; i++)
		{
			DRAVATROSingleManager<IOManager>.Instance.ChangeNextCamera();
			EngineHost.Step();
			// The mode goes 2, 3, 4 and then back to 1. For example, i = 0 gives (0 + 1) % 4 + 1 =
			// 2, and i = 3 gives 4 % 4 + 1 = 1.
			int mode = (i + 1) % 4 + 1;
			Assert.Equal(mode, DRAVATROSingletone<PlayerData>.Instance.CameraMode);
			Assert.Equal(mode, mCar.CameraMode);
			Assert.Equal(closeFront[i], traffic.ClosePlayerVehicleFront_);
			Assert.True((view.position - positions[i]).magnitude < 0.01f, mode + ": " + view.position);
			// The view's part must be active, and in the views that do not show the body, the body
			// must be hidden.
			Assert.True(parts[i].activeSelf && (parts[i] == mBody || !mBody.activeSelf));
		}

		bool done = false;
		// A quarter of a second in, the camera must be at z −2.5, which is 5 m past the view's
		// −7.5. It must hold still after the callback has run.
		camera.GameOver(20f, 0.5f, () => done = true);
		EngineHost.RunFor(0.25f);
		Assert.Equal(-7.5f + 5f, view.position.z, 1);
		EngineHost.RunFor(0.5f);
		float z = view.position.z;
		EngineHost.RunFor(0.5f);
		Assert.True(done && view.position.z == z);
	}
}
