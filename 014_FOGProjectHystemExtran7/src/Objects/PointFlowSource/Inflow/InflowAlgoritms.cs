/*
 * Turns a point flow source into a configured inflow algorithm chosen by its Source attribute,
 * reading the same inputs from a row buffer, an object or a group-edited object. Algorithms are
 * cached one per type, so every call for a given source type refills and returns the same
 * instance. A caller must therefore run Calculate before asking for another algorithm of that
 * type. An unset Source counts as Persons and an unset Factor counts as 0.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

internal class InflowAlgoritms
{
    #region fields

    /// <summary>
    /// Cache holding one algorithm instance per concrete type; GetOrCreateAlgorithm fills it on
    /// demand and it is never emptied.
    /// </summary>
    private readonly Dictionary<System.Type, InflowAlgorithm> m_algorithms = new();

    #endregion

    public InflowAlgoritms(IFogStructure structure)
    {
        Structure = structure;
    }

    private IFogStructure Structure { get; set; }

    #region public

    /// <summary>
    /// Reads each value through the element from the feature buffer. Every input of the chosen
    /// algorithm is overwritten, null values included, so nothing from an earlier call for the same
    /// type survives. Only this overload reads TimePatternId.
    /// </summary>
    public InflowAlgorithm CreateAlgorithm(IFogElement pointSourceElement, IRowBuffer featureBuffer)
    {
        // An unset Source falls back to Persons, so a source with no type still gets the persons
        // calculation.
        var sourceType = pointSourceElement
                             .GetNullableRowValue<He7PointSourceSourceType>(featureBuffer, "Source")
                         ?? He7PointSourceSourceType.Persons;
        // Factor is passed to the algorithm unchanged, and each algorithm copies it into its
        // result without applying it.
        var factor = pointSourceElement.GetNullableRowValue<double>(featureBuffer, "Factor") ?? 0;

        switch (sourceType)
        {
            case He7PointSourceSourceType.Direct:
            {
                // Inflow and Infiltration may be null here; the algorithm then uses 0 for the
                // inflow and adds no infiltration.
                var algorithm = GetOrCreateAlgorithm<DirectInflowAlgorithm>();
                algorithm.Inflow =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "InflowDirect");
                algorithm.Infiltration =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.FreshWaterConsumption:
            {
                // Consumption, accounting period and deduction must all be non-null for this
                // algorithm to yield any direct inflow.
                var algorithm = GetOrCreateAlgorithm<FreshWaterInflowAlgorithm>();
                algorithm.AccountingPeriod =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "AccountingPeriod");
                algorithm.Deduction =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "Deduction");
                algorithm.FreshWaterConsumption = pointSourceElement
                    .GetNullableRowValue<double>(featureBuffer, "FreshwaterConsumption");
                algorithm.Infiltration = pointSourceElement
                    .GetNullableRowValue<double>(featureBuffer, "InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.Persons:
            {
                // Population and consumption both need values for any inflow, and HourlyUse
                // matters only when there is no time pattern.
                var algorithm = GetOrCreateAlgorithm<PersonsInflowAlgorithm>();
                algorithm.Consumption =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "WaterConsumption");
                algorithm.HourlyUse =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "AverageHourlyUse");
                algorithm.Infiltration =
                    pointSourceElement.GetNullableRowValue<double>(featureBuffer, "InfiltrationWater");
                algorithm.Population = pointSourceElement.GetNullableRowValue<double>(featureBuffer, "Persons");
                var pattern = pointSourceElement
                    .GetRowValue<string>(featureBuffer, "TimePatternId");
                // When a pattern ID is present, the Persons algorithm keeps the plain average and
                // skips the 24/HourlyUse scaling.
                algorithm.HasTimePattern = !string.IsNullOrEmpty(pattern);
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.MeasurementData:
            {
                // Measurement data takes no inputs beyond the factor, and its algorithm returns
                // zero inflow.
                var algorithm = GetOrCreateAlgorithm<MeasurementDataInflowAlgorith>();
                algorithm.Factor = factor;
                return algorithm;
            }
            default:
                // Reached only for a Source value outside the four handled members.
                throw new System.ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Same mapping as the row-buffer overload, but the attributes are read directly from the
    /// object.
    /// </summary>
    public InflowAlgorithm CreateAlgorithm(IFogObject pointSourceObject)
    {
        var sourceType = pointSourceObject
                             .GetNullableValue<He7PointSourceSourceType>("Source") ??
                         He7PointSourceSourceType.Persons;
        // As in the other overloads, an unset Factor becomes 0.
        var factor = pointSourceObject.GetNullableValue<double>("Factor") ?? 0;

        switch (sourceType)
        {
            case He7PointSourceSourceType.Direct:
            {
                var algorithm = GetOrCreateAlgorithm<DirectInflowAlgorithm>();
                algorithm.Inflow = pointSourceObject.GetNullableValue<double>("InflowDirect");
                algorithm.Infiltration = pointSourceObject.GetNullableValue<double>("InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.FreshWaterConsumption:
            {
                var algorithm = GetOrCreateAlgorithm<FreshWaterInflowAlgorithm>();
                algorithm.AccountingPeriod =
                    pointSourceObject.GetNullableValue<double>("AccountingPeriod");
                algorithm.Deduction = pointSourceObject.GetNullableValue<double>("Deduction");
                algorithm.FreshWaterConsumption = pointSourceObject
                    .GetNullableValue<double>("FreshwaterConsumption");
                algorithm.Infiltration = pointSourceObject
                    .GetNullableValue<double>("InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.Persons:
            {
                var algorithm = GetOrCreateAlgorithm<PersonsInflowAlgorithm>();
                algorithm.Consumption =
                    pointSourceObject.GetNullableValue<double>("WaterConsumption");
                algorithm.HourlyUse =
                    pointSourceObject.GetNullableValue<double>("AverageHourlyUse");
                algorithm.Infiltration =
                    pointSourceObject.GetNullableValue<double>("InfiltrationWater");
                algorithm.Population = pointSourceObject.GetNullableValue<double>("Persons");
                // The time pattern is not read here, so HasTimePattern is reset on the shared
                // instance.
                algorithm.HasTimePattern = false;
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.MeasurementData:
            {
                var algorithm = GetOrCreateAlgorithm<MeasurementDataInflowAlgorith>();
                algorithm.Factor = factor;
                return algorithm;
            }
            default:
                throw new System.ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Same mapping again for a group-edited object, whose GetNullableValue supplies every input.
    /// </summary>
    public InflowAlgorithm CreateAlgorithm(IFogGroupEditedObject pointSourceObject)
    {
        var sourceType = pointSourceObject
                             .GetNullableValue<He7PointSourceSourceType>("Source") ??
                         He7PointSourceSourceType.Persons;
        // An unset Source or Factor falls back to Persons and 0, as in the other overloads.
        var factor = pointSourceObject.GetNullableValue<double>("Factor") ?? 0;

        switch (sourceType)
        {
            case He7PointSourceSourceType.Direct:
            {
                var algorithm = GetOrCreateAlgorithm<DirectInflowAlgorithm>();
                algorithm.Inflow = pointSourceObject.GetNullableValue<double>("InflowDirect");
                algorithm.Infiltration = pointSourceObject.GetNullableValue<double>("InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.FreshWaterConsumption:
            {
                var algorithm = GetOrCreateAlgorithm<FreshWaterInflowAlgorithm>();
                algorithm.AccountingPeriod =
                    pointSourceObject.GetNullableValue<double>("AccountingPeriod");
                algorithm.Deduction = pointSourceObject.GetNullableValue<double>("Deduction");
                algorithm.FreshWaterConsumption = pointSourceObject
                    .GetNullableValue<double>("FreshwaterConsumption");
                algorithm.Infiltration = pointSourceObject
                    .GetNullableValue<double>("InfiltrationWater");
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.Persons:
            {
                var algorithm = GetOrCreateAlgorithm<PersonsInflowAlgorithm>();
                algorithm.Consumption =
                    pointSourceObject.GetNullableValue<double>("WaterConsumption");
                algorithm.HourlyUse =
                    pointSourceObject.GetNullableValue<double>("AverageHourlyUse");
                algorithm.Infiltration =
                    pointSourceObject.GetNullableValue<double>("InfiltrationWater");
                algorithm.Population = pointSourceObject.GetNullableValue<double>("Persons");
                // The time pattern is not read here either, so HasTimePattern is reset on the
                // shared instance.
                algorithm.HasTimePattern = false;
                algorithm.Factor = factor;
                return algorithm;
            }
            case He7PointSourceSourceType.MeasurementData:
            {
                var algorithm = GetOrCreateAlgorithm<MeasurementDataInflowAlgorith>();
                algorithm.Factor = factor;
                return algorithm;
            }
            default:
                throw new System.ArgumentOutOfRangeException();
        }
    }

    #endregion

    #region private

    /// <summary>
    /// Returns the cached instance for T, creating and storing one on first use. The cast back to T
    /// holds because each entry is stored under its own type key.
    /// </summary>
    private T GetOrCreateAlgorithm<T>()
        where T : InflowAlgorithm, new()
    {
        InflowAlgorithm algorithm;
        if (m_algorithms.TryGetValue(typeof(T), out algorithm))
        {
            return (T)algorithm;
        }
        return (T)(m_algorithms[typeof(T)] = new T());
    }

    #endregion
}
