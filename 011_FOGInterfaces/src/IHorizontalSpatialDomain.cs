/*
 * Read-only horizontal bounds given as minimum and maximum X and Y values.
 */
namespace FOG.Interfaces
{
    public interface IHorizontalSpatialDomain
    {
        double XMax { get; }
        double XMin { get; }
        double YMax { get; }
        double YMin { get; }
    }
}
