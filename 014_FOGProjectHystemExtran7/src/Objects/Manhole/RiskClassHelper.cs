/*
 * Looks up the allowed overflow and flooding frequencies of a named risk class in the Risikoklasse
 * element and returns them as nullable doubles. A missing name or no matching row leaves both
 * values null.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Manhole
{
    static class RiskClassHelper
    {
        public static IRiskClassValues GetRiskClassValues(IFogStructure structure, string riskClassName)
        {
            RiskClassValues ret = new RiskClassValues();

            // A null or empty name returns before any query is built.
            if (string.IsNullOrEmpty(riskClassName))
                return ret;

            IFogElement riskClassElement = structure["Risikoklasse"];

            string completeRiskClassWhereClause = FogQueryConstructor.FieldEquals(riskClassElement, "Name", riskClassName);
            IQueryFilter riskClassQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, completeRiskClassWhereClause);

            // Only the first matching row is read; further rows with the same name are ignored.
            using (var riskClassCursor = FOGCursor.MakeSearchCursor(riskClassElement, riskClassQueryFilter, true))
            {
                if (riskClassCursor.GetNext())
                {
                    IRow riskClassRow = riskClassCursor.CurrentRow;
                    ret.AllowedOverflowFrequency = riskClassElement.GetNullableRowValue<double>(riskClassRow, "Zulaessige_Ueberstauhaeufigkeit");
                    ret.AllowedFloodingFrequency = riskClassElement.GetNullableRowValue<double>(riskClassRow, "Zulaessige_Ueberflutungshaeufigkeit");
                }
            }

            return ret;
        }

        /// <summary>
        /// Private implementation, so callers see only the IRiskClassValues interface; unset
        /// properties stay null.
        /// </summary>
        private class RiskClassValues :IRiskClassValues
        {
            public double? AllowedOverflowFrequency
            {
                get;
                set;
            }

            public double? AllowedFloodingFrequency
            {
                get;
                set;
            }
        }
    }
}
