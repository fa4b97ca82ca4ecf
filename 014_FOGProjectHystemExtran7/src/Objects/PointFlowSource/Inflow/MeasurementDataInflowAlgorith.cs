/*
 * Always yields zero inflow and carries only Factor into the result.
 */
namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

internal class MeasurementDataInflowAlgorith : InflowAlgorithm
{
    public override InflowResults Calculate()
    {
        return new InflowResults(0) {Factor = Factor};
    }
}
