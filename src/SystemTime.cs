/*
 * Supplies the current UTC time, or a fixed time once Freeze has captured it.
 */
using System;

public static class SystemTime {
	private static DateTime? frozenTime = null;
    public static DateTime Now {
        get { return frozenTime ?? DateTime.Now.ToUniversalTime(); }
    }
	/// <summary>
	/// Freezing again keeps the first frozen value, because Now already returns it.
	/// </summary>
	public static void Freeze() {frozenTime = Now;}
}
