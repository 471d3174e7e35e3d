/*
 * Tests VehicleManager's traffic: each of the 23 model names is registered to build the plain Car
 * object. Traffic() sets the scenario and initialises a manager around a player transform, and
 * each RoadInfo passed to OnRoadCreated is filled with AIVehicles that then move every frame and
 * become inactive, returning to the pool, once far behind the player. Cars() sees only active
 * vehicles because FindObjectsOfType skips inactive objects, so pooled cars drop out of its
 * results. The lamp, tunnel and cubemap tests add LightSwitcher triggers and a TimeOfDayManager
 * filled in by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Traffic: VehicleManager placing, ticking and pooling AIVehicles on road pieces; lamps, tunnels
/// and the time of day.
/// </summary>
public class TrafficTests : WorldTest
{
	// The 23 traffic models VehicleManager loads by name.
	public static readonly string[] Models = { "DAF_XF_2013", "Renault_Magnum_2011", "MB_Unimog_U5023_2013", "Setra_S411_HD_2009",
		"Nissan_Atleon_2004", "BMW_3_ActiveHybrid_2013", "Hyundai_I20", "Renault_Clio_2013", "Honda_CRV_2013", "Hyundai_Santa_Fe_2013",
		"Mazda_2_2011", "Peugeot_301_2013", "Range_Rover_2012", "Skoda_Octavia_Combi_2013", "VW_Golf_VII_2013", "Ford_Focus_ST_Wagon_2012",
		"VW_T5_Multivan_2011", "MB_S600_Guard_Pullman_2010", "Kia_Picanto_2017", "2013_Isuzu_DMax", "Volvo_V60_2015", "VW_CC_2013",
		"Audi_S7_Sportback_2013" };

	// A plain traffic model: a root on the AI layer with AIVehicle and its main BoxCollider (4 m
	// long), and the two overtake triggers (default layer) before and behind it.
	public static GameObject Car()
	{
		GameObject lRoot = new GameObject("Car");
		lRoot.layer = Config.Layers.AIVehicleLayer;
		BoxCollider lBody = lRoot.AddComponent<BoxCollider>();
		lBody.size = new Vector3(2f, 1.5f, 4f);
		lBody.center = new Vector3(0f, 0.75f, 0f);
		AIVehicle lCar = lRoot.AddComponent<AIVehicle>();
		lCar.ColliderTransform = lRoot.transform;
		// The triggers start 3 m ahead and behind; SetAIVehicleOvertakeColliderPositions moves
		// them further out, to ±5 m for an argument of 2.
		lCar.FrontOvertakeColliderTransform = Trigger(lRoot, 3f);
		lCar.BackOvertakeColliderTransform = Trigger(lRoot, -3f);
		return lRoot;
	}

	private static Transform Trigger(GameObject aRoot, float aZ)
	{
		Transform lTrigger = new GameObject("Overtake").transform;
		// Passing false keeps the local position relative to the car, and the collider keeps the
		// default size until the manager widens it.
		lTrigger.SetParent(aRoot.transform, false);
		lTrigger.localPosition = new Vector3(0f, 0f, aZ);
		lTrigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return lTrigger;
	}

	/// <summary>
	/// Set by Traffic(); tests move it to drive the manager's distance checks against the player.
	/// </summary>
	private Transform mPlayer;

	// The race's traffic with the player's car given, or a plain object for it, at z 0.
	private VehicleManager Traffic(GameScenario.EWayType aWay = GameScenario.EWayType.eONE_WAY, GameScenario.EModeType aMode = GameScenario.EModeType.eENDLESS, PlayerVehicleController aPlayer = null)
	{
		// The scenario is set before the manager is created, so it is already in place whenever
		// the manager reads it.
		GameScenario.Instance.WayType = aWay;
		GameScenario.Instance.ModeType = aMode;
		foreach (string lName in Models)
		{
			EngineHost.RegisterPrefab(lName, Car);
		}
		mPlayer = aPlayer != null ? aPlayer.transform : new GameObject("Player").transform;
		VehicleManager lTraffic = Make<VehicleManager>("Traffic");
		// The controller argument is null when the player is a plain object; the third argument is
		// always null here.
		lTraffic.Init(mPlayer, aPlayer, null);
		return lTraffic;
	}

	private static RoadInfo Road(float aZ, float aLength)
	{
		GameObject lObject = new GameObject("Road");
		// The object stays inactive while RoadInfo is added, so its Awake runs only after the
		// length and position are set, when SetActive(true) is called.
		lObject.SetActive(false);
		RoadInfo lRoad = lObject.AddComponent<RoadInfo>();
		lRoad.Length = aLength;
		lObject.transform.position = new Vector3(0f, 0f, aZ);
		lObject.SetActive(true);
		return lRoad;
	}

	// The cars on the road (the pooled ones are inactive).
	private static AIVehicle[] Cars(RoadInfo aRoad = null)
	{
		// With a road given, only cars whose mCurrentRoad is that piece are returned.
		return UnityEngine.Object.FindObjectsOfType<AIVehicle>().Where(c => aRoad == null || c.mCurrentRoad == aRoad).ToArray();
	}

	private static float[] Zs(AIVehicle[] aCars)
	{
		return aCars.Select(c => c.transform.position.z).ToArray();
	}

	[Fact]
	public void PiecesGetCarsByDensityNoneNearerThePlayerThanTheMinimum()
	{
		VehicleManager lTraffic = Traffic();
		// The piece at 1200 m is created second and still gets only 3 cars, so the halving follows
		// the order in which pieces are created, not their position.
		RoadInfo[] lRoads = { Road(0f, 400f), Road(1200f, 400f), Road(400f, 400f), Road(2000f, 300f), Road(2400f, 300f) };
		foreach (RoadInfo lRoad in lRoads)
		{
			lTraffic.OnRoadCreated(lRoad);
		}
		// 6 per 400 m, halved on the first two pieces; 4.5 gives 4, then 5.
		Assert.Equal(new[] { 3, 3, 6, 4, 5 }, lRoads.Select(r => Cars(r).Length));
		// The player stands at z 0, so every car must be at least 50 m away in either direction.
		Assert.All(Zs(Cars()), z => Assert.True(Math.Abs(z) >= 50f));
		Assert.All(Zs(Cars(lRoads[2])), z => Assert.True(z >= lTraffic.PlaceDistance));
		// The piece around the player keeps the lane at the right free.
		Assert.All(Cars(lRoads[0]), c => Assert.NotEqual(3, c.LineIndex));
	}

	[Fact]
	public void OncomingCarsOfATwoWayRoadAreOnlyAheadOfThePlayerAndDriveBackwards()
	{
		// The high density makes sure the two-way piece holds oncoming cars.
		GameScenario.Instance.TrafficDensity = 40f;
		Traffic(GameScenario.EWayType.eTWO_WAY).OnRoadCreated(Road(0f, 800f));
		AIVehicle[] lCars = Cars();
		Assert.Contains(lCars, c => c.IsInverse);
		// A car is oncoming exactly when it is on the negative-x side, and oncoming cars are only
		// placed ahead of the player, at positive z.
		Assert.All(lCars, c => Assert.Equal(c.transform.position.x < 0f, c.IsInverse));
		Assert.All(lCars.Where(c => c.IsInverse), c => Assert.True(c.transform.position.z > 0f));
		AIVehicle lOncoming = lCars.First(c => c.IsInverse);
		float lZ = lOncoming.transform.position.z;
		EngineHost.Steps(4);
		Assert.True(lOncoming.transform.position.z < lZ);
		Assert.True(lOncoming.CurrentVelocity.z < 0f);
	}

	/// <summary>
	/// The front car is disabled, so it stands still; within 20 s the car behind must slow below
	/// 0.5 m/s and stop between 4.5 and 15 m back. Once released, it returns to AverageSpeedKmh /
	/// 3.6 in m/s, for example 90 km/h giving 25 m/s.
	/// </summary>
	[Fact]
	public void ACarSlowsBehindAnotherAndRegainsItsCruiseSpeedAfter()
	{
		VehicleManager lTraffic = Traffic();
		lTraffic.VehicleInitialSpeed = 0f;
		lTraffic.CreateVehicle(Road(1000f, 400f), 2, false);
		AIVehicle lBack = Cars()[0];
		AIVehicle lFront = Cars()[1];
		// Both cars are placed in one lane, ahead of the player at 480, so neither is pooled
		// during the run.
		lBack.transform.position = new Vector3(1.8f, 0f, 500f);
		lFront.transform.position = new Vector3(1.8f, 0f, 540f);
		mPlayer.position = new Vector3(0f, 0f, 480f);
		lFront.enabled = false;
		EngineHost.RunFor(20f);
		Assert.True(lBack.CurrentSpeed < 0.5f);
		Assert.InRange(lFront.transform.position.z - lBack.transform.position.z, 4.5f, 15f);
		lFront.enabled = true;
		EngineHost.RunFor(20f);
		Assert.Equal(lTraffic.AverageSpeedKmh / 3.6f, lBack.CurrentSpeed, 2);
		Assert.True(lFront.transform.position.z - lBack.transform.position.z > 4.5f);
	}

	[Fact]
	public void ACarGoesBackToThePoolOnceFarBehindThePlayer()
	{
		GameScenario.Instance.TrafficDensity = 20f;
		VehicleManager lTraffic = Traffic();
		lTraffic.OnRoadCreated(Road(1000f, 400f));
		AIVehicle[] lCars = Cars().OrderBy(c => c.transform.position.z).ToArray();
		// The player is placed PlaceDistance/2 + 10 m past the rearmost car, so only that car is
		// far enough behind to be pooled; with a PlaceDistance of 200, the gap would be 110 m.
		mPlayer.position = new Vector3(0f, 0f, lCars[0].transform.position.z + lTraffic.PlaceDistance / 2f + 10f);
		EngineHost.Steps(4);
		Assert.False(lCars[0].gameObject.activeSelf);
		Assert.True(lCars.Last().gameObject.activeSelf);
		// Creating cars on a new piece takes them from the pool first, which brings the pooled car
		// back to life.
		lTraffic.CreateVehicle(Road(2000f, 400f), 41, false);
		Assert.True(lCars[0].gameObject.activeSelf);
	}

	[Fact]
	public void PausedTrafficHoldsItsPlace()
	{
		VehicleManager lTraffic = Traffic();
		lTraffic.OnRoadCreated(Road(1000f, 400f));
		float[] lZ = Zs(Cars());
		lTraffic.SetPausedState(true);
		EngineHost.Steps(8);
		Assert.Equal(lZ, Zs(Cars()));
		lTraffic.SetPausedState(false);
		EngineHost.Steps(8);
		// Zip pairs the positions by the order of Cars(); after resuming, every car must be
		// further ahead than it was while paused.
		Assert.All(lZ.Zip(Zs(Cars())), p => Assert.True(p.Second > p.First));
	}

	[Fact]
	public void ShiftVehiclesMovesDeleteVehiclesRemovesAndOvertakeTriggersWiden()
	{
		GameScenario.Instance.TrafficDensity = 20f;
		VehicleManager lTraffic = Traffic();
		lTraffic.OnRoadCreated(Road(1000f, 400f));
		AIVehicle[] lCars = Cars();
		float[] lZ = Zs(lCars);
		// The shift moves every car by −1000 m along z and leaves the other axes as they were.
		lTraffic.ShiftVehicles(-1000f);
		Assert.Equal(lZ.Select(z => z - 1000f), Zs(lCars));
		// The first car's lane up to a metre before it: that car goes, those ahead of it stay.
		AIVehicle lFirst = lCars[0];
		Vector3 lAt = lFirst.transform.position + new Vector3(0f, 0f, 1f);
		// The expected removals are the cars in the first car's lane whose z lies below the point
		// 1 m ahead of it.
		bool[] lGone = lCars.Select(c => c.LineIndex == lFirst.LineIndex && c.transform.position.z < lAt.z).ToArray();
		lTraffic.DeleteVehicles(lAt, new List<int> { lFirst.LineIndex }, 0, 1000);
		Assert.Equal(lGone, lCars.Select(c => !c.gameObject.activeSelf));
		Assert.Contains(true, lGone);
		// The trigger was created at the default size of 1, so a width of 3.5 shows that the
		// manager resized it when it set up the car.
		Assert.Equal(3.5f, lCars[0].FrontOvertakeColliderTransform.GetComponent<BoxCollider>().size.x);
		lTraffic.SetAIVehicleOvertakeColliderPositions(2f);
		// With an offset of 2, the triggers go from ±3 to 3 + 2 = 5 m ahead and −5 m behind.
		Assert.All(lCars, c => Assert.Equal(5f, c.FrontOvertakeColliderTransform.localPosition.z));
		Assert.All(lCars, c => Assert.Equal(-5f, c.BackOvertakeColliderTransform.localPosition.z));
	}

	[Fact]
	public void SpawnPositionsAreShuffledPerLaneAndRepeatInMultiplayer()
	{
		// On a 64 m piece the spawn list holds 16 distinct points, and a second call returns them
		// in a different order. With true, no point uses the lane at Config.Game.Lines[3].
		RoadInfo lRoad = Road(0f, 64f);
		Vector3[] lFirst = lRoad.GetVehicleCreationPosition(false);
		Assert.Equal(16, lFirst.Distinct().Count());
		Assert.NotEqual(lFirst, lRoad.GetVehicleCreationPosition(false));
		Assert.DoesNotContain(lRoad.GetVehicleCreationPosition(true), p => p.x == Config.Game.Lines[3]);
		string lTraffic = MultiplayerTraffic();
		Assert.Equal(6, lTraffic.Split(";").Length);
		Assert.Equal(lTraffic, MultiplayerTraffic());
	}

	/// <summary>
	/// Reset clears the world, so each run starts afresh. Seeding both random sources with 7 must
	/// reproduce the same 6 cars, and sorting the strings makes the result independent of the order
	/// in which objects are found.
	/// </summary>
	private string MultiplayerTraffic()
	{
		EngineHost.Reset();
		ObviousRandomVehicleID.Seed(7);
		ObviousRandomVehiclePositions.Seed(7);
		Traffic(GameScenario.EWayType.eONE_WAY, GameScenario.EModeType.eMULTIPLAYER).OnRoadCreated(Road(1500f, 400f));
		return string.Join(";", Cars().Select(c => c.ID + "@" + c.transform.position).OrderBy(s => s));
	}

	/// <summary>
	/// Lamps are off only in the morning. The switch sets switchOn to the opposite of the current
	/// lamps, and only the morning car follows it; in the evening and at night the car keeps its
	/// lamps on.
	/// </summary>
	[Theory]
	[InlineData(GameScenario.ETimeOfDayType.eMORNING, true)]
	[InlineData(GameScenario.ETimeOfDayType.eEVENING, false)]
	[InlineData(GameScenario.ETimeOfDayType.eNIGHT, false)]
	public void TunnelLampsFollowTheSwitchOnlyInTheMorning(GameScenario.ETimeOfDayType aTime, bool aSwitched)
	{
		GameScenario.Instance.TimeOfDayType = aTime;
		PlayerVehicleController lPlayer = Make<PlayerVehicleController>("Car");
		lPlayer.GetComponent<PlayerVehicleSetup>().Plates = new UILabel[0];
		lPlayer.Lights = new[] { new GameObject("Lamp") };
		lPlayer.Lights[0].SetActive(false);
		Traffic(aPlayer: lPlayer).OnRoadCreated(Road(1000f, 400f));
		AIVehicle lCar = Cars()[0];
		bool lLamps = lCar.LampState();
		Assert.Equal(aTime != GameScenario.ETimeOfDayType.eMORNING, lLamps);
		mPlayer.gameObject.layer = Config.Layers.PlayerVehicleLayer;
		mPlayer.gameObject.AddComponent<BoxCollider>();
		// The player is 5 m behind the car, inside the switch's 20 m deep box, which reaches 10 m
		// either side of its centre.
		mPlayer.position = lCar.transform.position - new Vector3(0f, 0f, 5f);
		Switch(lCar.transform.position.z).switchOn = !lLamps;
		EngineHost.Step();
		Assert.Equal(aSwitched ? !lLamps : lLamps, lCar.LampState());
		// The player's lamps start as the traffic's and switch with them.
		Assert.Equal(lCar.LampState(), lPlayer.LampState() && lPlayer.Lights[0].activeSelf);
	}

	private static LightSwitcher Switch(float aZ)
	{
		// The switch is a 20 × 10 × 20 m trigger centred on aZ, so only objects within 10 m along
		// z are inside it.
		LightSwitcher lSwitch = Make<LightSwitcher>("Tunnel");
		lSwitch.transform.position = new Vector3(0f, 0f, aZ);
		BoxCollider lBox = lSwitch.gameObject.AddComponent<BoxCollider>();
		lBox.isTrigger = true;
		lBox.size = new Vector3(20f, 10f, 20f);
		return lSwitch;
	}

	// A lighting set up for six slots (three times of day, two each); slot 4 also lights tunnels.
	private static TimeOfDayManager Lighting()
	{
		TimeOfDayManager lDay = Make<TimeOfDayManager>("TimeOfDay");
		// Every public array field gets 6 slots, except Material[] fields other than SkyBox, which
		// stay empty. Each slot of DirectionalLightIntensity is then the sun intensity expected
		// for that slot.
		foreach (FieldInfo lField in typeof(TimeOfDayManager).GetFields().Where(f => f.FieldType.IsArray))
		{
			lField.SetValue(lDay, Array.CreateInstance(lField.FieldType.GetElementType(), lField.Name == "SkyBox" || lField.FieldType != typeof(Material[]) ? 6 : 0));
		}
		lDay.DirectionalLightIntensity = new[] { 1f, 0.9f, 0.7f, 0.6f, 0.2f, 0.1f };
		lDay.Sun = lDay.gameObject.AddComponent<Light>();
		lDay.LensFlare = lDay.gameObject.AddComponent<LensFlare>();
		return lDay;
	}

	// Left within the entry's 3.2 s transition (a 40 m tunnel at 168 km/h), the light turns back.
	[Theory]
	[InlineData(4f)]
	[InlineData(0.9f)]
	public void TunnelTriggersDimTheLightAtDuskAndRestoreIt(float aInside)
	{
		GameScenario.Instance.TimeOfDayType = GameScenario.ETimeOfDayType.eEVENING;
		TimeOfDayManager lDay = Lighting();
		EngineHost.Step();
		int lIndex = lDay.GetIndex();
		// Evening must select slot 2 or 3, and the sun takes that slot's intensity on the first
		// frame.
		Assert.InRange(lIndex, 2, 3);
		Assert.Equal(lDay.DirectionalLightIntensity[lIndex], lDay.Sun.intensity);
		Switch(100f).envLightReduce = true;
		Switch(300f).envLightResume = true;
		GameObject lPlayer = new GameObject("Player");
		lPlayer.layer = Config.Layers.PlayerVehicleLayer;
		lPlayer.AddComponent<BoxCollider>();
		// The player starts inside the reducing trigger at 100 m and is moved into the resuming
		// trigger at 300 m after aInside seconds.
		lPlayer.transform.position = new Vector3(0f, 0f, 100f);
		EngineHost.RunFor(aInside);
		// The sun reaches the tunnel intensity of 0.2 only if the player stays longer than the 3.2
		// s transition, which is true for the 4 s row and not for the 0.9 s row.
		Assert.Equal(aInside > 3.2f, lDay.Sun.intensity == 0.2f);
		lPlayer.transform.position = new Vector3(0f, 0f, 300f);
		EngineHost.RunFor(4f);
		Assert.Equal(lDay.DirectionalLightIntensity[lIndex], lDay.Sun.intensity);
	}

	/// <summary>
	/// TimeOfDay 1 must select Cube2, and slots 0 and 3 must keep Cube; the frame stepped first
	/// lets the manager apply its slot.
	/// </summary>
	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	[InlineData(3, false)]
	public void RoadCubeMapTakesItsSecondCubeForTheSecondMorningLighting(int aTimeOfDay, bool aSecond)
	{
		TimeOfDayManager lDay = Lighting();
		lDay.UseTimeOfDay = true;
		lDay.TimeOfDay = aTimeOfDay;
		EngineHost.Step();
		GameObject lRoad = new GameObject("Road");
		// The road stays inactive until both cubemaps are assigned, so RoadCubeMapInfo wakes with
		// them in place.
		lRoad.SetActive(false);
		lRoad.AddComponent<BoxCollider>();
		RoadCubeMapInfo lInfo = lRoad.AddComponent<RoadCubeMapInfo>();
		lInfo.Cube = new Cubemap();
		lInfo.Cube2 = new Cubemap();
		lRoad.SetActive(true);
		Assert.Same(aSecond ? lInfo.Cube2 : lInfo.Cube, lInfo.GetCube());
	}
}
