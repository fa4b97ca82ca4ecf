/*
 * Contracts for dry weather flow variation tables: a value set that supports batched
 * initialization, and columns that carry a data source type.
 */
using System.ComponentModel;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Values of dry weather day variation.
    /// </summary>
    internal interface IDryWeatherFlowVariationValues : IAbstractTableValues, ISupportInitialize
    {
        /// <summary>
        /// Returns a value at a row index, formatted according to the given column.
        /// </summary>
        object GetFormattedValue(int index, IDryWeatherFlowVariationColumn column);
    }

    internal interface IDryWeatherFlowVariationColumn : IFogSpecialObjectTableColumn
    {
        /// <summary>
        /// The kind of value this column shows.
        /// </summary>
        He7DryWeatherFlowVariationDataSourceType DataSourceType { get; }
    }
}
