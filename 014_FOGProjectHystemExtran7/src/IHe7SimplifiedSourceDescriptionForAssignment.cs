/*
 * Describes a runoff source as a simplified row name plus its sewer type, its geometry and an
 * independent-assignment flag.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimplifiedSourceDescriptionForAssignment : ISimplifiedRowName
    {
        bool IsIndependentAssignment { get; set; }
        
        HeSewerType SourceType { get; set; }

        IGeometry Geometry { get; set; }
    }
}
