/*
 * Colour-tagged Unity console logging, where every category except Warning goes through Write.
 * With enabled set to false, Write returns at once and only Warning messages reach the console.
 * When enabled, Write puts the calling class and method, taken from the stack trace, before the
 * message and wraps the text in a rich-text color tag.
 */
using UnityEngine;
using System;

public static class Log
{
	private static bool enabled = false;
	
	public static void Debug(object message, UnityEngine.Object context = null)
	{
		Write(message, "red", context);
	}

	public static void Warning(object message, UnityEngine.Object context = null)
	{
		UnityEngine.Debug.LogWarning(message, context);
	}

	public static void Error(object message, UnityEngine.Object context = null)
	{
		Write(message, "red", context);
	}

	public static void Controller(object message, UnityEngine.Object context = null)
	{
		Write(message, "green", context);
	}

	public static void Logic(object message, UnityEngine.Object context = null)
	{
		Write(message, "#007A74", context); // Dark Cyan
	}

	public static void View(object message, UnityEngine.Object context = null)
	{
		Write(message, "magenta", context);
	}

	private static void Write(object message, string colour, UnityEngine.Object context)
	{
		if (!enabled)
		{
			return;
		}

		string[] splitStack = Environment.StackTrace.Split(new[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);

		// 0 = Write, 1 = DoThing, 2 =DoOtherThing, 3 = MonoBehaviour.Coroutine, 4 = WhatActuallyCalledDoOtherThing
		string formattedStack = string.Empty;
		if (splitStack.Length > 3)
		{
			// Keeps the last two dotted parts of the method path on the fourth stack line; for "
			// at Game.Ui.Menu.Open()" the path starts three characters after "at" and ends before
			// "(", giving the prefix "<b>Menu.Open: </b>".
			string stackRecordToFormat = splitStack[3];
			int startOfMethod = stackRecordToFormat.IndexOf("at") + 3;
			int endOfMethodName = stackRecordToFormat.IndexOf('(');
			string methodPath = stackRecordToFormat.Substring(startOfMethod, endOfMethodName - startOfMethod);
			string[] parts = methodPath.Split(new [] {'.'}, StringSplitOptions.RemoveEmptyEntries);
			
			if (parts.Length > 1)
			{
				formattedStack = "<b>" + parts[parts.Length - 2] + "." + parts[parts.Length - 1] + ": </b>";
			}
		}

		UnityEngine.Debug.Log(FormatColour(formattedStack + message, colour), context);
	}

	private static string FormatColour(object message, string colour)
	{
		return string.Format("<color={0}>{1}</color>", colour, message);
	}

}
