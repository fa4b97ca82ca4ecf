/*
 * Shared formatters that turn nullable values into row values: booleans become a short 1 or 0, or
 * null, and time spans become total minutes.
 */
using System;

namespace FOG.Project.Objects.Row
{
	public class StandardRowValueFormatters
	{
		public static readonly Func<bool?, object> POSITIVE_BOOLEAN_FORMATTER = v => v.HasValue && v.Value == true
			? (object)(short)1
			: v.HasValue && v.Value == false ? (object)(short)0 : null;

		/// <summary>
		/// Null gives 0.0 rather than null. For example, 90 seconds gives 1.5.
		/// </summary>
		public static readonly Func<TimeSpan?, object> TIMESPAN_TO_MINUTES = v => v.HasValue
			? v.Value.TotalMinutes
			: 0;
	}
}
