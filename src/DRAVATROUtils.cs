using UnityEngine;

/// <summary>
/// Shared helpers: the log, time as text, the parts of a transform matrix, and loading a prefab.
/// </summary>
public class DRAVATROUtils : DRAVATROSingletone<DRAVATROUtils>
{
	public void Log(string aMessage)
	{
		Debug.Log(aMessage);
	}

	/// <summary>
	/// Whole seconds as "h:mm:ss"; hours do not wrap at a day, so 90061 gives "25:01:01".
	/// </summary>
	public string LongSecondsToTime_Hour(long aSeconds)
	{
		long lHours = aSeconds / 3600;
		long lMinutes = (aSeconds % 3600) / 60;
		long lSeconds = aSeconds % 60;
		return string.Format("{0}:{1:00}:{2:00}", lHours, lMinutes, lSeconds);
	}

	/// <summary>
	/// The translation, the last column of the matrix.
	/// </summary>
	public Vector3 GetPosition(Matrix4x4 aMatrix)
	{
		return new Vector3(aMatrix.m03, aMatrix.m13, aMatrix.m23);
	}

	/// <summary>
	/// The rotation that turns forward and up into the matrix's z and y columns; scale drops out.
	/// </summary>
	public Quaternion GetRotation(Matrix4x4 aMatrix)
	{
		Vector3 lForward = new Vector3(aMatrix.m02, aMatrix.m12, aMatrix.m22);
		Vector3 lUpwards = new Vector3(aMatrix.m01, aMatrix.m11, aMatrix.m21);
		return Quaternion.LookRotation(lForward, lUpwards);
	}

	/// <summary>
	/// The lengths of the x, y and z columns; a mirrored axis still comes out positive.
	/// </summary>
	public Vector3 GetScale(Matrix4x4 aMatrix)
	{
		return new Vector3(
			new Vector3(aMatrix.m00, aMatrix.m10, aMatrix.m20).magnitude,
			new Vector3(aMatrix.m01, aMatrix.m11, aMatrix.m21).magnitude,
			new Vector3(aMatrix.m02, aMatrix.m12, aMatrix.m22).magnitude);
	}

	/// <summary>
	/// A new instance of the prefab named aName, placed at aPosition and turned by the Euler angles
	/// aAngles.
	/// </summary>
	public GameObject LoadItem(string aName, Vector3 aPosition, Vector3 aAngles)
	{
		Object lPrefab = Resources.Load(aName);
		return Object.Instantiate(lPrefab, aPosition, Quaternion.Euler(aAngles)) as GameObject;
	}
}
