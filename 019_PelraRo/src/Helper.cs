using System;

namespace PelraRo
{
	/// <summary>
	/// Checks for rain series.
	/// </summary>
	public static class Helper
	{
		/// <summary>
		/// A rain value may only start on the interval grid of the day: with 15 minutes 10:15 is
		/// allowed, 10:20 or 10:15:30 is not. An interval of 0 or less allows every time.
		/// </summary>
		public static bool CheckRegenbegin(DateTime dt, int iIntervall)
		{
			if (iIntervall <= 0)
			{
				return true;
			}
			TimeSpan tageszeit = dt.TimeOfDay;
			return tageszeit.Ticks % TimeSpan.FromMinutes(iIntervall).Ticks == 0;
		}
	}
}
