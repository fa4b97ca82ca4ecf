/*
 * Combines the table layout, visualization format and column collection contracts, and adds a time
 * converter.
 */
namespace FOG.Interfaces
{
	public interface IFogTimeSeriesTableLayout : IFogSpecialObjectTableLayout, IFogSpecialObjectVisualizationFormat, IFogColumnCollection
    {
		IFogTimeInfoConverter TimeConverter { get; }
	}
}
