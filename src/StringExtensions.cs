/*
 * String helpers for Unity rich-text colour tags, filling format strings, and parsing enums.
 */
using UnityEngine;
using System;

public static class StringExtensions
{
    public static string Color(this string value, Color color)
    {
		// Convert color to a string to ensure alpha channel is properly included
        var colorString = "#" + ColorUtility.ToHtmlStringRGBA(color);
        return value.Color(colorString);
    }

    public static string Color(this string value, string colorString)
    {
        return string.Format("<color=\"{0}\">{1}</color>", colorString, value);
    }

    public static string FormatInstance(this string value, params object[] args)
    {
        return string.Format(value, args);
    }

    /// <summary>
    /// Enum.Parse here is case-sensitive and also accepts numeric text; any failure logs a warning
    /// and returns default(T), the enum's zero value.
    /// </summary>
    public static T TryParseEnum<T>(this string value)
    {
        T result = default(T);

        try
        {
            result = (T)Enum.Parse(typeof(T), value);
        }
        catch
        {
            Log.Warning("Could not parse value: " + value + " to type: " + typeof(T));
        }

        return result;
    }
}
