using ESRI.ArcGIS.Geometry;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for a manual assignment source.
    /// </summary>
    public interface IManualAssignmentSource : IManualAssignmentComponent
    {
        /// <summary>
        /// Targets assigned to this source; the collection points back to it through
        /// AssignmentSource.
        /// </summary>
        IManualAssignmentTargetComponentCollection AssignmentTargets { get; }

        /// <summary>
        /// Geometry of the source, settable so the shape can be replaced.
        /// </summary>
        IGeometry Shape { get; set; }
    }

    /// <summary>
    /// Interface for a collection of manual assignment sources.
    /// </summary>
    public interface IManualAssignmentSourceComponentCollection : IManualAssignmentComponentCollection, IEnumerable<IManualAssignmentSource>
    {
        /// <summary>
        /// AddRange and Clear change membership in bulk.
        /// </summary>
        void AddRange(IEnumerable<IManualAssignmentSource> items);

        void Clear();
    }
}
