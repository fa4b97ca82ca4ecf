/*
 * Lists the three kinds of measurement data: precipitation, water level and inflow.
 */
namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// DataTypeEnum
    /// </summary>
    enum MeasurementDataType
    {
        Precipitation,
        Waterlevel,
        Inflow

    }
}
