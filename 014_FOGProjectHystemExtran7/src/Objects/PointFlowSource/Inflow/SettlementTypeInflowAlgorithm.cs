using System;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow
{
    /// <summary>
    /// Computes dry-weather inflow for a connection point from the parameters of its settlement
    /// type.
    /// </summary>
    internal class SettlementTypeInflowAlgorithm : InflowAlgorithm
    {
        public IFogStructure Structure { get; set; }

        public string SettlementTypeId { get; set; }

        public string ConnectionPointId { get; set; }

        public override InflowResults Calculate()
        {
            // The model flow comes back in m³/s and is multiplied by 1000 to give l/s.
            double modelQ = CalculateModelFlowForSettlementTypeSource(SettlementTypeId, ConnectionPointId);

            return new InflowResults(1000 * modelQ) { Factor = 1 };
        }

        /// <summary>
        /// The settlement type source is beeing calculated based on the input parameters
        /// and the total area of the connection point object.
        /// </summary>
        /// <param name="settlementTypeId">the input parameters of the settlement type source.</param>
        /// <returns>the new value of the discharge of the settlement type source in [l/s]</returns>
        private double CalculateModelFlowForSettlementTypeSource(string settlementTypeId, string connectionPointId)
        {
            var settlementType = GetSettlementType(settlementTypeId);

            // A missing settlement type, or a null or zero density, consumption or hours per day,
            // yields no flow. This also prevents division by zero.
            if (settlementType == null
                || !settlementType.PopulationDensity.HasValue || settlementType.PopulationDensity == 0
                || !settlementType.WaterConsumption.HasValue || settlementType.WaterConsumption == 0
                || !settlementType.AverageHoursPerDayUse.HasValue || settlementType.AverageHoursPerDayUse == 0)
            {
                return 0.0;
            }

            var totalArea = GetTotalAreaForConnectionPoint(connectionPointId);

            // Hours per day are capped at 24. Example: area 2, density 50, consumption 150 over 10
            // h gives 15000/36000000 ≈ 0.000417 m³/s.
            var averageHoursPerDayUse = Math.Min(settlementType.AverageHoursPerDayUse.Value, 24.0);
            var q = totalArea * settlementType.PopulationDensity.Value * settlementType.WaterConsumption.Value / (averageHoursPerDayUse * 3600 * 1000);

            // increase by infiltration
            return q * (1 + settlementType.InfiltrationWater.GetValueOrDefault() / 100.0);
        }

        #region query methods to get runtime objects

        /// <summary>
        /// This method queries the settlement type that is assigned to the given
        /// flow source.
        /// </summary>
        /// <param name="settlementTypeId">ID of the settlement type.</param>
        /// <returns>the settlemnt type</returns>
        private IHe7SettlementType GetSettlementType(string settlementTypeId)
        {
            // compatibility to older version: settlement type might not be connected to inflow definition yet
            if (settlementTypeId == null)
            {
                // Without a settlement type id no query is made.
                return null;
            }

            // The dataset is disposed right after the single item has been read.
            var set = new He7SettlementTypeDataset(Structure);
            set.LoadSingleItem(settlementTypeId);
            var settlementType = set.Items.FirstOrDefault();
            set.Dispose();

            return settlementType;
        }

        /// <summary>
        /// This method queries the total area value for the given connection point.
        /// This is the sum of the areas of the components.
        /// </summary>
        /// <param name="connectionPointId">ID of the connection point.</param>
        /// <returns>value found in the attribute table of the connection point layer.</returns>
        private double GetTotalAreaForConnectionPoint(string connectionPointId)
        {
            if (connectionPointId == null)
            {
                // Without a connection point id, or with no matching row, the area is 0, so the
                // flow is 0.
                return 0.0;
            }

            var conPointLayerDescription = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];

            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(conPointLayerDescription, true, false, 
                    StructureConstants.ConnectionPoints.CONNECTION_POINT_ID, He7StructureConstants.ConnectionPoints.TOTAL_AREA),
                FogQueryConstructor.FieldEquals(conPointLayerDescription, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID, connectionPointId));

            double value = GdbUtils.GetValuesFromTable<double>(conPointLayerDescription.ESRITable, queryFilter,
                conPointLayerDescription.Fields.FindESRIIndex(He7StructureConstants.ConnectionPoints.TOTAL_AREA), false).
                FirstOrDefault();

            return value;
        }
        #endregion // query method to get runtime objects
    }
}
