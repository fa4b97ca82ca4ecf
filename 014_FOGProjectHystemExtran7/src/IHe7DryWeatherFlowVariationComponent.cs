/*
 * One variation seen as a table of double key-value pairs. It joins the variation settings,
 * formatted table values and enumeration. Values are read and written by row index and column. A
 * checksum can be calculated alongside the stored ReferenceChecksum, and Changed reports factor
 * changes.
 */
namespace FOG.Project.HystemExtran7
{
    using System;
    using System.Collections.Generic;

    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;

    internal interface IHe7DryWeatherFlowVariationComponent : IHe7DryWeatherFlowVariation, IHe7DryWeatherFlowVariationValues, IEnumerable<KeyValuePair<double, double>>
    {
        #region Properties

        double ReferenceChecksum { get; }

        bool IsValid { get; }

        /// <summary>
        /// Redeclared with new, so callers holding this interface type bind to this indexer, which
        /// returns a key-value pair.
        /// </summary>
        new KeyValuePair<double, double> this[int index] { get; }

        #endregion Properties

        #region Methods

        double CalculateChecksum();

        /// <summary>
        /// Reads and writes by row index and column, the same addressing that GetFormattedValue
        /// uses.
        /// </summary>
        double GetDoubleValue(int index, IFogSpecialObjectTableColumn column);

        void SetDoubleValue(int index, IFogSpecialObjectTableColumn column, double value);

        event EventHandler<He7DryWeatherFlowVariationFactorChangedEventArgs> Changed;

        #endregion Methods
    }
}
