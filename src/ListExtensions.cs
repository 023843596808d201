/*
 * Extension methods over sequences and lists, sharing one static System.Random for every random
 * helper. Map and Where build a new List at once, so the function or filter runs for each item
 * when the method is called, not when the result is enumerated. First, Any and Last treat null
 * input as empty and return default or false instead of throwing.
 */
using System;
using System.Collections.Generic;

public static class ListExtensions
{
	private static System.Random rng = new System.Random();
	
	public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
    {
		foreach (var item in list) {
            action(item);
        }
    }
	
	public static IEnumerable<O> Map<I, O>(this IEnumerable<I> list, Func<I, O> func)
	{
		var result = new List<O>();
		
		foreach (var item in list) {
            result.Add(func(item));
        }
		
		return result;
	}
	
	/// <summary>
	/// Sums the weights, rolls an integer in [0, total) and walks the items, subtracting each
	/// weight until the roll lands inside one. Example: weights 3 and 1 give total 4; rolls 0 to 2
	/// pick the first, and roll 3 drops to 0 after subtracting 3, which picks the second. The
	/// sequence is enumerated twice, so it must yield the same items both times; an empty list, or
	/// all weights zero (roll 0 never below 0), returns default(T).
	/// </summary>
	public static T WeightedRandom<T>(this IEnumerable<Weighted<T>> list)
	{
		var totalWeight = 0;
		
		foreach (var item in list) {
			totalWeight += item.weight;
		}
		
		int roll = rng.Next(totalWeight);
		
		foreach (var item in list) {
			if (roll < item.weight) {
				return item.item;
			}
			roll -= item.weight;
		}
		
		return default(T);
	}
	
	public static System.Collections.Generic.IList<O> Map<I, O>(this System.Collections.Generic.IList<I> list, Func<I, O> func)
	{
		var result = new List<O>();
		
		for (int i = 0; i < list.Count; i++)
		{
            result.Add(func(list[i]));
        }
		
		return result;
	}
	
	public static int Sum(this IEnumerable<int> list)
	{
		int result = 0;
		
		foreach (var item in list)
		{
			result += item;
		}
		
		return result;
	}
	
	public static IEnumerable<O> Where<O>(this IEnumerable<O> list, Func<O, bool> func)
	{
		var result = new List<O>();
		
		foreach(var item in list)
		{
			if(func(item))
			{
				result.Add(item);
			}
		}
		
		return result;
	}

	/// <summary>
	/// Reads only the first element through the enumerator; null or empty input gives default(T).
	/// </summary>
	public static T First<T>(this IEnumerable<T> enumerable)
	{
		if (enumerable == null)
		{
			return default(T);
		}

		using (var enumerator = enumerable.GetEnumerator())
		{
			if (enumerator.MoveNext())
			{
				return enumerator.Current;
			}
		}

		return default(T);
	}

	public static T First<T>(this IEnumerable<T> enumerable, Func<T, bool> filter)
	{
	    if (enumerable == null) { return default(T); }
	    
		foreach (T item in enumerable)
		{
			if (filter(item))
			{
				return item;
			}
		}

		return default(T);
	}
	
	public static bool Any<T>(this IEnumerable<T> enumerable, Func<T, bool> filter)
	{
	    if (enumerable == null) { return false; }

		foreach (T item in enumerable)
		{
			if (filter(item))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// An empty sequence returns float.MaxValue, since no value ever replaces the starting point.
	/// </summary>
	public static float Min<T>(this IEnumerable<T> enumerable, Func<T, float> valueGetter)
	{
		float min = float.MaxValue;

		foreach (var item in enumerable)
		{
			// Get the value from the lambda
			var value = valueGetter(item);

			if (value < min)
			{
				min = value;
			}
		}

		return min;
	}

	/// <summary>
	/// An empty sequence returns float.MinValue, the most negative float.
	/// </summary>
	public static float Max<T>(this IEnumerable<T> enumerable, Func<T, float> valueGetter)
	{
		float max = float.MinValue;

		foreach (var item in enumerable)
		{
			// Get the value from the lambda
			var value = valueGetter(item);

			if (value > max)
			{
				max = value;
			}
		}

		return max;
	}

	public static T Last<T>(this T[] array)
	{
		if (array == null || array.Length == 0)
		{
			return default(T);
		}

		return array[array.Length - 1];
	}
	public static T Last<T>(this IList<T> list)
	{
		if(list == null || list.Count == 0)
		{
			return default(T);
		}
		
		return list[list.Count - 1];
	}

	/// <summary>
	/// Copies into a new List first, so the array does not change if the source later does.
	/// </summary>
	public static T[] ToArray<T>(this IEnumerable<T> list)
	{
		var newList = new List<T>(list);
		return newList.ToArray();
	}

	/// <summary>
	/// Fisher–Yates shuffle in place: going backward from the end, swaps each position n with a
	/// random index in [0, n].
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{  
		int n = list.Count;
		while (n > 1)
		{
			n--;
			int k = rng.Next(n + 1);
			T value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}

	/// <summary>
	/// Shuffles the caller's own list in place, then copies the first num items; num above Count is
	/// clamped, so asking for 5 from 3 returns all 3, and a num of zero or less returns an empty
	/// list.
	/// </summary>
	public static List<T> PickRandom<T>(this List<T> list, int num)
	{
		if(list == null)
		{
			throw new NullReferenceException("Cannot pick random elements from null");
		}

		List<T> randomPick = new List<T>();

		list.Shuffle();
		
		num = Math.Min(num, list.Count); 
		
		for (int i = 0; i < num; i++)
		{
			randomPick.Add(list[i]);
		}

		return randomPick;
	}

	/// <summary>
	/// Also reorders the caller's list; an empty list yields default(T) through First.
	/// </summary>
	public static T PickRandom<T>(this List<T> list)
	{
		if(list == null)
		{
			throw new NullReferenceException("Cannot pick random elements from null");
		}

		list.Shuffle();
		return list.First();
	}
}
