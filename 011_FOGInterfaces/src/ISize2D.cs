/*
 * Settable X and Y extents held as doubles; IViewPort2D.ZoomToSize takes one.
 */
namespace FOG.Interfaces
{
    public interface ISize2D
    {
        double SizeX { get; set; }
        double SizeY { get; set; }
    }
}
