using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts a value in a labelled bucket.
/// </summary>
public static class NumberGroups
{
	/// <summary>The first key, in insertion order, whose upper bound is at least value; null when none.</summary>
	public static string Get(Dictionary<string, float> groups, float value)
	{
		foreach (KeyValuePair<string, float> group in groups)
			if (group.Value >= value)
				return group.Key;
		return null;
	}
}
