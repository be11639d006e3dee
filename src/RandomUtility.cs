/*
 * Random helpers built on UnityEngine.Random: vectors, colours, booleans, uniform and weighted
 * picks from collections, and alphanumeric strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class RandomUtility
{
	/// <summary>
	/// Each component lies in [-1, 1] before the whole vector is multiplied by scale.
	/// </summary>
	public static Vector3	RandVector3		 		(float scale = 1) { return new Vector3(RandomMinusToPositive(), RandomMinusToPositive(), RandomMinusToPositive()) * scale; }
	public static float		RandomMinusToPositive	(float scale = 1) { return (UnityEngine.Random.value * 2 - 1f) * scale; }
	public static Color		RandColor				() { return new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value); }
	/// <summary>
	/// Integer Random.Range excludes its maximum, so each channel is 0 or 1 and the result is one
	/// of eight colours, black and white included.
	/// </summary>
	public static Color		RandColorSolid			() { return new Color(UnityEngine.Random.Range(0, 2), UnityEngine.Random.Range(0, 2), UnityEngine.Random.Range(0, 2)); }

	public static T Rand<T>(this IEnumerable<T> collection)
	{ 
		// Arrays are used as they are; any other sequence is copied into a new array once.
		var array = collection as T[] ?? collection.ToArray ();
		return array[UnityEngine.Random.Range(0, array.Length)];
	}
	
	/// <summary>
	/// Weighted pick: choice is uniform in [0, total) and the first item whose running sum reaches
	/// it wins. Example with weights 1 and 3: total 4, choice 2.5, running sums 1 then 4, so the
	/// second item is returned, about three times in four.
	/// </summary>
	public static T Rand<T>(this IEnumerable<T> collection, Func<T, float> chance)
	{
		var array = collection as T[] ?? collection.ToArray ();
		
		switch (array.Length) 
		{
		case 0:
			// An empty collection yields default(T) and a single item is returned without calling
			// chance.
			return default(T);
			
		case 1:
			return array[0];
		}

		float totalChance = 0;

		foreach (var i in array) 
		{
			totalChance += chance(i);
		}

		float choice = UnityEngine.Random.Range (0f, totalChance);

		totalChance = 0;

		foreach (var i in array) 
		{
			totalChance += chance(i);
			if (totalChance >= choice)
				return i;
		}

		throw new InvalidOperationException ("Should not be able to reach here.");
	}
	
	public static bool RandBool ()
	{
		return UnityEngine.Random.value > .5f;
	}

	public static string RandomAlphaNumericString (int length = 12)
	{
		string str = string.Empty;

		while (str.Length < length) {
			// GetRandomFileName gives an 8.3 name of lowercase letters and digits; without the dot
			// that is 11 characters, so length 12 takes two names (22 characters) cut to the first
			// 12.
			str += Path.GetRandomFileName().Replace (".", string.Empty);
		}

		return str.Substring (0, length);
	}
}
