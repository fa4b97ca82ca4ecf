using Thiessen.CoreGeometry;

namespace Thiessen
{
    /// <summary>
    /// A line that Thiessen polygons are built around.
    /// </summary>
    public interface IThiessenLine
    {
        IEnginePolyline Polyline { get; }
    }
}
