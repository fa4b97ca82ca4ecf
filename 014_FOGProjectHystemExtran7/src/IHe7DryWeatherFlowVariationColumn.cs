/*
 * A special-object table column that also reports its He7DryWeatherFlowVariationDataSourceType,
 * which is read-only.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;

    internal interface IHe7DryWeatherFlowVariationColumn : IFogSpecialObjectTableColumn
    {
        #region Properties

        He7DryWeatherFlowVariationDataSourceType DataSourceType { get; }

        #endregion Properties
    }
}
