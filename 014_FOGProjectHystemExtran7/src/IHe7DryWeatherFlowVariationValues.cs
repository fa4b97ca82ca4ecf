/*
 * Table values that return a formatted object for a row index and a variation column.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DryWeatherFlowVariationValues : IAbstractTableValues
    {
        object GetFormattedValue(int index, IHe7DryWeatherFlowVariationColumn column);
    }
}
