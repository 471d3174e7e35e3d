/*
 * Holds a vehicle's tunable and upgradable stats and applies them to the model. Init supplies the
 * engine simulator and wheel controller that the engine and drivetrain properties read through.
 * The ride height and camber setters move transforms and then call SetupTunings. SetupTunings
 * recomputes the tuning offsets for brake, friction and handling, which are added on top of the
 * standard and upgrade values. Load pushes a stored VehicleInfo through these setters and keeps it
 * so the thumb position setters can write back into it. Save copies the current values out.
 */
using UnityEngine;

public class PlayerVehicleSetup : MonoBehaviour, IVehicleSetupInterface 
{
	public bool RideHeightEffectsSuspensionStiffness = false;
	public float AdditionalBrakeForce = 0f;
	public float AdditionalHandlingAcc = 0f;
	public float StandartBrakeForce = 200f;
	public float StandartHandlingAcc = 0.8f;
	public float StandartFrictionCefficient = 0f;

	/// <summary>
	/// Recomputed by SetupTunings from ride height and camber, so any value set in the Inspector is
	/// overwritten on the first adjustment.
	/// </summary>
	public float TuningFrictionCoefficient = 0f;
	public float TuningHandlingAcc = 0f;
	public float TuningBrakeForce = 0f;

	public float WheelRadius = 0.284f;
	public float Mass = 1250f;

	public Vector2 BodyColorThumbPosition;
	public Vector2 RimColorThumbPosition;

	public int EngineUpgradeCount = 6;
	public int EngineUpgradeGain = 5;
	public int EngineUpgradeCost = 500;
	
	public int BrakeUpgradeCount = 6;
	public int BrakeUpgradeGain = 5;
	public int BrakeUpgradeCost = 500;
	
	public int PaintUpgradeCost = 500;
	
	public int HandlingUpgradeCount = 6;
	public float HandlingUpgradeGain = 5f;
	public int HandlingUpgradeCost = 500;
	
	public Transform RideHeightAdjustPosition;
	public Transform FLCamberTransform;
	public Transform FRCamberTransform;
	public Transform RLCamberTransform;
	public Transform RRCamberTransform;
	
	public UILabel[] Plates;
	
	public Material BodyMaterial;
	public Material RimMaterial;
	public MeshRenderer[] BodyRenderers;
	public MeshRenderer[] RimRenderers;
	
	/// <summary>
	/// Set by Load; the thumb position setters write into it, so they need Load to have run first.
	/// </summary>
	private PlayerData.VehicleInfo mVehicleInfo;
	
	//Tuning
	private EngineSimulator mEngine;
	private WheelController mWheels;
	/// <summary>
	/// Captured in Awake so that each ride height setting is an offset from the starting position
	/// and repeated sets don't accumulate.
	/// </summary>
	private Vector3 mInitialRideHeight;
	private int mRideHeightAdjusment = 0;
	private float mFrontCamberAdjustment = 0;
	private float mRearCamberAdjustment = 0;
	
	//Interface
	
	public void Init(EngineSimulator aEngine, WheelController aWheel)
	{
		// These must be set before any property that reads mEngine or mWheels is used.
		mEngine = aEngine;
		mWheels = aWheel;
	}
	void Awake () 
	{
		// When no transform is assigned, the ride height setter also ignores every value.
		if(RideHeightAdjustPosition!=null)
			mInitialRideHeight = RideHeightAdjustPosition.transform.localPosition;
	}
	
