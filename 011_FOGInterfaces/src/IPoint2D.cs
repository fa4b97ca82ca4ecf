/*
 * A mutable two-dimensional point, used for manhole coordinates and manhole selection.
 */
namespace FOG.Interfaces
{
    public interface IPoint2D
    {
        double X { get; set; }
        double Y { get; set; }
    }
}
