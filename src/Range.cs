/*
 * Serializable pair of floats holding a minimum and a maximum.
 */
using System;

[Serializable]
public class Range
{
	public float min;
	public float max;

	public Range() {}

	public Range(float min, float max)
	{
		this.min = min;
		this.max = max;
	}
}
