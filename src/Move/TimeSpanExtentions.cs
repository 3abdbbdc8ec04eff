/*
 * Formats a TimeSpan as minutes:seconds:hundredths, dropping hours, so 1 min 5.078 s gives
 * "01:05:07".
 */
using System;

namespace Move
{
	public static class TimeSpanExtentions
	{
		public static string Formatted(this TimeSpan timeSpan)
		{
			return $"{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}:" +
				$"{timeSpan.Milliseconds:D3}".Substring(0, 2);
		}
	}
}
