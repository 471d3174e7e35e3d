/*
 * Switches groups of vehicle parts on and off for different views. The interior, exterior and hood
 * methods first hide every object in AllList and then show their own list, so only that group
 * stays visible. The multiplayer and garage methods change only their own list and leave other
 * objects as they are.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerVehiclePartEnabler : MonoBehaviour
{
	public List<GameObject> InterriorList;
	public List<GameObject> ExterriorList;
	public List<GameObject> HoodList;
	public List<GameObject> GarageDisableList;
	public List<GameObject> AllList;
	public List<GameObject> MultiplayerList;
	
	void Start ()
	{
	}
	
	void Update () {
	}
	public void SetInterriorEnabled()
	{
		// Null entries are skipped in every loop, so unassigned slots in a list are passed over.
		for(int i=0;i<AllList.Count; i++)
		{
			if(AllList[i]!=null)
				AllList[i].SetActive(false);
		}
		for(int i=0;i<InterriorList.Count; i++)
		{
			if(InterriorList[i]!=null)
				InterriorList[i].SetActive(true);
		}
	}
	public void SetExterriorEnabled()
	{
		for(int i=0;i<AllList.Count; i++)
		{
			if(AllList[i]!=null)
				AllList[i].SetActive(false);
		}
		for(int i=0;i<ExterriorList.Count; i++)
		{
			if(ExterriorList[i]!=null)
				ExterriorList[i].SetActive(true);
		}
	}
	public void SetMultiplayerExterriorEnabled(bool enabled)
	{
		for(int i=0;i<MultiplayerList.Count; i++)
		{
			if(MultiplayerList[i]!=null)
				MultiplayerList[i].SetActive(enabled);
		}
	}
	public void SetHoodEnabled()
	{
		for(int i=0;i<AllList.Count; i++)
		{
			if(AllList[i]!=null)
				AllList[i].SetActive(false);
		}
		for(int i=0;i<HoodList.Count; i++)
		{
			if(HoodList[i]!=null)
				HoodList[i].SetActive(true);
		}
	}

	public void SetGarageEnabled()
	{
		// This only hides objects; no method here turns them back on.
		for(int i=0;i<GarageDisableList.Count; i++)
		{
			if(GarageDisableList[i]!=null)
				GarageDisableList[i].SetActive(false);
		}
	}
}
