/*
 * Optional start and end times of a simulation result; either may be null.
 */
using System;

namespace FOG.Interfaces
{
	public interface IFogSimulationResultFileInterval
	{
		Nullable<DateTime> SimulationStart { get; set; }
		Nullable<DateTime> SimulationEnd { get; set; }
	}
}
