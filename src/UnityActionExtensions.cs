/*
 * Null-safe invoke for UnityAction and System.Action, plus the Weighted pair that WeightedRandom
 * reads.
 */
using UnityEngine;
using UnityEngine.Events;

public static class UnityActionExtensions
{
    public static void SafeInvoke(this UnityAction action)
    {
        if(action != null)
        {
            action();
        }
    }

    public static void SafeInvoke(this System.Action action)
    {
        action?.Invoke();
    }
}

/// <summary>
/// Pairs an item with an integer weight; the constructor takes the weight first.
/// </summary>
public class Weighted<T>
{
	public readonly T item;
	public readonly int weight;
	
	public Weighted(int weight, T item)
	{
		this.item = item;
		this.weight = weight;
	}
}
