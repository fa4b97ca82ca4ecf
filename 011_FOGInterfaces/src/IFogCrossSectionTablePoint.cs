/*
 * Special table point with X and Y coordinates as doubles.
 */
namespace FOG.Interfaces
{
	public interface IFogCrossSectionTablePoint : IFogSpecialTablePoint
	{
		double X { get; set; }
		double Y { get; set; }
	}
}
