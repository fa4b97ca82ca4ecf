/*
 * Computes inflow from fresh-water consumption through EinzeleinleiterDO, adds infiltration as a
 * percentage of that direct inflow, and copies Factor into the result.
 */
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

internal class FreshWaterInflowAlgorithm : InflowAlgorithm
{
    public double? FreshWaterConsumption { get; set; }

    public double? AccountingPeriod { get; set; }

    public double? Deduction { get; set; }

    public double? Infiltration { get; set; }

    #region Calculation

    public override InflowResults Calculate()
    {
        double directInflow = 0;
        double infiltrationInflow = 0;

        // Direct inflow stays 0 unless consumption, accounting period and deduction are all set.
        if (FreshWaterConsumption != null)
        {
            if (AccountingPeriod != null)
            {
                if (Deduction != null)
                {
                    directInflow = EinzeleinleiterDO.BerechneFrischwasserverbrauchZufluss(FreshWaterConsumption.Value,
                        AccountingPeriod.Value, Deduction.Value);
                }
            }
        }

        // Infiltration is a percentage of direct inflow, so it is 0 whenever direct inflow is 0.
        if (Infiltration != null)
        {
            infiltrationInflow = directInflow * Infiltration.Value / 100;
        }

        return new InflowResults(directInflow + infiltrationInflow) { Factor = Factor };
    }

    #endregion
}
