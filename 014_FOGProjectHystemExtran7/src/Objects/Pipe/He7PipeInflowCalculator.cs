/*
 * Computes a pipe's dry-weather inflow fields and writes them without validation. The
 * settlement-type part comes from the sanitary catchment area and the parameters of the pipe's
 * settlement type. The point-source part is the sum of InflowModel over the PointSource rows whose
 * InletID equals the pipe's id. The total is the sum of both parts. Each public method sets
 * m_structure from the pipe before the private helpers read it.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.Objects.Pipe
{
    internal class He7PipeInflowCalculator
    {
        /// <summary>
        /// Set by both public methods; the private helpers depend on it being set.
        /// </summary>
        private IFogStructure m_structure;

        #region Interface

        public void RecalculateAllInflows(IFogObject pipeObject)
        {
            m_structure = pipeObject.Structure;

            RecalculateSettlementTypeInflow(pipeObject);
            RecalculatePointSourceInflow(pipeObject);
            // The total is computed last so that it sums the freshly written parts.
            RecalculateTotalInflow(pipeObject);
        }

        public void RecalculateSettlementTypeInflow(IFogObject pipeObject)
        {
            m_structure = pipeObject.Structure;

            var settlementTypeId = pipeObject.GetValue<string>("SettlementTypeId");
            // A missing area counts as 0, which gives a settlement flow of 0.
            var area = pipeObject.GetNullableValue<double>("TotalSanitaryCatchmentArea") ?? 0.0;

            var settlementTypeFlow = CalculateModelFlowForSettlementType(settlementTypeId, area);

            pipeObject.SetValueNoValidation("DryWeatherInflowFromSettlementType", settlementTypeFlow);

            RecalculateTotalInflow(pipeObject);
        }

        #endregion

        #region Model Internals

        private void RecalculatePointSourceInflow(IFogObject pipeObject)
        {
            var pointSourceFlow = 0.0;
            var pointSourceElement = m_structure["PointSource"];

            var id = pipeObject.ID;
            // A pipe without an id gets a point-source inflow of 0.
            if (!String.IsNullOrEmpty(id))
            {
                var fields = FogQueryConstructor.MakeFieldsList(pointSourceElement, false, false, "InletID", "InflowModel");
                var whereClause = FogQueryConstructor.FieldEquals(pointSourceElement, "InletID", id);
                var queryFilter = GdbUtils.CreateQueryFilter(fields, whereClause);

                using (var cursor = FOGCursor.MakeUpdateCursor(pointSourceElement.ESRIFeatureClass, queryFilter))
                {
                    // A null InflowModel counts as 0 in the sum.
                    pointSourceFlow +=
                        cursor.Rows.Sum(row => pointSourceElement.GetNullableRowValue<double>(row, "InflowModel") ?? 0.0);
                }
            }

            pipeObject.SetValueNoValidation("DryWeatherInflowFromPointSources", pointSourceFlow);
        }

        private void RecalculateTotalInflow(IFogObject pipeObject)
        {
            var pointSourceInflow = pipeObject.GetNullableValue<double>("DryWeatherInflowFromPointSources") ?? 0.0;
            var settlementTypeInflow = pipeObject.GetNullableValue<double>("DryWeatherInflowFromSettlementType") ?? 0.0;

            // Both parts are read back from the object, with nulls treated as 0.
            pipeObject.SetValueNoValidation("DryWetherInflowTotal", pointSourceInflow + settlementTypeInflow);
        }

        private double CalculateModelFlowForSettlementType(string settlementTypeId, double area)
        {
            IHe7SettlementType part = GetSettlementType(settlementTypeId);

            // Any missing or zero parameter gives a flow of 0, which also keeps the hours divisor
            // away from zero.
            if (part != null && part.PopulationDensity != null && part.PopulationDensity != 0
                && part.WaterConsumption != null && part.WaterConsumption != 0
                && part.AverageHoursPerDayUse != null && part.AverageHoursPerDayUse != 0)
            {
                // Example: area 2, density 50 gives a population of 100; consumption 150 gives
                // 15000; hours 10 gives 15000 / 36000 ≈ 0.4167; an infiltration of 20 multiplies
                // this by 1.2, giving 0.5.
                var hours = Math.Min(part.AverageHoursPerDayUse.Value, 24.0);
                var population = area * part.PopulationDensity.Value;
                var flow = (population * part.WaterConsumption.Value) / (hours * 3600.0);
                return flow * (1.0 + (part.InfiltrationWater ?? 0.0) / 100.0);
            }

            return 0.0;
        }

        private IHe7SettlementType GetSettlementType(string settlementTypeId)
        {
            // An empty id means no settlement type, and therefore no settlement flow.
            if (String.IsNullOrEmpty(settlementTypeId))
            {
                return null;
            }

            // find element by id
            using (var dataset = new He7SettlementTypeDataset(m_structure))
            {
                // Only the requested item is loaded, and null is returned when it is not found.
                dataset.LoadSingleItem(settlementTypeId);
                return dataset.Items.FirstOrDefault();
            }
        }

        #endregion
    }
}
