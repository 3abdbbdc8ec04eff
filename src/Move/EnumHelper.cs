/*
 * Parses a string into a member of enum type T by name, ignoring case. Enum.Parse throws when no
 * member matches.
 */
using System;

namespace Move
{
	public static class EnumHelper
	{
		public static T ParseEnum<T>(string value)
		{
			return (T) Enum.Parse(typeof(T), value, ignoreCase: true);
		}
	}
}
