/*
 * Gives integers from its own fixed weight table and static cursor. Range excludes to and returns
 * from plus the next weight as a percent of the span, wrapping at the table's end.
 */
using UnityEngine;

public class ObviousRandomVehicleID
{
	private static float[] msWeights = new float[]{50, 35, 80, 15, 30, 85, 20, 60, 100, 5, 45, 70, 95, 55, 10, 25, 0, 65, 90, 75, 40};
	private static int msID = 0;
	
	public ObviousRandomVehicleID()
	{
	}
	
	public static int Range(int from, int to)
	{
		to--;
		float span = to - from;
		if (span < 1)
		{
			return from;
		}
		float weight = msWeights[msID];
		msID++;
		if (msID >= msWeights.Length)
		{
			msID = 0;
		}
		float result = from + span * (weight / 100.0f);
		return Mathf.RoundToInt(result);
	}
	
	public static void Seed(int seed)
	{
		msID = seed % msWeights.Length;
	}
}
