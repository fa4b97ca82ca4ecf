/*
 * Declares a named 2D simulation parameter. It refers by name to a 2D model, an Extran parameter
 * set and a rain series, and it holds a result directory. The start and report times, the minimum
 * water level and the boolean flags are nullable.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Simulation2D : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        String Name { get; set; }

        String Model2DName { get; set; }

        String Result2DDirectory { get; set; }

        String ExtranParameterSet { get; set; }

        Nullable<DateTime> SimulationStart { get; set; }

        Nullable<DateTime> ReportStart { get; set; }

        Nullable<DateTime> ReportEnd { get; set; }

        Nullable<double> MinimumWaterlevel { get; set; }

        String Comment { get; set; }

        /// <summary>
        /// Each of these output and start flags is a nullable bool, so unset is distinct from
        /// false.
        /// </summary>
        bool? Start2DLater { get; set; }

        bool? RelativeElevationAtOutlets { get; set; }

        bool? OutputTimestepsActive { get; set; }

        bool? OutputVelocity { get; set; }

        bool? OutputVelocityTimesteps { get; set; }
        
        /// <summary>
        /// OutputTimestep is a required TimeSpan, unlike the nullable flags above it.
        /// </summary>
        TimeSpan OutputTimestep { get; set; }

        string RainSeriesName { get; set; }
    }
}
