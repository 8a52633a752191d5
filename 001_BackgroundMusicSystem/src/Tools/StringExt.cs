/*
 * Adds a Truncate extension that cuts strings down to a maximum length.
 */
#region " Imports "
using System.Runtime.CompilerServices;
#endregion

namespace BackgroundMusicSystem.Tools;

public static class StringExt {
	public static string Truncate(this string value, int maxLength)
	{
		// Null and empty strings come back unchanged; for example, "abcdef" with maxLength 3 gives
		// "abc".
		if (string.IsNullOrEmpty(value))
			return value;
		return value.Length <= maxLength ? value : value.Substring(0, maxLength);
	}
} // StringExt
