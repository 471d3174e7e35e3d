/*
 * Evaluates a cubic Bezier curve at evenly spaced distances along its length rather than at evenly
 * spaced parameter values. The constructor samples the curve into a table of cumulative lengths.
 * point then maps a fraction of the total length back to a curve parameter before evaluating the
 * curve.
 */
using UnityEngine;

public class LTBezier
{
	public float length;

	private Vector3 a;
	private Vector3 aa;
	private Vector3 bb;
	private Vector3 cc;
	private float len;
	private float[] arcLengths;

	public LTBezier(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision)
	{
		this.a = a;
		// These are power-basis coefficients, so bezierPoint can evaluate the curve in Horner form
		// with a as the constant term.
		this.aa = -a + 3f * (b - c) + d;
		this.bb = 3f * (a + c) - 6f * b;
		this.cc = 3f * (b - a);
		len = 1f / precision;
		arcLengths = new float[(int)len + 1];
		arcLengths [0] = 0f;
		Vector3 previousPoint = a;
		float totalLength = 0f;
		int i = 1;
		while (i <= len) {
			Vector3 currentPoint = bezierPoint (i * precision);
			totalLength += (previousPoint - currentPoint).magnitude;
			arcLengths [i] = totalLength;
			previousPoint = currentPoint;
			i++;
		}
		length = totalLength;
	}

	private float map(float u){
		float targetLength = u * this.arcLengths [(int)this.len];
		int low = 0;
		int high = (int)this.len;
		int index = 0;
		while (low < high) {
			index = low + (int)((high - low) / 2f);
			if (this.arcLengths [index] < targetLength) {
				low = index + 1;
			}else{
				high = index;
			}
		}
		if (this.arcLengths [index] > targetLength) {
			index--;
		}
		if (index < 0) {
			index = 0;
		}
		// Interpolates linearly between the two samples that bracket the target length. For
		// example, with len 10, index 3 and a target halfway between entries 3 and 4, the
		// parameter is 3.5 / 10 = 0.35.
		return (index + (targetLength - this.arcLengths [index]) / (this.arcLengths [index + 1] - this.arcLengths [index])) / this.len;
	}

	private Vector3 bezierPoint(float t){
		return ((this.aa * t + this.bb) * t + this.cc) * t + this.a;
	}

	public Vector3 point(float t){
		return this.bezierPoint (this.map (t));
	}
}
