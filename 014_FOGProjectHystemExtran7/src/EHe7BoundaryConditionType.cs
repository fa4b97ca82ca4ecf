/*
 * Five boundary-condition kinds with implicit int values 0 to 4, in declared order.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum EHe7BoundaryConditionType
    {
        OverflowHeight,
        ConstantWaterLevel,
        WaterlevelTimeSeries,
        ConstantInflow,
        InflowTimeSeries
    }
}