	/// <summary>
	/// Recomputes all three tuning offsets from the current ride height and cambers; each
	/// adjustment setter calls it after storing its value.
	/// </summary>
	private void SetupTunings()
	{
		// Brake falls as camber grows: front 2 and rear 4 give -3 - 0.14 = -3.14.
		TuningBrakeForce = -mFrontCamberAdjustment*1.5f - mRearCamberAdjustment*0.035f; 
		
		// Ride height 10 gives a friction offset of 0.0032.
		TuningFrictionCoefficient = mRideHeightAdjusment*0.00032f; 
		
		float limit = 4f; 
		float offset = 0.5f;
		
		// The effect rises with camber up to the limit and falls at the same rate past it. Front 2
		// and front 6 both give 1.5, and the peak is 3.5 at camber 4.
		float frontEffect = mFrontCamberAdjustment - offset;
		
		if(mFrontCamberAdjustment > limit)
		{
			frontEffect = mFrontCamberAdjustment - offset - 2f*(mFrontCamberAdjustment - limit);
		}
		// The rear curve peaks at camber 6 with an effect of 3.5, and camber 2.5 gives zero.
		limit = 6f; 
		offset = 2.5f;
		float rearEffect = mRearCamberAdjustment - offset;
		
		if(mRearCamberAdjustment > limit)
		{
			rearEffect = mRearCamberAdjustment - offset - 2f*(mRearCamberAdjustment - limit);
		}
		// Example: ride height 10, front 4 and rear 6 give -0.02 + 0.07 + 0.07 = 0.12.
		TuningHandlingAcc = -mRideHeightAdjusment*0.002f + frontEffect*0.02f + rearEffect*0.02f ;
		
	}
	
	public int EngineUpgradeCount_
	{
		get
		{
			return EngineUpgradeCount;
		}
	}
	public int EngineUpgradeGain_
	{
		get
		{
			return EngineUpgradeGain;
		}
	}
	public int EngineUpgradeCost_
	{
		get
		{
			return EngineUpgradeCost;
		}
	}
	
	public int BrakeUpgradeCount_
	{
		get
		{
			return BrakeUpgradeCount;
		}
	}
	
	public int BrakeUpgradeGain_
	{
		get
		{
			return BrakeUpgradeGain;
		}
	}
	
	public int BrakeUpgradeCost_
	{
		get
		{
			return BrakeUpgradeCost;
		}
	}
	
	public int PaintUpgradeCost_
	{
		get
		{
			return PaintUpgradeCost;
		}
	}
	
	public int HandlingUpgradeCount_
	{
		get
		{
			return HandlingUpgradeCount;
		}
	}
	
	public float HandlingUpgradeGain_
	{
		get
		{
			return HandlingUpgradeGain;
		}
	}
	
	public int HandlingUpgradeCost_
	{
		get
		{
			return HandlingUpgradeCost;
		}
	}
	
	public float VehicleMass
	{
		get
		{
			return Mass;
		}
	}
	
	/// <summary>
	/// This and the other engine-backed properties below read mEngine and need Init first.
	/// </summary>
	public float StandartTorque
	{
		get
		{
			return mEngine.GetStandartTorque();
		}
	}

	public float Torque
	{
		get
		{
			return mEngine.GetTorque();
		}
	}
	
	public float StandartPower
	{
		get
		{
			return mEngine.GetStandartPower();
		}
	}
	
	public float Power
	{
		get
		{
			return mEngine.GetPower();
		}
	}
	
	public float StandartBrake
	{
		get
		{
			return StandartBrakeForce;
		}
	}
	
	public float BrakeWithUpgrade
	{
		get
		{
			return StandartBrakeForce + AdditionalBrakeForce;
		}
	}
	
	/// <summary>
	/// The tuning part can be negative, so the final brake can fall below BrakeWithUpgrade.
	/// </summary>
	public float Brake
	{
		get
		{
			return StandartBrakeForce + AdditionalBrakeForce + TuningBrakeForce;
		}
	}
	
	public float StandartHandling
	{
		get
		{
			return StandartHandlingAcc; 
		}
	}
	
	public float HandlingWithUpgrade
	{
		get
		{
			return StandartHandlingAcc + AdditionalHandlingAcc;
		}
	}
	
	public float Handling
	{
		get
		{
			return StandartHandlingAcc + AdditionalHandlingAcc + TuningHandlingAcc;
		}
	}
	
	public int TransmissionSpeedCount
	{
		get
		{
			// The gear ratio array holds two more entries than the count reported here.
			return mEngine.GearRatio.Length - 2;
		}
	}
	
	public string DriveTerrain
	{
		get
		{
			// Any case not matched below, including neither flag set, reports FWD.
			string title = "FWD";
			if (mWheels.rwd && mWheels.fwd)
				title = "4WD";
			else if (mWheels.rwd && !mWheels.fwd) 
				title = "RWD";
			return title;	
		}
	}
	
	public string PowerRPM
	{
		get
		{
			return mEngine.PowerRPM;
		}
	}
	
	public string TorqueRPM
	{
		get
		{
			return mEngine.TorqueRPM;
		}
	}
	
