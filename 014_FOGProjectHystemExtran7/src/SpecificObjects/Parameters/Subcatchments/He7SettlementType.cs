/*
 * Wraps one stored row as a settlement type parameter record. Each property reads its value from
 * the row and writes it back through SetRowValue, naming the column explicitly. The item's
 * identifier is its Name, so renaming an item rewrites that column. On construction, a missing or
 * zero hours-per-day value is replaced with 24.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    /// <inheritdoc cref="IHe7SettlementType" />
    internal class He7SettlementType : He7Parameter, IHe7SettlementType
    {
        #region Constructors

        /// <inheritdoc />
        public He7SettlementType(IFogRow row) : base(row)
        {
            // Both null and 0 count as unset and become 24 through the property setter; for
            // example, a stored 12 stays 12, while a stored 0 becomes 24.
            if (AverageHoursPerDayUse == null || AverageHoursPerDayUse == 0)
                AverageHoursPerDayUse = 24;
        }

        #endregion Constructors

        #region Parameter Properties

        /// <inheritdoc />
        public string Name
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("Name", value, () => Name);
        }

        /// <inheritdoc />
        public string Remark
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("Remark", value, () => Remark);
        }

        /// <inheritdoc />
        public double? PopulationDensity
        {
            get => Row.GetNullableRowValue<double>();
            set => SetRowValue("PopulationDensity", value, () => PopulationDensity);
        }

        /// <inheritdoc />
        public double? WaterConsumption
        {
            get => Row.GetNullableRowValue<double>();
            set => SetRowValue("WaterConsumption", value, () => WaterConsumption);
        }

        /// <inheritdoc />
        public double? AverageHoursPerDayUse
        {
            // The property name differs from the stored column "AverageHourlyUsage", so the getter
            // and the setter both pass that column name explicitly.
            get => Row.GetNullableRowValue<double>("AverageHourlyUsage");
            set => SetRowValue("AverageHourlyUsage", value, () => AverageHoursPerDayUse);
        }

        /// <inheritdoc />
        public double? InfiltrationWater
        {
            get => Row.GetNullableRowValue<double>();
            set => SetRowValue("InfiltrationWater", value, () => InfiltrationWater);
        }

        /// <inheritdoc />
        public string DryWeatherFlowPatternId
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("DryWeatherFlowPatternId", value, () => DryWeatherFlowPatternId);
        }

        #endregion Parameter Properties

        /// <inheritdoc />
        public override string ID => Name;

        /// <inheritdoc />
        public override void AssignId(string newId)
        {
            // The identifier is the Name value, so assigning a new id writes it into the Name
            // column.
            Name = newId;
        }
    }
}
