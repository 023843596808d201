/*
 * Formats an integer with group separators and no decimals, e.g. 1234567 as 1,234,567 under an
 * English culture.
 */
using UnityEngine;

public static class TextFormatter
{
	public static string Commas(int count)
	{
		return string.Format("{0:n0}", count);
	}
}