	public string EngineType
	{
		get
		{
			return mEngine.EngineType;
		}
	}
	
	public string EngineCylinder
	{
		get
		{
			return mEngine.EngineCylinder;
		}
	}
	
	public string EngineSize
	{
		get
		{
			return mEngine.EngineSize;
		}
	}
	
	public int EngineCylinderType
	{
		get
		{
			return mEngine.EngineCylinderType;
		}
	}
	
	public int EngineCylinderCount
	{
		get
		{
			return mEngine.EngineCylinderCount;
		}
	}
	
	public bool IsTurbo
	{
		get
		{
			return mEngine.IsTurbo;
		}
	}
	
	public float FrictionDampingCoefficient
	{
		get
		{
			return StandartFrictionCefficient + TuningFrictionCoefficient;
		}
	}
	
	public int EngineUpgrade
	{
		get
		{
			// The engine keeps the added power as a float, so it is rounded to an int here.
			return Mathf.RoundToInt(mEngine.AdditionalPower);
		}
		set
		{
			mEngine.ApplyAdditionalPower(value);
		}
	}
	
	public float HandlingUpgrade
	{
		get
		{
			return AdditionalHandlingAcc;
		}
		set
		{
			AdditionalHandlingAcc = value;
		}
	}
	
	public int BrakeUpgrade
	{
		get
		{
			return Mathf.RoundToInt(AdditionalBrakeForce);
		}
		set
		{
			// The int is stored as a float force, and the getter rounds it back.
			AdditionalBrakeForce = value ;
		}
	}
	
	public int FinalDriveAdjustment
	{
		get
		{
			return mEngine.FinalGearRatioShortness;
		}
		set
		{
			mEngine.FinalGearRatioShortness = value;
		}
	}
	
	public int RideHeightAdjusment
	{
		get
		{
			return mRideHeightAdjusment;
		}
		set
		{
			// With no transform assigned, the value is dropped and the stored adjustment keeps its
			// old value.
			if(RideHeightAdjustPosition!=null)
			{
				mRideHeightAdjusment = value;
				// Each unit raises the point by 0.001 local units, so 10 lifts it by 0.01.
				RideHeightAdjustPosition.transform.localPosition = mInitialRideHeight + new Vector3(0, mRideHeightAdjusment * 0.001f, 0f);
				SetupTunings();
			}
		}
	}
	
	public float FrontCamberAdjustment
	{
		get
		{
			// Only the right transform is checked here, while the setter needs both.
			if(FRCamberTransform!=null)
				return mFrontCamberAdjustment;
			return 0f;
		}
		set
		{
			// Both sides must exist; otherwise the value is ignored and no tuning is recomputed.
			if(FLCamberTransform!=null && FRCamberTransform!=null)
			{
				mFrontCamberAdjustment = value;
				// The two sides mirror each other: value 2 tilts the left by -2 degrees and the
				// right by 2 around z, and shifts each outward by 0.006.
				FLCamberTransform.localEulerAngles = new Vector3(0,0,-value);
				FLCamberTransform.localPosition = new Vector3(-value*0.003f,0,0);
				FRCamberTransform.localEulerAngles = new Vector3(0,0,value);
				FRCamberTransform.localPosition = new Vector3(value*0.003f,0,0);
				SetupTunings();
			}
		}
	}
	
	public float RearCamberAdjustment
	{
		get
		{
			if(RRCamberTransform!=null)
				return mRearCamberAdjustment;
			return 0f;
		}
		set
		{
			if(RLCamberTransform!=null && RRCamberTransform!=null)
			{
				mRearCamberAdjustment = value;
				RLCamberTransform.localEulerAngles = new Vector3(0,0,-value);
				RLCamberTransform.localPosition = new Vector3(-value*0.003f,0,0);
				RRCamberTransform.localEulerAngles = new Vector3(0,0,value);
				RRCamberTransform.localPosition = new Vector3(value*0.003f,0,0);
				SetupTunings();
			}
		}
	}
	
	
	public Color RimColor
	{
		set
		{
			// Per-renderer colouring needs at least four rim renderers; with fewer, only
			// RimMaterial is tinted, if it is set.
			if (RimRenderers != null && RimRenderers.Length >= 4)
			{
				foreach(MeshRenderer renderer in RimRenderers)
				{
					// In the garage the shared material is changed, which affects every renderer
					// using it; elsewhere renderer.material gives each renderer its own copy.
					if(Config.GameUtils.IsGarageScene())
						renderer.sharedMaterial.color = value;
					else
						renderer.material.color = value;
				}
			}
			else if (RimMaterial != null)
			{
				RimMaterial.color = value;
			}
		}
	}
	
