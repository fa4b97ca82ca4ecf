/*
 * Undefined is an alias of Unknown, so both names equal 0.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7DryWeatherFlowFactorType : short
    {
        Unknown = 0,
        Undefined = Unknown,
        Hourly = 1,
        HourlyWeekend = 2,
        Daily = 3,
        Monthly = 4
    }
}
