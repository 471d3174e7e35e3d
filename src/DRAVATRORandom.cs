/*
 * Both classes give integers from a fixed weight table, not a generator: each Range call reads the
 * next weight as a percentage of the span and wraps to the start at the end. Each class keeps its
 * own static cursor.
 */
using UnityEngine;

public class ObviousRandomVehiclePositions
{
	private static float[] mWeights = new float[]{50, 35, 80, 15, 30, 85, 20, 60, 100, 5, 45, 70, 95, 55, 10, 25, 0, 65, 90, 75, 40};
	private static int mID = 0;
	
	public ObviousRandomVehiclePositions()
	{
	}
	
	/// <summary>
	/// to is exclusive: Range(0, 11) spans 0 to 10, and a weight of 50 gives 5. A span under 1
	/// returns from without moving the cursor.
	/// </summary>
	public static int Range(int from, int to)
	{
		to--;
		float span = to - from;
		if (span < 1)
		{
			return from;
		}
		float weight = mWeights[mID];
		mID++;
		if (mID >= mWeights.Length)
		{
			mID = 0;
		}
		float result = from + span * (weight / 100.0f);
		return Mathf.RoundToInt(result);
	}
	
	public static void Seed(int seed)
	{
		mID = seed % mWeights.Length;
	}
}

public class ObviousRandomRoadSequence
{
	private static float[] msWeights = new float[]{50, 35, 80, 15, 30, 85, 20, 60, 100, 5, 45, 70, 95, 55, 10, 25, 0, 65, 90, 75, 40};
	private static int msID = 0;
	
	public ObviousRandomRoadSequence()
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
