/*
 * Lists the simulation statistics that result tables take over, in four groups: manholes first,
 * then pipes, then inlets, then stormwater treatments. No values are assigned, so each member's
 * number is its position from 0, and inserting or reordering members renumbers every member after
 * it.
 */
namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The simulation statistics that the result tables take over for manholes, pipes, inlets and
    /// stormwater treatments.
    /// </summary>
    internal enum FOGHystemExtranEntryType
    {
        /// <summary>
        /// The manhole group runs from here to ManholeLzAverageOverflowVolume and covers maxima,
        /// durations, 2D exchange, dry weather and the Lz values.
        /// </summary>
        MaxManholeWaterLevel,
        MaxManholeOverflowVolume,
        ManholeOverflowDuration,
        ManholeFillingDuration,
        ManholeOverflowVolumeEnd,
        Runoff2D,
        Inflow2D,
        ManholeRunoff2DDirect,
        ManholeInflow2DDirect,
        Runoff2DNetMax,
        Runoff2DNetMin,
        ManholeDwfWaterlevel,
        /// <summary>
        /// The Lz entries mix frequencies, state classes, counts and volumes.
        /// </summary>
        ManholeLzFillingFrequency,
        ManholeLzOverflowFrequency,
        ManholeLzFloodingFrequency,
        ManholeLzStateClassOverflow,
        ManholeLzStateClassFlooding,
        ManholeLzAllowedOverflowFrequency,
        ManholeLzOverflowCount,
        ManholeLzEceedingAllowedOverflowCout,
        ManholeLzMaxOverflowVolume,
        ManholeLzAverageOverflowVolume,
        /// <summary>
        /// The pipe group covers maxima, dry weather flow, design values, indices and utilization.
        /// </summary>
        MaxPipeFlow,
        MaxPipeUpperWaterLevel,
        MaxPipeLowerWaterLevel,
        MaxPipeVelocity,
        PipeDwfFlow,
        PipeDwfVelocity,
        MaxPipeDwfUpperWaterLevel,
        MaxPipeDwfLowerWaterLevel,
        PipeDesignCapacity,
        PipeDesignVelocity,
        PipeStabilityIndex,
        PipeFroudeNumber,
        PipeLowerCapacityUtilization,
        PipeUpperCapacityUtilization,
        PipeTimeWithSedimentationPercent,
        PipeRunoffVolumeAtEnd,
        /// <summary>
        /// There are only two inlet entries, both direct 2D values.
        /// </summary>
        InletInflow2DDirect,
        InletRunoff2DDirect,
        /// <summary>
        /// The stormwater treatment entries close the enumeration.
        /// </summary>
        StormwaterTreatmentSurfaceRunoff,
        StormwaterTreatmentInfiltration,
        StormwaterTreatmentResidualVolume,
        StormwaterTreatmentMaxVolume,
        StormwaterTreatmentSewerRunoff,
        StormwaterTreatmentInflow
    }
}
