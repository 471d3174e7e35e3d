/*
 * Holds per-surface wheel grip settings in an ID-keyed table that Awake fills with three entries.
 * Callers look a surface up by ID through getWheelHitInfo, which must not run before Awake builds
 * the table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Longitudinal and lateral friction multipliers for one surface type, plus whether skid marks
/// apply.
/// </summary>
public class WheelHitInfo
{
	public int ID;
	public string Name;
	public float LonFrictionMultiplier;
	public float LatFrictionMultiplier;
	public bool SkidEnabled = false;
}

public class WheelHitInfoManager : DRAVATROSingleManager<WheelHitInfoManager>
{
	private Dictionary<int, WheelHitInfo> mWheelHitInfosByID;
			
	private void Awake()
	{
		WheelHitInfo lGravel = new WheelHitInfo();
		lGravel.ID = 23;
		lGravel.Name = "gravel";
		lGravel.LonFrictionMultiplier = 1f;
		lGravel.LatFrictionMultiplier = 1f;
		lGravel.SkidEnabled = false;
		
		WheelHitInfo lAsphalt = new WheelHitInfo();
		lAsphalt.ID = 24;
		lAsphalt.Name = "asphalt";
		lAsphalt.LonFrictionMultiplier = 1f;
		lAsphalt.LatFrictionMultiplier = 1.3f;
		lAsphalt.SkidEnabled = true;
		
		WheelHitInfo lMud = new WheelHitInfo();
		lMud.ID = 25;
		lMud.Name = "mud";
		lMud.LonFrictionMultiplier = 0.8f;
		lMud.LatFrictionMultiplier = 0.8f;
		lMud.SkidEnabled = false;
		
		mWheelHitInfosByID = new Dictionary<int, WheelHitInfo>();
		mWheelHitInfosByID.Add(lGravel.ID, lGravel);
		mWheelHitInfosByID.Add(lAsphalt.ID, lAsphalt);
		mWheelHitInfosByID.Add(lMud.ID, lMud);
	}
	
	public WheelHitInfo getWheelHitInfo(int id)
	{
		if (mWheelHitInfosByID.ContainsKey(id))
		{
			return mWheelHitInfosByID[id];
		}
		else
		{
			// Any unknown ID falls back to the gravel entry, which has both multipliers at 1 and
			// no skid.
			return mWheelHitInfosByID[23];
		}
	}
}
