/*
 * Formats a long millisecond count as text through a TimeSpan Formatted extension.
 */
using System;

namespace Move
{
	public static class LongExtentions
	{
		public static string ToFormattedTime(this long millis)
		{
			return TimeSpan.FromMilliseconds(millis).Formatted();
		}
	}
}
