using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Pipe direction data, looked up by pipe id.
    /// </summary>
    public interface IFogPipeDirections
    {
        /// <summary>
        /// Tells whether the pipe has a stored direction.
        /// </summary>
        bool HasPipeDirection(string id);

        // returns always false, if FeatClassHasPipeDirection is false
        bool IsOrientedAlongGeometry(string id);

        /// <summary>
        /// Direction in the form stored in the database field.
        /// </summary>
        short GetOrientationAsDatabaseValue(string id);
    }
}
