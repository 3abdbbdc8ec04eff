/*
 * Formats an int millisecond count as text through a TimeSpan Formatted extension.
 */
using System;

namespace Move
{
	public static class IntExtentions
	{
		public static string ToFormattedTime(this int millis)
		{
			return TimeSpan.FromMilliseconds(millis).Formatted();
		}
	}
}