	public Color BodyColor
	{
		set
		{
			// One body renderer is enough for the per-renderer path; with none, BodyMaterial is
			// tinted instead.
			if (BodyRenderers != null && BodyRenderers.Length >= 1)
			{
				foreach(MeshRenderer renderer in BodyRenderers)
				{
					if(Config.GameUtils.IsGarageScene())
						renderer.sharedMaterial.color = value;
					else
						renderer.material.color = value;
					
				}
			}
			else if (BodyMaterial != null) 
			{
				BodyMaterial.color = value;
			}
		}
	}
	
	public Vector2 BodyColorThumbPosition_
	{
		get
		{
			return BodyColorThumbPosition;
		}
		set
		{
			BodyColorThumbPosition = value;
			// The value is also written into the info kept by Load, so Load must have run first.
			mVehicleInfo.BodyColorThumbPos = value;
		}
	}
	
	public Vector2 RimColorThumbPosition_
	{
		get
		{
			return RimColorThumbPosition;
		}
		set
		{
			RimColorThumbPosition = value;
			mVehicleInfo.RimColorThumbPos = value;
		}
	}
	
	public string Plate
	{
		get
		{
			// Reads only the first label, so at least one label must be assigned.
			return Plates[0].text;
		}
		set
		{
			foreach(UILabel plate in Plates)
				plate.text = value;
		}
	}
	
	/// <summary>
	/// Writes back what Load reads, but the colours, which can't be read here.
	/// </summary>
	public void Save(PlayerData.VehicleInfo aVehicleInfo)
	{
		// Camber is read through getters that return 0 when a transform is missing, so such a
		// vehicle saves zero camber.
		aVehicleInfo.EngineUpgrade = EngineUpgrade;
		aVehicleInfo.BrakeUpgrade = BrakeUpgrade;
		aVehicleInfo.HandlingUpgrade = HandlingUpgrade;
		// The final drive shortness is stored in the GearRatios field.
		aVehicleInfo.GearRatios = FinalDriveAdjustment;
		aVehicleInfo.RideHeight = RideHeightAdjusment;
		aVehicleInfo.FrontCamber = FrontCamberAdjustment;
		aVehicleInfo.RearCamber = RearCamberAdjustment;
		aVehicleInfo.Plate = Plate;
		aVehicleInfo.BodyColorThumbPos = BodyColorThumbPosition;
		aVehicleInfo.RimColorThumbPos = RimColorThumbPosition;
	}
	
	/// <summary>
	/// Applies a stored setup through the property setters, so transforms move and tunings are
	/// recomputed; colours are applied only when withColor is true.
	/// </summary>
	public void Load(PlayerData.VehicleInfo aVehicleInfo, bool withColor = false)
	{
		
		// Stored first so that later thumb position setters can write into it.
		mVehicleInfo = aVehicleInfo;
		EngineUpgrade = aVehicleInfo.EngineUpgrade;
		BrakeUpgrade = aVehicleInfo.BrakeUpgrade;
		HandlingUpgrade = aVehicleInfo.HandlingUpgrade;
		
		FinalDriveAdjustment = aVehicleInfo.GearRatios;
		// Each of these three setters calls SetupTunings, and the result after the last one
		// reflects all three values.
		RideHeightAdjusment = aVehicleInfo.RideHeight;
		FrontCamberAdjustment = aVehicleInfo.FrontCamber;
		RearCamberAdjustment = aVehicleInfo.RearCamber;
		Plate = aVehicleInfo.Plate;
		
		if(withColor)
		{
			BodyColor = aVehicleInfo.BodyColor;
			RimColor = aVehicleInfo.RimColor;
		}
		
		// These are set on the fields directly, so nothing is written back into the info.
		BodyColorThumbPosition = aVehicleInfo.BodyColorThumbPos;
		RimColorThumbPosition = aVehicleInfo.RimColorThumbPos;
	}
}
