/*
 * Computes frequencies, returned through out arrays of values and their matching counts.
 */
namespace FOG.Interfaces
{
public interface IDynamicLayerStatistics
{
	void CalculateFrequencies( out double[] values, out long[] frequencies );
}
}
