/*
 * Computes a persons-based inflow: population times consumption spread over 86400 seconds, plus an
 * infiltration percentage of that average. The direct part is either kept as the average or scaled
 * by 24/HourlyUse.
 */
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

internal class PersonsInflowAlgorithm : InflowAlgorithm
{
    public double? Population { get; set; }

    public double? Consumption { get; set; }

    public double? Infiltration { get; set; }

    public double? HourlyUse { get; set; }

    public bool HasTimePattern { get; set; }

    #region calculation

    public override InflowResults Calculate()
    {
        double directInflow = 0;
        double infiltrationInflow = 0;

        if (Population != null)
        {
            if (Consumption != null)
            {
                // For example, 100 persons at a consumption of 150 give 15000 / 86400 ≈ 0.174.
                var dailyInflow = Population.Value * Consumption.Value / 24 / 60 / 60;

                if (Infiltration != null)
                {
                    infiltrationInflow = dailyInflow * Infiltration.Value / 100;
                }

                if (HasTimePattern) directInflow = dailyInflow;
                else
                {
                    // Without a time pattern, an HourlyUse of 12 doubles the average (24/12 = 2).
                    // A null or non-positive HourlyUse leaves direct inflow at 0, while
                    // infiltration still counts.
                    if (HourlyUse != null)
                    {
                        if (HourlyUse > 0)
                        {
                            directInflow = dailyInflow * (24 / HourlyUse.Value);
                        }
                    }
                }
            }
        }

        return new InflowResults(infiltrationInflow + directInflow) { Factor = Factor };
    }

    #endregion
}
