/*
 * A named dry weather flow record with a comment and four variation components: hourly, weekend
 * hourly, daily and monthly.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DryWeatherFlow : IFogParameter, IDistinguishable, IRenamable
    {
        #region Properties

        string Name { get; }

        string Comment { get; set; }

        /// <summary>
        /// The components have no setters, so they cannot be swapped out through this contract;
        /// changes go through each component.
        /// </summary>
        IHe7DryWeatherFlowVariationComponent HourlyVariation { get; }

        IHe7DryWeatherFlowVariationComponent HourlyWeekendVariation { get; }

        IHe7DryWeatherFlowVariationComponent DailyVariation { get; }

        IHe7DryWeatherFlowVariationComponent MonthlyVariation { get; }

        #endregion Properties
    }
}
