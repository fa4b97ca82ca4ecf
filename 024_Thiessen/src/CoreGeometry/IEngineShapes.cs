using System.Collections.Generic;

namespace Thiessen.CoreGeometry
{
    /// <summary>
    /// The spatial reference of engine shapes.
    /// </summary>
    public interface IEngineSpatialReference
    {
    }

    public interface IEnginePoint : IEngineGeometry
    {
        double X { get; }

        double Y { get; }
    }

    public interface IEngineMultipoint : IEngineGeometry
    {
    }

    public interface IEnginePath : IEngineGeometry
    {
    }

    public interface IEngineRing : IEngineGeometry
    {
    }

    public interface IEnginePolygon : IEngineGeometry
    {
    }

    public interface IEngineSegment : IEngineGeometry
    {
        IEnginePoint FromPoint { get; }

        IEnginePoint ToPoint { get; }
    }

    public interface IEnginePolyline : IEngineGeometry
    {
        IEnginePoint FromPoint { get; }

        IEnginePoint ToPoint { get; }

        /// <summary>
        /// Returns the straight segments of the polyline from its start to its end.
        /// </summary>
        IEnumerable<IEngineSegment> ToSegments();

        /// <summary>
        /// Returns the points where this polyline crosses or touches the other one.
        /// </summary>
        IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other);

        /// <summary>
        /// Returns the point of the polyline closest to the given point and its distance to it.
        /// </summary>
        IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance);
    }
}
