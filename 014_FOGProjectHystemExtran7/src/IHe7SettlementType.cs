/*
 * Declares a named, renamable settlement type parameter with a remark and nullable consumption,
 * population density, infiltration and daily-use values. It refers to a dry weather flow pattern
 * through an id string.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SettlementType : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        double? AverageHoursPerDayUse { get; set; }

        String DryWeatherFlowPatternId { get; set; }

        double? InfiltrationWater { get; set; }

        String Name { get; set; }

        String Remark { get; set; }

        double? PopulationDensity { get; set; }

        double? WaterConsumption { get; set; }
    }
}
