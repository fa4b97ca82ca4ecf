/*
 * Returns the direct inflow plus an infiltration percentage of it, so Inflow 2 with Infiltration
 * 10 gives 2.2, and a null Inflow counts as 0.
 */
namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

internal class DirectInflowAlgorithm : InflowAlgorithm
{
    public double? Inflow { get; set; }

    public double? Infiltration { get; set; }

    public override InflowResults Calculate()
    {
        var directInflow = Inflow ?? 0d;
        double infiltrationInflow = 0;

        if (Infiltration != null)
        {
            infiltrationInflow = directInflow * Infiltration.Value / 100;
        }

        return new InflowResults(directInflow + infiltrationInflow) { Factor = Factor };
    }
}
